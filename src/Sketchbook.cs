using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Framework;
using PrimeTween;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.UI.Extensions;
#if UNITY_STANDALONE
using Ookii.Dialogs;
#endif

public class Sketchbook : SingletonBehaviour<Sketchbook>
{
    public enum PickTarget
    {
        Bodice,
        Collar,
        Sleeve,
        Skirt
    }

    private enum SketchbookSection
    {
        OldDresses,
        WipZone,
        NewDress,
        Rolodex
    }
    
    [Header("Dress Display UI")]
    [SerializeField] private RawImage dress;
    [SerializeField] TextMeshProUGUI collarName;
    [SerializeField] TextMeshProUGUI bodiceName;
    [SerializeField] TextMeshProUGUI sleeveName;
    [SerializeField] TextMeshProUGUI skirtName;
    [SerializeField] CanvasGroup collarGroup;
    [SerializeField] CanvasGroup sleeveGroup;
    [SerializeField] private CanvasGroup componentSelectorGroup;
    [SerializeField] private List<Button> cycleButtons;
    [SerializeField] private GameObject[] introHiddenObjects;
    [SerializeField] TextMeshProUGUI fabricUsageText;

    [Header("Quest & Requirements UI")]
    [SerializeField] TextMeshProUGUI questTitle;
    [SerializeField] TextMeshProUGUI questText;
    public TextMeshProUGUI requirementsText;
    [SerializeField] TextMeshProUGUI oldQuestGiver;
    [SerializeField] TextMeshProUGUI oldQuestTitle;
    [SerializeField] TextMeshProUGUI oldQuestText;
    [SerializeField] GameObject oldQuestScoreDisplay;
    [SerializeField] TextBox introTextBox;

    [Header("Navigation & Controls")]
    [SerializeField] private TextMeshProUGUI draftButtonText;
    [SerializeField] private GameObject draftButton;
    [SerializeField] private GameObject confirmDialog;
    [SerializeField] private PageTurnButton prevDressButton;
    [SerializeField] private PageTurnButton nextDressButton;
    [SerializeField] private Image[] configButtonImages;
    [SerializeField] private GameObject rolodexTabButton;
    [SerializeField] private GameObject wipTabButton;
    public GameObject newDressTabButton;

    [Header("Page Turn")]
    [SerializeField] private SketchbookPageFlip pageFlip;

    [Header("View Containers")]
    [SerializeField] private GameObject draftViewHolder;
    [Header("View Containers")]
    [SerializeField] private GameObject oldDressViewHolder;
    [SerializeField] private GameObject newNonCommissionedDressPage;
    [SerializeField] private GameObject rolodexPage;
    [SerializeField] private RectTransform leftPage;
    public RectTransform backing;
    public RectTransform LeftPage => leftPage;
    public GameObject DraftButton => draftButton;

    [Header("Display Components")]
    [SerializeField] private PreviousComissionPanel previousCommissionPanel;
    [SerializeField] private Mannequin previewMannequin;
    [SerializeField] private ComissionScoreDisplay comissionScoreDisplay;

    [SerializeField] private Camera dressPreviewCamera;

    [Header("Drawing & Sketching")]
    public SketchbookSprite sketchbookSprite;
    public SketchbookPencil pencil;
    public SketchbookEraser eraser;
    public ColorPicker colorPicker;

    [Header("Tags & Scoring")]
    public Transform tagParent;
    public GameObject tagHint;
    [SerializeField] private ShopTag tagPrototype;
    [SerializeField] private TextMeshProUGUI output;
    [SerializeField] private Transform tagBarParent;
    [SerializeField] private TagBar tagBarPrefab;
    public RectTransform tagMask;
    [SerializeField] private RectTransform toggleButtonArrow;

    [Header("Inventory & Items")]
    public GarmentComponentSelectionUI garmentComponentSelectionUI;
    [SerializeField] private InventoryItem itemPrototype;
    [SerializeField] private TextMeshProUGUI noFabricsText;
    private FlowLayoutGroup _tagLayout;

    [Header("Fabric Samples")]
    public RectTransform fabricSampleParent;
    public RectTransform oldDressfabricSampleParent;
    public SketchbookFabric sketchbookFabricPrefab;
    public List<SketchbookFabric> fabricSamplesDraft = new List<SketchbookFabric>();
    public List<SketchbookFabric> fabricSamplesOldDress = new List<SketchbookFabric>();
    public List<AccessoryItem> accessories = new List<AccessoryItem>();

    [Header("Variant Selectors")]
    [SerializeField] private VariantSelector bodiceVariantSelector;
    [SerializeField] private VariantSelector collarVariantSelector;
    [SerializeField] private VariantSelector sleeveVariantSelector;
    [SerializeField] private VariantSelector skirtVariantSelector;

    [Header("Configuration")]
    [SerializeField] private Color commonColour;
    [SerializeField] private Color rareColour;
    [SerializeField] private Color epicColour;

    private Dictionary<ItemTag, float> _tagWeights = new Dictionary<ItemTag, float>();
    private Dictionary<ItemTag, FloatRange> _tagRange = new Dictionary<ItemTag, FloatRange>();
    private Dictionary<ItemTag, TagBar> _tagBars = new Dictionary<ItemTag, TagBar>();

    private bool _showingFabric = false;
    private BodiceDefinition _selectedBodice;
    private CollarDefinition _selectedCollar;
    private SleeveDefinition _selectedSleeve;
    private SkirtDefinition _selectedSkirt;
    private int _selectedBodiceVariant = 0;
    private int _selectedCollarVariant = 0;
    private int _selectedSleeveVariant = 0;
    private int _selectedSkirtVariant = 0;

    private CollarDefinition[] collars;
    private BodiceDefinition[] bodices;
    private SkirtDefinition[] skirts;
    private SleeveDefinition[] sleeves;

    private readonly Dictionary<ItemTag, ShopTag> _activeTags = new Dictionary<ItemTag, ShopTag>();

    private SketchbookSection _viewingSection = SketchbookSection.WipZone;
    private int _oldQuestIndex = -1;


    public Color FillColour { get; private set; }

    public BodiceDefinition SelectedBodice => _selectedBodice;
    public CollarDefinition SelectedCollar => _selectedCollar;
    public SleeveDefinition SelectedSleeve => _selectedSleeve;
    public SkirtDefinition SelectedSkirt => _selectedSkirt;

    private PickTarget _colourTarget = PickTarget.Bodice;

    private Dress _displayDress;

    [Header("Rolodex")]
    [SerializeField] private List<ContactListPersonItem> personButtons;
    [SerializeField] private UnityEngine.UI.Image portrait;
    [SerializeField] private TextMeshProUGUI personNameText;
    [SerializeField] private TextMeshProUGUI personBioText;
    [SerializeField] private List<Image> personStars;
    [SerializeField] private Color filledStarColor;
    [SerializeField] private Color unfilledStarColor;

    [SerializeField] private Transform dressHistoryHolder;
    [SerializeField] private DressHistoryItemUI dressHistoryItemPrefab;
    [SerializeField] private DressHistoryItemUI noncomDressHistoryItemPrefab;
    [SerializeField] private GameObject dressGridPage;
    [SerializeField] private Transform noncomDressHistoryGridHolder;

    [SerializeField] private UnityEngine.UI.Image postcardRenderer;
    [SerializeField] private UnityEngine.UI.Image postcardLarge;
    [SerializeField] private GameObject postcardLargeHolder;
    private CharacterDefinition _lastSelectedCharacter;

    public GameObject[] cheatObjects;

    public void HideDraftButton()
    {
        draftButton.SetActive(false);
    }
    
    public void ShowDraftButton()
    {
        draftButton.SetActive(true);
    }

    public Transform configTransform;

    public void ViewPreviousDress()
    {
        var pq = PlayerProgress.Current;
        switch (_viewingSection)
        {
            case SketchbookSection.NewDress:
                if (pq.activeCommissions.Count > 0)
                {
                    _viewingSection = SketchbookSection.WipZone;
                }
                else if (pq.completedQuests.Count > 0)
                {
                    // Go to the most recent completed quest
                    _viewingSection = SketchbookSection.OldDresses;
                    _oldQuestIndex = pq.completedQuests.Count - 1;
                }
                else
                {
                    _viewingSection = SketchbookSection.Rolodex;
                }
                break;
            case SketchbookSection.WipZone:
                if (pq.activeCommissionIndex > 0)
                {
                    pq.SwitchActiveCommission(pq.activeCommissionIndex - 1);
                }
                else if (pq.completedQuests.Count > 0)
                {
                    _viewingSection = SketchbookSection.OldDresses;
                    _oldQuestIndex = pq.completedQuests.Count - 1;
                }
                else
                {
                    _viewingSection = SketchbookSection.Rolodex; // Loop to rolodex
                }
                break;
            case SketchbookSection.OldDresses:
                if (_oldQuestIndex > 0)
                {
                    _oldQuestIndex--;
                }
                else
                {
                    _viewingSection = SketchbookSection.Rolodex;
                }
                break;
        }
        
        SoundController.Instance.pageTurnSound.Play();
        pageFlip.PlayFlip(-1, () => Show(false));
    }

    public void ViewNextDress()
    {
        var pq = PlayerProgress.Current;
        switch (_viewingSection)
        {
            case SketchbookSection.WipZone:
                if (pq.activeCommissionIndex < pq.activeCommissions.Count - 1)
                {
                    pq.SwitchActiveCommission(pq.activeCommissionIndex + 1);
                }
                else
                {
                    _viewingSection = SketchbookSection.NewDress;
                }
                break;
            case SketchbookSection.OldDresses:
                _oldQuestIndex++;
                if (_oldQuestIndex >= pq.completedQuests.Count)
                {
                    if (pq.activeCommissions.Count > 0)
                    {
                        _viewingSection = SketchbookSection.WipZone;
                        pq.SwitchActiveCommission(0);
                    }
                    else
                    {
                        _viewingSection = SketchbookSection.NewDress;
                    }
                }
                break;
            case SketchbookSection.Rolodex:
                // Go to first completed quest
                if (pq.completedQuests.Count > 0)
                {
                    _viewingSection = SketchbookSection.OldDresses;
                    _oldQuestIndex = 0;
                }
                else
                {
                    _viewingSection = SketchbookSection.WipZone;
                    if (pq.activeCommissions.Count > 0 && pq.activeCommissionIndex != 0)
                    {
                        pq.SwitchActiveCommission(0);
                    }
                }
                break;
        }
        
        SoundController.Instance.pageTurnSound.Play();
        pageFlip.PlayFlip(1, () => Show(false));
    }

    public void GoToNewDress()
    {
        _viewingSection = SketchbookSection.NewDress;
        
        SoundController.Instance.pageTurnSound.Play();
        pageFlip.PlayFlip(1, () => Show(false));
    }

    private void UpdatePrevNextButtons()
    {
        var pq = PlayerProgress.Current;
        
        nextDressButton.gameObject.SetActive(true);
        prevDressButton.gameObject.SetActive(true);
        
        newDressTabButton.gameObject.SetActive(GameManager.Instance.IsNoncommissionedDressesUnlocked);

        switch (_viewingSection)
        {
            case SketchbookSection.NewDress:
                nextDressButton.gameObject.SetActive(false);
                return;
            case SketchbookSection.WipZone:
                if (pq.activeCommissionIndex >= pq.activeCommissions.Count - 1 &&
                    !GameManager.Instance.IsNoncommissionedDressesUnlocked)
                {
                    nextDressButton.gameObject.SetActive(false);
                    return;
                }
                break;
            case SketchbookSection.OldDresses:
                nextDressButton.gameObject.SetActive(true);
                return;
            case SketchbookSection.Rolodex:
                prevDressButton.gameObject.SetActive(false);
                nextDressButton.gameObject.SetActive(true);
                break;
        }
    }

    public void GoToActiveDress()
    {
        _viewingSection = SketchbookSection.WipZone;
        
        SoundController.Instance.pageTurnSound.Play();
        pageFlip.PlayFlip(1, () => Show(false));
    }

    public void CreateNewNonCommissionedQuest()
    {
        var pq = PlayerProgress.Current;
        
        var oldQuest = pq.currentQuestState;
        if (oldQuest != null && GameManager.HasInstance && GameManager.Instance.activeDress != null 
            && GameManager.Instance.activeDress.state.bodiceDefinition != null)
        {
            oldQuest.dress = GameManager.Instance.activeDress.state;
            GameManager.Instance.ClearDress();
        }
        
        var repeatingQuest = new QuestState();
        repeatingQuest.questDefinition = QuestDefinition.RepeatingQuest;
        pq.activeCommissions.Add(repeatingQuest);
        pq.activeCommissionIndex = pq.activeCommissions.Count - 1;
        PlayerProgress.Save();
        _viewingSection = SketchbookSection.WipZone;
        
        SoundController.Instance.pageTurnSound.Play();
        pageFlip.PlayFlip(1, () => Show(false));
    }

    public void ClearActiveDress()
    {
        foreach (var fab in fabricSamplesDraft)
        {
            fab.gameObject.SmartDestroy();
        }
        
        sketchbookSprite.ClearColourTexture(false);
        
        fabricSamplesDraft.Clear();
    }

    public void ExportDress()
    {
        ExportUtility.ExportDress(GameManager.Instance.activeDress.state);
    }

    public void ImportDress()
    {
#if UNITY_STANDALONE
        // 1) Let user pick a ".dress" file
        var state = ExportUtility.ImportDress();
        if (state != null)
        {
            // Clear any existing dress
            GameManager.Instance.ClearDress();
            
            // Instantiate a new Dress from prefab
            var loadedDress = Instantiate(GameManager.Instance.dressPrefab);
            GameManager.Instance.activeDress = loadedDress; // Make it visible
            
            // Initialize from loaded state
            loadedDress.Initialize(state, false, null);
        
            // Importantly: load meshes, colliders, segments, etc.
            loadedDress.LoadDressState();
        }
#endif
    }

    public void RolodexButtonClicked()
    {
        _viewingSection = SketchbookSection.Rolodex;
        
        SoundController.Instance.pageTurnSound.Play();
        pageFlip.PlayFlip(-1, () => Show(false));

        if (!_lastSelectedCharacter)
        {
            personButtons[0].OnClicked(personButtons[0].forCharacter);
        }
    }

    private void ShowPersonDetail(CharacterDefinition character)
    {
        var relationship = PlayerProgress.Current.GetCharacterRelationship(character);
        bool relationshipMade = relationship > 0 || PlayerProgress.Current.activeCommissions.Any(q => q.questDefinition.questGiverCharacter == character);
        bool postcardUnlocked = relationship >= PlayerProgress.MaxRelationshipLevel;

        _lastSelectedCharacter = character;

        // Set portrait visuals
        portrait.sprite = character.sprite;
        portrait.rectTransform.anchoredPosition = character.rolodexPortraitPosition;
        portrait.rectTransform.localScale = Vector3.one * character.rolodexPortraitScale;
        portrait.color = relationshipMade ? Color.white : Color.black;

        // Set name
        personNameText.text = relationshipMade ? character.PrettyName : "???";

        // Build bio string
        var sb = new StringBuilder();

        var measurements = PlayerProgress.Current.GetCharacterMeasurements(character);
        if (measurements != null)
        {
            sb.Append(LocalizedContent.Format("UI", "Measurements", "Measurements: "));
            sb.Append(
                $"{measurements.bust:F1} - {measurements.waist:F1} - {measurements.hips:F1}\n");
        }

        var giftRequirements = character.giftQuest.ActiveRequirements(PlayerProgress.Current);

        int idx = 1; // Start from star 1
        sb.AppendLine(LocalizedContent.Format("UI", "PersonalStyle", "Personal style:"));
        foreach (var requirement in giftRequirements)
        {
            if (requirement is QualityRequirement) continue;
            sb.AppendLine(relationship >= idx
                ? "<indent=15><sprite name=\"starOutline\"> " + requirement.GetSketchbookGiftingString()
                : "<indent=15><sprite name=\"emptyStar\"> " + "???");
            idx++;
        }

        personBioText.text = sb.ToString();

        // Update stars
        int filledStars = Mathf.FloorToInt(relationship);
        for (int i = 0; i < personStars.Count; i++)
        {
            personStars[i].color = (i < filledStars) ? filledStarColor : unfilledStarColor;
        }

        postcardLargeHolder.gameObject.SetActive(false);
        // Postcard display & shizzle.
        if (postcardUnlocked)
        {
            postcardRenderer.gameObject.SetActive(true);
            postcardRenderer.sprite = character.postcardSprite;

            postcardLarge.sprite = character.postcardSprite;
        }
        else
        {
            postcardRenderer.gameObject.SetActive(false);
        }


        ShowOffRackDressGrid(false);
        PopulateDressHistory(character);
    }

    public void ShowLargePostcard(bool show)
    {
        postcardRenderer.gameObject.SetActive(!show);
        
        postcardLargeHolder.SetActive(show);

        if (show)
        {
            Tween.Scale(postcardLarge.transform, 0, 1, 0.5f, Ease.OutCubic);
        }
        else
        {
            Tween.Scale(postcardLarge.transform, 1, 0, 0.5f, Ease.OutCubic);
        }
    }

    public void ShowOffRackDressGrid(bool show)
    {
        dressGridPage.SetActive(show);
        foreach (var go in noncomDressHistoryGridHolder.GetChildren())
        {
            go.gameObject.SmartDestroy();
        }

        // Loop over all completed quests and find non-commissioned quests (i.e. repeatable or freeplay quests)
        var pq = PlayerProgress.Current;
        var completedQuests = pq.completedQuests;
        for (int i = 0; i < completedQuests.Count; i++)
        {
            var questState = completedQuests[i];
            if (questState.questDefinition == QuestDefinition.RepeatingQuest ||
                questState.questDefinition == QuestDefinition.FinalQuest)
            {
                // Load thumbnail if needed
                if (questState.thumbnailTex == null && !string.IsNullOrEmpty(questState.thumbnailGuid))
                {
                    questState.thumbnailTex = ScreenshotCapture.LoadThumbnail(questState.thumbnailGuid);
                }

                var item = Instantiate(noncomDressHistoryItemPrefab, noncomDressHistoryGridHolder);
                item.Setup(i, questState);
                item.OnClicked += OnDressHistoryItemClicked;
            }
        }
    }

    private void PopulateDressHistory(CharacterDefinition character)
    {
        foreach (Transform child in dressHistoryHolder)
        {
            child.gameObject.SmartDestroy();
        }

        var pq = PlayerProgress.Current;
        var completedQuests = pq.completedQuests;

        for (int i = 0; i < completedQuests.Count; i++)
        {
            var questState = completedQuests[i];
            if (questState.questDefinition.questGiverCharacter != character)
                continue;
            
            // Load thumbnail if needed
            if (questState.thumbnailTex == null && !string.IsNullOrEmpty(questState.thumbnailGuid))
            {
                questState.thumbnailTex = ScreenshotCapture.LoadThumbnail(questState.thumbnailGuid);
            }
            

            var item = Instantiate(dressHistoryItemPrefab, dressHistoryHolder);
            item.Setup(i, questState);
            item.OnClicked += OnDressHistoryItemClicked;
        }
    }

    private void OnDressHistoryItemClicked(int questIndex)
    {
        _oldQuestIndex = questIndex;
        _viewingSection = SketchbookSection.OldDresses;
        SoundController.Instance.pageTurnSound.Play();
        pageFlip.PlayFlip(1,
            () => { Show(false); } );
    }
    
    public void UpdateDisplay()
    {
        if (_displayDress != null)
        {
            foreach (var patternPanel in _displayDress.PanelPieces)
            {
                patternPanel.gameObject.SmartDestroy();
            }

            foreach (var accessoryItem in _displayDress.AccessoryItems)
            {
                accessoryItem.gameObject.SmartDestroy();
            }

            foreach (var fabricSample in fabricSamplesOldDress)
            {
                fabricSample.gameObject.SmartDestroy();
            }

            fabricSamplesOldDress.Clear();

            _displayDress.gameObject.SmartDestroy();
        }
        
        newNonCommissionedDressPage.SetActive(false);
        oldDressViewHolder.SetActive(false);
        draftViewHolder.SetActive(false);
        rolodexPage.SetActive(false);
        
        switch (_viewingSection)
        {
            case SketchbookSection.NewDress:
                newNonCommissionedDressPage.SetActive(true);
                break;
            case SketchbookSection.WipZone:
                // Return to new dress if there are no active commissions (only if the player has finished another commission)
                if (PlayerProgress.Current.activeCommissions.Count == 0)
                {
                    _viewingSection = SketchbookSection.NewDress;
                    Show(false);
                    return;
                }
                
                draftViewHolder.SetActive(true);

                var q = PlayerProgress.Current.currentQuestState;
                if (GameManager.Instance.activeDress != null && GameManager.Instance.activeDress.state.bodiceDefinition)
                {
                    // WE HAVE AN ACTIVE DRESS (IN PROGRESS DRESS)

                    var ds = GameManager.Instance.activeDress.state;

                    _selectedBodice = ds.bodiceDefinition;
                    _selectedCollar = ds.collarDefinition != null ? ds.collarDefinition : _selectedCollar;
                    _selectedSleeve = ds.sleeveDefinition;
                    _selectedSkirt = ds.skirtDefinition;
                    _selectedBodiceVariant = ds.bodiceVariant;
                    _selectedCollarVariant = ds.collarVariant;
                    _selectedSleeveVariant = ds.sleeveVariant;
                    _selectedSkirtVariant = ds.skirtVariant;

                    bodiceVariantSelector.Setup(_selectedBodice.variations.Count, _selectedBodiceVariant);
                    skirtVariantSelector.Setup(_selectedSkirt.variations.Count, _selectedSkirtVariant);

                    CheckCollarsAndSleeves();

                    OnItemCycled?.Invoke();
                }
                else if (q != null && q.previewBodice != null)
                {
                    // WE HAVE A QUEST STATE WITH A PREVIEW DRESS (NOT YET DRAFTED)

                    _selectedBodice = q.previewBodice;
                    _selectedCollar = q.previewCollar != null ? q.previewCollar : _selectedCollar;
                    _selectedSleeve = q.previewSleeve;
                    _selectedSkirt = q.previewSkirt != null ? q.previewSkirt : _selectedSkirt;
                    _selectedBodiceVariant = q.previewBodiceVariant;
                    _selectedCollarVariant = q.previewCollarVariant;
                    _selectedSleeveVariant = q.previewSleeveVariant;
                    _selectedSkirtVariant = q.previewSkirtVariant;

                    bodiceVariantSelector.Setup(_selectedBodice.variations.Count, _selectedBodiceVariant);
                    skirtVariantSelector.Setup(_selectedSkirt.variations.Count, _selectedSkirtVariant);
                    collarVariantSelector.Setup(_selectedCollar.variations.Count, _selectedCollarVariant);
                    sleeveVariantSelector.Setup(_selectedSleeve != null ? _selectedSleeve.variations.Count : 0, _selectedSleeveVariant);

                    CheckCollarsAndSleeves();

                    OnItemCycled?.Invoke();
                }
                else
                {
                    // WE HAVE NO PREVIEW DRESS (NEW DRESS) / CAME FROM OLD DRESS

                    _selectedBodice = bodices.ChooseRandom();
                    _selectedSkirt = skirts.ChooseRandom();

                    var availableCollars = GetAvailableCollars();
                    if (availableCollars.Length > 0)
                    {
                        _selectedCollar = availableCollars.ChooseRandom();
                    }
                    else
                    {
                        _selectedCollarVariant = 0;
                    }

                    var availableSleeves = GetAvailableSleeves();
                    if (availableSleeves.Length > 0)
                    {
                        _selectedSleeve = availableSleeves.ChooseRandom();
                    }
                    else
                    {
                        _selectedSleeve = SleeveDefinition.NoSleeves;
                    }

                    _selectedCollarVariant = 0;
                    _selectedSleeveVariant = 0;
                    _selectedSkirtVariant = 0;

                    bodiceVariantSelector.Setup(_selectedBodice.variations.Count, 0);
                    skirtVariantSelector.Setup(_selectedSkirt.variations.Count, 0);

                    CheckCollarsAndSleeves();

                    OnItemCycled?.Invoke();
                }
                
                if (q != null)
                {
                    sketchbookSprite.SetColorFills(q.sketchbookColorFills);
                    sketchbookSprite.ClearColourTexture(false);
                }


                foreach (var sample in fabricSamplesDraft)
                {
                    sample.gameObject.SmartDestroy();
                }

                fabricSamplesDraft.Clear();

                if (q != null)
                {
                    // Preview fabrics if we have a quest state with old placements
                    foreach (var sketchbookFabricPlacement in q.sketchbookPlacements)
                    {
                        var sample = Instantiate(sketchbookFabricPrefab, fabricSampleParent);
                        fabricSamplesDraft.Add(sample);
                        sample.Initialize(sketchbookFabricPlacement, true);
                    }
                }

                SidebarInventory.Instance.RefreshFavourites();

                UpdateComponentInteractivity();

                break;
            case SketchbookSection.OldDresses:
                oldDressViewHolder.SetActive(true);
                var oldDressState = PlayerProgress.Current.completedQuests[_oldQuestIndex].dress;
                var oldDressCommission =
                    PlayerProgress.Current.completedQuests[_oldQuestIndex];

                _displayDress = Instantiate(GameManager.Instance.dressPrefab);
                _displayDress.Initialize(oldDressState, false, previewMannequin);
                _displayDress.StartCoroutine(_displayDress.LoadDresStateAsync());

                comissionScoreDisplay.Setup(oldDressCommission, _displayDress, true);

                oldQuestTitle.text = oldDressCommission.questDefinition.PrettyName;
                oldQuestGiver.text = LocalizedContent.Format(UiTemplates.OldDressClient,
                    oldDressCommission.questDefinition.questGiverCharacter.PrettyName);
                oldQuestText.text =
                    GameManager.Instance.GetQuestSummary(oldDressCommission.questDefinition);

                if (oldDressCommission.questDefinition == QuestDefinition.RepeatingQuest || oldDressCommission.questDefinition.IsGiftQuest())
                {
                    oldQuestScoreDisplay.gameObject.SetActive(false);
                }
                else
                {
                    oldQuestScoreDisplay.gameObject.SetActive(true);
                }

                foreach (var fab in oldDressCommission.sketchbookPlacements)
                {
                    var sample = Instantiate(sketchbookFabricPrefab, oldDressfabricSampleParent);
                    fabricSamplesOldDress.Add(sample);
                    sample.Initialize(fab, false);
                }

                break;
            case SketchbookSection.Rolodex:
                rolodexPage.SetActive(true);
                
                foreach (var person in personButtons)
                {
                    person.Refresh();
                }
                
                break;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        GameManager.Instance.OnSceneChange += OnSceneChange;
    }

    private void Start()
    {
        foreach (var person in personButtons)
        {
            person.OnClicked += ShowPersonDetail;
        }
        
        PopulateData();

        // Restore dress components from state if needed.
        if (GameManager.Instance.activeDress != null &&
            GameManager.Instance.activeDress.state.bodiceDefinition != null)
        {
            var ds = GameManager.Instance.activeDress.state;
            _selectedBodice = ds.bodiceDefinition;
            _selectedCollar = ds.collarDefinition != null ? ds.collarDefinition : _selectedCollar;
            _selectedSleeve = ds.sleeveDefinition;
            _selectedSkirt = ds.skirtDefinition;
            _selectedBodiceVariant = ds.bodiceVariant;
            _selectedCollarVariant = ds.collarVariant;
            _selectedSleeveVariant = ds.sleeveVariant;
            _selectedSkirtVariant = ds.skirtVariant;
        }

        RecreateTexture();

        OnItemCycled += UpdateTags;
        OnItemCycled += RecreateTexture;
        OnItemCycled += EstimateFabricUsage;
        OnItemCycled += SavePreviewToQuestState;

        bodiceVariantSelector.OnVariantChanged += v =>
        {
            _selectedBodiceVariant = v;
            OnItemCycled?.Invoke();
        };
        collarVariantSelector.OnVariantChanged += v =>
        {
            _selectedCollarVariant = v;
            OnItemCycled?.Invoke();
        };
        sleeveVariantSelector.OnVariantChanged += v =>
        {
            _selectedSleeveVariant = v;
            OnItemCycled?.Invoke();
        };
        skirtVariantSelector.OnVariantChanged += v =>
        {
            _selectedSkirtVariant = v;
            OnItemCycled?.Invoke();
        };

        InitializeTags();
    }

    private void OnSceneChange(GameManager.Scene newScene)
    {
        dressPreviewCamera.enabled = newScene == GameManager.Scene.Sketchbook;

        if (newScene == GameManager.Scene.Sketchbook)
        {
            SidebarInventory.Instance.OnFabricPointerDown += OnFabricPointerDown;
            SidebarInventory.Instance.OnAccessoryPointerDown += OnAccessoryPointerDown;

            Show(true);
        }
        else
        {
            SidebarInventory.Instance.OnFabricPointerDown -= OnFabricPointerDown;
            SidebarInventory.Instance.OnAccessoryPointerDown -= OnAccessoryPointerDown;
        }
    }

    private void Update()
    {
        if (GameManager.Instance.CurrentScene != GameManager.Scene.Sketchbook) return;

        if (_viewingSection == SketchbookSection.OldDresses)
        {
            previewMannequin.ProcessInput(!SidebarPanel.Instance.IsMouseOver, true);
            previewMannequin.ProcessDragInput(true);
        }
    }
    
    public void EnterPhotoMode()
    {
        // Load dress from _displayDress state.
        PhotoScene.Instance.LoadDress(_displayDress.state);
        PhotoScene.Instance.SetActiveDressMode(false);
        GameManager.Instance.SetScene(GameManager.Scene.Photo, false);
    }

    private void OnFabricPointerDown(InventoryItem item)
    {
        if (item.FabricPiece != null)
        {
            var sample = GetFabricSampleForType(item.FabricPiece.fabric);

            if (sample)
            {
                sample.transform.SetParent(transform, true);
                var tween = Tween.Position(sample.transform, Input.mousePosition, 0.09f, Ease.OutExpo);
                tween.OnComplete(() => sample.StartDrag(true));
            }
            else
            {
                var newSample =
                    Instantiate(sketchbookFabricPrefab, GetComponentInParent<Sketchbook>().transform);
                fabricSamplesDraft.Add(newSample);
                newSample.Initialize(item.FabricPiece.fabric);
                newSample.StartDrag(true);
            }
        }
    }

    private void OnAccessoryPointerDown(AccessoryInventoryButton button)
    {
        var newSample = Instantiate(sketchbookFabricPrefab, GetComponentInParent<Sketchbook>().transform);
        fabricSamplesDraft.Add(newSample);
        newSample.Initialize(button.accessory);
        newSample.StartDrag(true);
    }

    private void Show(bool refreshInventory)
    {
        if (GameManager.Instance.isInIntro)
        {
            foreach (var go in introHiddenObjects)
            {
                go.SetActive(false);
            }
            introTextBox.gameObject.SetActive(true);
            return;
        }

        foreach (var go in introHiddenObjects)
        {
            go.SetActive(true);
        }
        introTextBox.gameObject.SetActive(false);
        
        foreach (var go in cheatObjects)
        {
            go.SetActive(GameManager.CheatsEnabled);
        }

        PopulateData();

        garmentComponentSelectionUI.gameObject.SetActive(false);
        
        UpdatePrevNextButtons();

        UpdateDisplay();

        confirmDialog.gameObject.SetActive(false);
        
        draftButtonText.text = LocalizedContent.Format(
            GameManager.Instance.activeDress == null ? UiTemplates.DraftPattern : UiTemplates.RestartDress);

        var quest = PlayerProgress.Current.CurrentQuestDefinition;
        if (quest != null)
        {
            UpdateTags();
            questTitle.text = quest.PrettyName;
            questText.text = GameManager.Instance.GetQuestSummary(quest);
            var reqString = quest.GetRequirementsString();
            if (reqString.IsNullOrEmpty())
            {
                if (quest.budget > 0)
                {
                    requirementsText.text = LocalizedContent.Format(UiTemplates.Budget, quest.budget);
                }
                else
                {
                    requirementsText.text = "";
                }
            }
            else
            {
                requirementsText.text = reqString + "\n" +
                                        LocalizedContent.Format(UiTemplates.Budget, quest.budget);
            }
        } 
    }

    public void PopulateData()
    {
        collars = PlayerProgress.Current.unlockedPatterns.OfType<CollarDefinition>().ToArray();
        bodices = PlayerProgress.Current.unlockedPatterns.OfType<BodiceDefinition>().ToArray();
        sleeves = PlayerProgress.Current.unlockedPatterns.OfType<SleeveDefinition>().ToArray();
        skirts = PlayerProgress.Current.unlockedPatterns.OfType<SkirtDefinition>().ToArray();
        
        if (_selectedBodice == null && bodices.Length > 0)
        {
            _selectedBodice = bodices[0];
        }

        if (_selectedCollar == null && collars.Length > 0)
        {
            _selectedCollar = collars[0];
        }

        if (_selectedSleeve == null && sleeves.Length > 0)
        {
            _selectedSleeve = sleeves[0];
        }

        if (_selectedSkirt == null && skirts.Length > 0)
        {
            _selectedSkirt = skirts[0];
        }
    }
    
    private bool IsExcludedByBodice(GarmentComponent gc)
    {
        return _selectedBodice != null && _selectedBodice.excludedComponents != null &&
               _selectedBodice.excludedComponents.Contains(gc);
    }

    private SleeveDefinition[] GetAvailableSleeves()
    {
        return _selectedBodice.usesSleeves ? sleeves.Where(s => !IsExcludedByBodice(s)).ToArray() :
            sleeves.Where(s => s.detached && !IsExcludedByBodice(s)).ToArray();
    }

    public CollarDefinition[] GetAvailableCollars()
    {
        return collars.Where(c => (c.collarType == _selectedBodice.collarType || c == CollarDefinition.NoCollar) &&
                                  !IsExcludedByBodice(c)).ToArray();
    }

    public SkirtDefinition[] GetAvailableSkirts()
    {
        return skirts.Where(s => s.skirtType == _selectedBodice.skirtType && !IsExcludedByBodice(s)).ToArray();
    }

    public void CheckCollarsAndSleeves()
    {
        var usesCollars = _selectedBodice.collarType != CollarDefinition.CollarType.None;
        collarGroup.interactable = usesCollars;
        collarGroup.alpha = usesCollars ? 1f : 0.3f;
        
        if (!usesCollars)
        {
            collarName.text = "";
            collarVariantSelector.Setup(0, 0);
        }
        else
        {
            var availableCollars = GetAvailableCollars();
            if (!availableCollars.Contains(_selectedCollar))
            {
                _selectedCollar = CollarDefinition.NoCollar;
                _selectedCollarVariant = 0;
            }

            collarName.text = _selectedCollar != null ? _selectedCollar.PrettyName : "";
            collarVariantSelector.Setup(_selectedCollar != null ? _selectedCollar.variations.Count : 0, _selectedCollarVariant);
        }

        var availableSleeves = GetAvailableSleeves();

        if (!availableSleeves.Contains(_selectedSleeve))
        {
            _selectedSleeve = availableSleeves.Length > 0 ? SleeveDefinition.NoSleeves : null;
            _selectedSleeveVariant = 0;
        }

        sleeveName.text = _selectedSleeve != null ? _selectedSleeve.PrettyName : "";
        sleeveVariantSelector.Setup(_selectedSleeve != null ? _selectedSleeve.variations.Count : 0, _selectedSleeveVariant);

        var availableSkirts = GetAvailableSkirts();

        if (!availableSkirts.Contains(_selectedSkirt))
        {
            _selectedSkirt = availableSkirts.Length > 0 ? availableSkirts[0] : _selectedSkirt;
            _selectedSkirtVariant = 0;
        }

        skirtName.text = _selectedSkirt.PrettyName;
        skirtVariantSelector.Setup(_selectedSkirt.variations.Count, _selectedSkirtVariant);

        bodiceVariantSelector.Setup(_selectedBodice.variations.Count, _selectedBodiceVariant);
    }

    private void UpdateComponentInteractivity()
    {
        // While a dress exists, the user should not be able to switch out bodice/collars/sleeves/skirts.
        bool hasDress = GameManager.Instance.activeDress != null;
        
        if (componentSelectorGroup != null)
        {
            componentSelectorGroup.interactable = !hasDress;
        }
        
        if (cycleButtons != null)
        {
            foreach (var b in cycleButtons)
            {
                if (b != null)
                    b.interactable = !hasDress;
            }
        }
        
        if (hasDress)
        {
            bodiceVariantSelector.gameObject.SetActive(false);
            collarVariantSelector.gameObject.SetActive(false);
            sleeveVariantSelector.gameObject.SetActive(false);
            skirtVariantSelector.gameObject.SetActive(false);
        }
        
        foreach (var img in configButtonImages)
        {
            img.enabled = !hasDress;
        }
        
        draftButtonText.text = LocalizedContent.Format(
            !hasDress ? UiTemplates.DraftPattern : UiTemplates.Undraft);
    }

    public void CycleBodice(bool forwards)
    {
        if (bodices.Length == 0) return;
        var idx = Mathf.Max(0, Array.IndexOf(bodices, _selectedBodice));
        idx = MathUtils.Wrap(idx + (forwards ? 1 : -1), 0, bodices.Length - 1);
        _selectedBodice = bodices[idx];
        bodiceName.text = _selectedBodice.PrettyName;
        _selectedBodiceVariant = 0;
        bodiceVariantSelector.Setup(_selectedBodice.variations.Count, 0);
        CheckCollarsAndSleeves();

        OnItemCycled?.Invoke();
    }

    public void CycleSleeves(bool forwards)
    {
        var available = GetAvailableSleeves();
        if (available.Length == 0) return;
        var idx = Mathf.Max(0, Array.IndexOf(available, _selectedSleeve));
        idx = MathUtils.Wrap(idx + (forwards ? 1 : -1), 0,
            available.Length - 1);
        _selectedSleeve = available[idx];
        sleeveName.text = _selectedSleeve.PrettyName;
        _selectedSleeveVariant = 0;
        sleeveVariantSelector.Setup(_selectedSleeve.variations.Count, 0);

        OnItemCycled?.Invoke();
    }

    public void CycleCollar(bool forwards)
    {
        var available = GetAvailableCollars();
        if (available.Length == 0) return;
        var idx = Mathf.Max(0, Array.IndexOf(available, _selectedCollar));
        idx = MathUtils.Wrap(idx + (forwards ? 1 : -1), 0,
            available.Length - 1);
        _selectedCollar = available[idx];
        collarName.text = _selectedCollar.PrettyName;
        _selectedCollarVariant = 0;
        collarVariantSelector.Setup(_selectedCollar.variations.Count, 0);

        OnItemCycled?.Invoke();
    }

    public void CycleSkirt(bool forwards)
    {
        var available = GetAvailableSkirts();
        if (available.Length == 0) return;
        var idx = Mathf.Max(0, Array.IndexOf(available, _selectedSkirt));
        idx = MathUtils.Wrap(idx + (forwards ? 1 : -1), 0,
            available.Length - 1);
        _selectedSkirt = available[idx];
        skirtName.text = _selectedSkirt.PrettyName;
        _selectedSkirtVariant = 0;
        skirtVariantSelector.Setup(_selectedSkirt.variations.Count, 0);

        OnItemCycled?.Invoke();
    }

    public Action OnItemCycled;

    private void RecreateTexture()
    {
        sketchbookSprite.UseNewDressTextures(_selectedBodice.GetVariant(_selectedBodiceVariant).sketchedSprite,
            _selectedSkirt.GetVariant(_selectedSkirtVariant).sketchedSprite,
            _selectedSleeve != null ? _selectedSleeve.GetVariant(_selectedSleeveVariant).sketchedSprite : null,
            _selectedBodice.UsesCollars ? _selectedCollar.GetVariant(_selectedCollarVariant).sketchedSprite : null);
        
        sketchbookSprite.ClearColourTexture(false);
        if (PlayerProgress.Current.currentQuestState != null)
        {
            sketchbookSprite.SetColorFills(PlayerProgress.Current.currentQuestState.sketchbookColorFills);
            sketchbookSprite.ClearColourTexture(false);
        }

        SidebarPanel.Instance.UpdateScores(true, true);
    }

    private void EstimateFabricUsage()
    {
        float totalArea = 0;

        int patternCount = 0;
        foreach (var panel in _selectedBodice.GetVariant(_selectedBodiceVariant).panels)
        {
            totalArea += MeshHelpers.CalculateMeshArea(panel.mannequinMesh);
            patternCount += 1;
        }

        if (_selectedBodice.UsesCollars)
            foreach (var panel in _selectedCollar.GetVariant(_selectedCollarVariant).panels)
            {
                totalArea += MeshHelpers.CalculateMeshArea(panel.mannequinMesh);
                patternCount += 1;
            }

        if (_selectedSleeve != null)
            foreach (var panel in _selectedSleeve.GetVariant(_selectedSleeveVariant).panels)
            {
                totalArea += MeshHelpers.CalculateMeshArea(panel.mannequinMesh);
                patternCount += 1;
            }

        foreach (var panel in _selectedSkirt.GetVariant(_selectedSkirtVariant).panels)
        {
            totalArea += MeshHelpers.CalculateMeshArea(panel.mannequinMesh);
            patternCount += 1;
        }

        var estimation = totalArea * 1.1 + patternCount * 0.05f;
        fabricUsageText.gameObject.SetActive(estimation > 0);
        fabricUsageText.text = LocalizedContent.Format(UiTemplates.FabricRequired, estimation);
    }

    private int FlipIndex(int i)
    {
        var row = Mathf.FloorToInt(i / 1024f);
        var relativeX = i - 1024 * row;
        return Mathf.Clamp(row * 1024 + (1024 - relativeX), 0, 1048575);
    }

    public float GetTagValue(ItemTag tag)
    {
        if (!_tagWeights.ContainsKey(tag)) return 0;
        return _tagWeights[tag];
    }

    private void InitializeTags()
    {
        tagBarParent.DestroyChildren();
        var orderedTags = ItemTag.AllItemTags;
        for (int i = 0; i < orderedTags.Length; i++)
        {
            var tag = orderedTags[i];
            var bar = Instantiate(tagBarPrefab, tagBarParent);
            bar.gameObject.name = "TagBar (" + tag.PrettyName + ")";
            bar.Init(tag, i, 0f, 100f);
            _tagBars[tag] = bar;
        }
    }

    public void UpdateTags()
    {
        bodiceName.text = _selectedBodice.PrettyName;
        collarName.text = _selectedCollar != null ? _selectedCollar.PrettyName : "";
        sleeveName.text = _selectedSleeve != null ? _selectedSleeve.PrettyName : "";
        skirtName.text = _selectedSkirt.PrettyName;
        
        var fabrics = new List<Fabric>();
        foreach (var sample in fabricSamplesDraft)
        {
            if (sample.fabric) fabrics.Add(sample.fabric);
        }


        _tagWeights = Dress.GetTagScoresForSketchbook(fabrics, _selectedBodice, _selectedSkirt, _selectedCollar,
            _selectedSleeve);

        _tagRange = Dress.GetFabricRangeForSketchbook(fabrics);
        var qualityScoreByComponent =
            Dress.GetGarmentScoreForSketchbook(_selectedBodice, _selectedSkirt, _selectedCollar, _selectedSleeve);

        var tagsForQuest = PlayerProgress.Current.CurrentQuestDefinition.GetQuestTags();
        
        foreach (var bar in _tagBars)
        {
            bool required = false;

            required = tagsForQuest.Contains(qt => qt == bar.Key);
            
            if (tagsForQuest.Count == 0)
            {
                bar.Value.UpdateValue(
                    qualityScoreByComponent[bar.Key],
                    _tagRange[bar.Key].Min,
                    _tagRange[bar.Key].Max,
                    -1,
                    true,
                    false
                );   
            }
            else
            {
                bar.Value.UpdateValue(
                    qualityScoreByComponent[bar.Key],
                    _tagRange[bar.Key].Min,
                    _tagRange[bar.Key].Max,
                    PlayerProgress.Current.CurrentQuestDefinition.GetQuestTagRequirement(bar.Key),
                    required,
                    required
                );
            }
        }

        var orderedTags = ItemTag.AllItemTags.OrderBy(x => x.PrettyName);
        foreach (var tag in orderedTags)
        {
            if (tagsForQuest.Contains(tag))
            {
                _tagBars[tag].transform.SetAsLastSibling();
            }
        }
        
        foreach (var tag in orderedTags)
        {
            if (!tagsForQuest.Contains(tag))
            {
                _tagBars[tag].transform.SetAsLastSibling();
            }
        }

        var orderedTagWeights = _tagWeights.OrderByDescending(x => x.Value).ToList();
        var sb = new StringBuilder();
        foreach (var x in orderedTagWeights)
        {
            sb.AppendLine($"{x.Key.PrettyName}: {x.Value}");
        }

        output.text = sb.ToString();

        tagHint.SetActive(fabricSamplesDraft.Count == 0);
        
        ToggleTagMaskExpansion(true);
    }

    private bool _tagsAreExpanded = true;

    private void ApplyTagColour(ShopTag t, float weight)
    {
        if (weight > 150)
            t.SetColour(epicColour);
        else if (weight > 100)
            t.SetColour(rareColour);
        else if (weight > 50)
            t.SetColour(commonColour);
        else
            t.SetColorDefault();
    }

    public void OnDraftButtonClicked(bool confirmed = false)
    {
        if (GameManager.Instance.activeDress != null)
        {
            if (!confirmed)
            {
                confirmDialog.gameObject.SetActive(true);
                return;
            }

            // Schedule these old cutouts for unparenting for sketchbook.
            foreach (var panel in GameManager.Instance.activeDress.PanelPieces)
            {
                if (panel.cutOutPiece != null)
                {
                    CuttingRoom.Instance.RemoveCutout(panel.cutOutPiece);
                }
            }

            if (GameManager.Instance.activeDress.state.accessoryStates != null)
            {
                foreach (var accessoryItem in GameManager.Instance.activeDress.state.accessoryStates)
                {
                    PlayerProgress.Current.AddAccessoryItem(accessoryItem.definition,
                        accessoryItem.nodes.Count > 1 ? accessoryItem.PathLength() : 1);
                }
            }

            GameManager.Instance.ClearDress();

            var qs = PlayerProgress.Current.currentQuestState;
            if (qs != null) qs.dress = null;

            UpdateComponentInteractivity();

            CheckCollarsAndSleeves();
            confirmDialog.gameObject.SetActive(false);
            
            SidebarPanel.Instance.UpdateScores(true, true);
        }
        else
        {
            GameManager.Instance.SetSceneMannequinSizing();
        }
    }

    public void SpawnPatterns(Measurements measurements)
    {
        GameManager.Instance.ClearDress();

        // Spawn the dress     
        var dress = Instantiate(GameManager.Instance.dressPrefab);
        GameManager.Instance.activeDress = dress;
        DressState state = new DressState
        {
            collarDefinition = _selectedBodice.UsesCollars ? _selectedCollar : null,
            bodiceDefinition = _selectedBodice,
            skirtDefinition = _selectedSkirt,
            sleeveDefinition = _selectedSleeve,
            bodiceVariant = _selectedBodiceVariant,
            skirtVariant = _selectedSkirtVariant,
            collarVariant = _selectedCollarVariant,
            sleeveVariant = _selectedSleeveVariant,
            measurements = measurements,
        };
        dress.Initialize(state, true, null);

        // Save all the color fill changes made in the sketchbook to the quest state.
        var qs = PlayerProgress.Current.currentQuestState;
        if (qs != null)
        {
            qs.sketchbookColorFills = sketchbookSprite.GetColorFills();
        }
        
        UpdateComponentInteractivity();
        
        NotificationHandler.Instance.ShowNotification(LocalizedContent.Format(UiTemplates.CutPatternsNotification), 3f);
        
        SidebarPanel.Instance.UpdateScores(false, false);
    }

    #region Inventory API

    public SketchbookFabric GetFabricSampleForType(Fabric fabric)
    {
        foreach (var sample in fabricSamplesDraft)
        {
            if (sample.fabric == fabric) return sample;
        }

        return null;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        OnItemCycled -= UpdateTags;
        OnItemCycled -= RecreateTexture;
    }

    #endregion

    #region Colour Selection API

    public void PickColour(Color current)
    {
        colorPicker.Show(current);
    }

    public void SetSelectedColour(Color color)
    {
        pencil.UpdateColour(color);
        FillColour = color;
    }

    public void ConfirmColour()
    {
        pencil.StartDrag();
    }

    #endregion

    #region Moved from GarmentComponentSelectionUI

    // These methods bridge the context of the GarmentComponentSelectionUI to the Sketchbook,
    // while having no meaningful context of the GarmentComponentSelectionUI itself.
    public void ShowBodiceSelection()
    {
        garmentComponentSelectionUI.InitializeFor(
            GarmentComponent.Type.Bodice, null);
    }

    public void ShowSleeveSelection()
    {
        if (_selectedBodice.usesSleeves)
        {
            garmentComponentSelectionUI.InitializeFor(
                GarmentComponent.Type.Sleeve, gc => !IsExcludedByBodice(gc));
        }
        else
        {
            garmentComponentSelectionUI.InitializeFor(
                GarmentComponent.Type.Sleeve,
                gc => (gc as SleeveDefinition)?.detached == true && !IsExcludedByBodice(gc));
        }
    }

    public void ShowCollarSelection()
    {
        garmentComponentSelectionUI.InitializeFor(
            GarmentComponent.Type.Collar,
            gc => ((gc as CollarDefinition)?.collarType == _selectedBodice.collarType ||
                   gc == CollarDefinition.NoCollar) &&
                  !IsExcludedByBodice(gc));
    }

    public void ShowSkirtSelection()
    {
        garmentComponentSelectionUI.InitializeFor(
            GarmentComponent.Type.Skirt,
            gc => (gc as SkirtDefinition)?.skirtType == _selectedBodice.skirtType && !IsExcludedByBodice(gc));
    }

    public void SelectGarmentComponent(GarmentComponent gc)
    {
        // Close sub-selection UI.
        garmentComponentSelectionUI.Hide();

        switch (gc.type)
        {
            case GarmentComponent.Type.Bodice:
                _selectedBodice = gc as BodiceDefinition;
                bodiceName.text = gc.PrettyName;
                _selectedBodiceVariant = 0;
                bodiceVariantSelector.Setup(gc.variations.Count, 0);
                break;
            case GarmentComponent.Type.Collar:
                _selectedCollar = gc as CollarDefinition;
                collarName.text = gc.PrettyName;
                _selectedCollarVariant = 0;
                collarVariantSelector.Setup(gc.variations.Count, 0);
                break;
            case GarmentComponent.Type.Sleeve:
                _selectedSleeve = gc as SleeveDefinition;
                sleeveName.text = gc.PrettyName;
                _selectedSleeveVariant = 0;
                sleeveVariantSelector.Setup(gc.variations.Count, 0);
                break;
            case GarmentComponent.Type.Skirt:
                _selectedSkirt = gc as SkirtDefinition;
                skirtName.text = gc.PrettyName;
                _selectedSkirtVariant = 0;
                skirtVariantSelector.Setup(gc.variations.Count, 0);
                break;
        }

        // Re-check sleeves and collars if needed.
        CheckCollarsAndSleeves();

        // Refresh fabric textures for newly picked components.
        OnItemCycled?.Invoke();
    }

    #endregion

    #region Quest State API

    private void SavePreviewToQuestState()
    {
        var qs = PlayerProgress.Current.currentQuestState;
        if (qs == null || GameManager.Instance.activeDress != null) return;

        qs.previewBodice = _selectedBodice;
        qs.previewCollar = _selectedCollar;
        qs.previewSleeve = _selectedSleeve;
        qs.previewSkirt = _selectedSkirt;
        qs.previewBodiceVariant = _selectedBodiceVariant;
        qs.previewCollarVariant = _selectedCollarVariant;
        qs.previewSleeveVariant = _selectedSleeveVariant;
        qs.previewSkirtVariant = _selectedSkirtVariant;
    }

    #endregion

    public void ToggleTagMaskExpansion(bool justRefresh = false)
    {
        if (justRefresh)
        {
            _tagsAreExpanded = !_tagsAreExpanded;
        }
        
        var quest = PlayerProgress.Current.CurrentQuestDefinition;
        var tags = quest.GetQuestTags();
        
        if (!_tagsAreExpanded || tags.Count == 0)
        {
            var expandedHeight = tagBarParent.childCount * 30 + 20 + 30 + 5;
            Tween.UISizeDelta(tagMask, new Vector2(tagMask.GetLocalWidth(), expandedHeight), 0.35f, Ease.OutCubic);
            toggleButtonArrow.rotation = Quaternion.identity;
        }
        else
        {
            var height = tags.Count * 30 + 20 + 30 + 5;
            Tween.UISizeDelta(tagMask, new Vector2(tagMask.GetLocalWidth(), height), 0.35f, Ease.OutCubic);
            toggleButtonArrow.rotation = Quaternion.Euler(0, 0, 180);
        }

        _tagsAreExpanded = !_tagsAreExpanded;
    }
}
