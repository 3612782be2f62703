/*
 * Shows the player's owned fabric pieces, pattern panel buttons and owned accessories as three
 * tabbed lists, and picks which tabs are usable for each game scene. Start wires the filter popup
 * and scene changes, then runs the scene handler once for the current scene. Fabric items are
 * reconciled against PlayerProgress (kept, created or destroyed), while accessory buttons are
 * rebuilt from scratch. After either refresh, favourites (items used in the current quest's
 * sketchbook placements) move to the top and the empty-list placeholder is updated. Pointer events
 * on items are forwarded through the public Action fields, and hovering shows the tag popup.
 */
using System.Collections.Generic;
using System.Linq;
using Framework;
using SoundManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages the sidebar inventory UI which displays fabrics, patterns and accessories
/// that the player can select for their dress creation.
/// </summary>
public class SidebarInventory : SingletonBehaviour<SidebarInventory>
{
    /// <summary>
    /// Each parent holds one tab's list, and SetTab keeps exactly one of them active.
    /// </summary>
    [Header("Content Parents")] [SerializeField]
    private Transform fabricParent;

    [SerializeField] private Transform patternParent;
    [SerializeField] private Transform accessoryParent;

    [Header("Prefabs")] [SerializeField] private InventoryItem fabricItemPrefab;
    [SerializeField] private AccessoryInventoryButton accessoryButtonPrefab;

    /// <summary>
    /// SetAvailableTabs uses these without a null check, so all three must be assigned, even though
    /// SetTab tolerates missing ones.
    /// </summary>
    [Header("Tabs")] public TabButton fabricTab;
    public TabButton patternTab;
    public TabButton accessoryTab;

    [Header("Filter UI")] [SerializeField] private FilterPopup filterPopup;
    [SerializeField] private Button filterButton;
    [SerializeField] private Image filterActiveDot;

    [Header("Tag Popup")]
    [SerializeField] private SidebarTagPopup tagPopup;

    [Header("Interactability")]
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private GameObject blankIndicator;

    public AccessoryItem accessoryItemPrefab;

    /// <summary>
    /// Forwarded from every fabric item that RefreshFabrics creates, so subscribers get the item
    /// rather than the piece.
    /// </summary>
    public System.Action<InventoryItem> OnFabricClick;
    public System.Action<InventoryItem> OnFabricPointerDown;
    public System.Action<AccessoryInventoryButton> OnAccessoryPointerDown;
    public System.Action<Tab> OnTabSwitch;

    /// <summary>
    /// Rebuilt by RefreshAccessories; AddAccessory searches it by definition so one accessory never
    /// gets two buttons.
    /// </summary>
    private readonly List<AccessoryInventoryButton> _accessoryButtons = new List<AccessoryInventoryButton>();
    /// <summary>
    /// Holds the visible fabric items in owned-piece order. Each FabricPiece may appear only once,
    /// because RefreshFabrics keys a dictionary on it.
    /// </summary>
    private readonly List<InventoryItem> _fabricItems = new List<InventoryItem>();

    public Tab CurrentTab { get; private set; }

    /// <summary>
    /// Set to Default in Start and ResetFilters, and replaced as a whole when the popup applies new
    /// filters.
    /// </summary>
    private FabricFilterData _currentFilters;
    private AccessoryFilterData _currentAccessoryFilters;
    private bool _interactable;

    public enum Tab
    {
        Fabric,
        Pattern,
        Accessory
    }

    /// <summary>
    /// Read through the active dress on every access, so callers check activeDress before using it.
    /// </summary>
    private List<PatternPanel> Pieces => GameManager.Instance.activeDress.PanelPieces;

    /// <summary>
    /// Enables or disables interaction with the sidebar inventory.
    /// </summary>
    public bool Interactable
    {
        get => _interactable;
        set
        {
            _interactable = value;

            // Disabling hides the tag popup so a popup opened by a hovered item is not left on
            // screen.
            if (!value)
                tagPopup.Hide();

            if (canvasGroup)
            {
                canvasGroup.interactable = value;
                // A disabled sidebar stays visible but dimmed to 40% opacity and lets clicks pass
                // through.
                canvasGroup.alpha = value ? 1f : .4f;
                canvasGroup.blocksRaycasts = value;
            }
        }
    }

    public Transform canvas => transform.parent;

    /// <summary>
    /// Filters must be set before OnSceneChange runs, because it may call RefreshFabrics, which
    /// reads them. The subscribe-then-call order also makes the sidebar match the scene it starts
    /// in.
    /// </summary>
    private void Start()
    {
        // Initialize filters
        _currentFilters = FabricFilterData.Default;
        _currentAccessoryFilters = AccessoryFilterData.Default;

        // Wire up filter button
        filterButton.onClick.AddListener(ShowFilterPopup);

        // Subscribe to filter changes
        filterPopup.OnFiltersApplied += OnFiltersApplied;
        filterPopup.OnAccessoryFiltersApplied += OnAccessoryFiltersApplied;

        GameManager.Instance.OnSceneChange += OnSceneChange;
        OnSceneChange(GameManager.Instance.CurrentScene);
    }

    /// <summary>
    /// Each scene picks its visible tabs, its opening tab and whether input is allowed. Sketchbook
    /// and Store refresh both lists explicitly because SetTab only refreshes when the tab actually
    /// changes.
    /// </summary>
    private void OnSceneChange(GameManager.Scene newScene)
    {
        switch (newScene)
        {
            case GameManager.Scene.FrontDesk:
                // With no arguments every tab button is hidden.
                SetAvailableTabs();
                Interactable = false;
                break;

            case GameManager.Scene.Sketchbook:
                SetAvailableTabs(Tab.Fabric, Tab.Accessory);
                SetTab(Tab.Fabric);
                Interactable = true;
                RefreshFabrics();
                RefreshAccessories();
                break;

            case GameManager.Scene.CuttingRoom:
                SetAvailableTabs(Tab.Pattern, Tab.Fabric);
                SetTab(Tab.Pattern);
                Interactable = true;
                if (GameManager.Instance.activeDress)
                {
                    // In the cutting room a pattern button shows only for pieces that are neither
                    // on the mannequin nor placed anywhere.
                    foreach (var piece in Pieces)
                        piece.InventoryButton.gameObject.SetActive(!piece.VisibleOnMannequin &&
                                                                   piece.lastPlacedOn == null);
                }

                break;
            case GameManager.Scene.Mannequin:
                SetAvailableTabs(Tab.Pattern, Tab.Accessory);
                SetTab(Tab.Pattern);
                Interactable = true;
                if (GameManager.Instance.activeDress)
                {
                    // The mannequin scene also requires the piece to have been cut.
                    foreach (var piece in Pieces)
                        piece.InventoryButton.gameObject.SetActive(piece.HasBeenCut &&
                                                                   !piece.VisibleOnMannequin && piece.lastPlacedOn == null);
                }

                break;
            case GameManager.Scene.Store:
                // Show fabric and accessory tabs for shop mode
                SetAvailableTabs(Tab.Fabric, Tab.Accessory);
                SetTab(Tab.Fabric);
                Interactable = true;
                RefreshFabrics();
                RefreshAccessories();
                break;
            default:
                SetAvailableTabs();
                Interactable = false;

                break;
        }
    }

    public void SetTab(Tab tab)
    {
        // The sound plays on every call, even when the tab is already selected.
        SoundController.Instance.inventoryTabSwitch.Play();

        // CurrentTab starts as Fabric, the enum's first value, so the first SetTab(Tab.Fabric) is
        // not a change and triggers no refresh or OnTabSwitch.
        bool tabChange = CurrentTab != tab;
        CurrentTab = tab;

        fabricParent.gameObject.SetActive(tab == Tab.Fabric);
        patternParent.gameObject.SetActive(tab == Tab.Pattern);
        accessoryParent.gameObject.SetActive(tab == Tab.Accessory);

        // Update tab button states
        if (fabricTab) fabricTab.SetState(tab == Tab.Fabric);
        if (patternTab) patternTab.SetState(tab == Tab.Pattern);
        if (accessoryTab) accessoryTab.SetState(tab == Tab.Accessory);

        // Hide filter button on pattern tab — fabric and accessory tabs supported
        if (filterButton)
            filterButton.gameObject.SetActive(tab == Tab.Fabric || tab == Tab.Accessory);

        // Refreshing and the OnTabSwitch event happen only on a real change, so repeated selection
        // of the same tab does no work.
        if (tabChange)
        {
            if (tab == Tab.Fabric)
                RefreshFabrics();

            if (tab == Tab.Accessory)
                RefreshAccessories();

            if (tab == Tab.Pattern)
                RefreshPatternEmptyStatus();

            OnTabSwitch?.Invoke(tab);
        }
    }

    /// <summary>
    /// This only shows or hides the tab buttons and leaves CurrentTab and the visible list as they
    /// are.
    /// </summary>
    public void SetAvailableTabs(params Tab[] tabs)
    {
        fabricTab.gameObject.SetActive(tabs.Contains(Tab.Fabric));
        patternTab.gameObject.SetActive(tabs.Contains(Tab.Pattern));
        accessoryTab.gameObject.SetActive(tabs.Contains(Tab.Accessory));
    }

    /// <summary>
    /// Switches to the fabric tab.
    /// </summary>
    public void SelectFabricTab() => SetTab(Tab.Fabric);

    /// <summary>
    /// Switches to the pattern tab.
    /// </summary>
    public void SelectPatternTab() => SetTab(Tab.Pattern);

    /// <summary>
    /// Switches to the accessory tab.
    /// </summary>
    public void SelectAccessoryTab() => SetTab(Tab.Accessory);

    /// <summary>
    /// Refreshes the fabric items based on owned pieces and active filters.
    /// Only items matching filter criteria will be visible.
    /// </summary>
    public void RefreshFabrics()
    {
        // The dot is guarded by filterButton but reads filterActiveDot, so both must be assigned
        // together.
        tagPopup.Hide();
        if (filterButton != null)
        {
            filterActiveDot.enabled = _currentFilters.ActiveFilterCount > 0;
        }

        // Build set of currently shown fabric pieces for reconciliation
        var existingItems = new Dictionary<FabricPiece, InventoryItem>(_fabricItems.Count);
        foreach (var item in _fabricItems)
            existingItems.Add(item.FabricPiece, item);

        // The list is rebuilt in owned order. Matched items are removed from the dictionary, so
        // whatever remains afterwards is stale.
        _fabricItems.Clear();

        foreach (var fabricPiece in PlayerProgress.Current.ownedFabricPieces)
        {
            if (!MatchesFilters(fabricPiece.fabric))
                continue;

            // Example: shown {A, C}, owned and matching {A, B}. A is reused, B is created, and C
            // is left in the dictionary and destroyed below.
            if (existingItems.Remove(fabricPiece, out var item))
            {
                // Item already exists — just refresh its length display in place
                item.RefreshLength();
            }
            else
            {
                // New fabric piece — create a new inventory item
                item = Instantiate(fabricItemPrefab, fabricParent);
                item.Initialize(fabricPiece);

                // Handlers are attached only when an item is created; reused items keep the
                // handlers they already have.
                item.OnItemPointerDown += (f) =>
                {
                    OnFabricPointerDown?.Invoke(f);
                };

                item.OnItemPointerClick += (f) =>
                {
                    OnFabricClick?.Invoke(f);
                };

                item.OnItemPointerEnter += (it) =>
                {
                    tagPopup.Show(it.FabricPiece.fabric, it.transform as RectTransform);
                };

                item.OnItemPointerExit += (it) =>
                {
                    tagPopup.Hide(it.gameObject);
                };
            }

            _fabricItems.Add(item);
        }

        // Remove items for fabric pieces the player no longer owns or that don't match filters
        foreach (var stale in existingItems.Values)
        {
            var t = stale.transform;
            // Destroy takes effect at the end of the frame, so detaching first removes the item
            // from fabricParent's children immediately, before sibling indices are reassigned.
            t.SetParent(null);
            Destroy(t.gameObject);
        }

        RefreshFavourites();
        UpdateBlankIndicator();
    }

    /// <summary>
    /// Favourites are every fabric and accessory referenced in the current quest's sketchbook
    /// placements. With no quest state or placements, nothing is favourited.
    /// </summary>
    public void RefreshFavourites()
    {
        var questState = PlayerProgress.Current.currentQuestState;

        var favFabrics = new HashSet<Fabric>();
        var favAccessories = new HashSet<AccessoryDefinition>();

        if (questState?.sketchbookPlacements != null)
        {
            foreach (var placement in questState.sketchbookPlacements)
            {
                if (placement.fabric != null) favFabrics.Add(placement.fabric);
                if (placement.accessory != null) favAccessories.Add(placement.accessory);
            }
        }

        int index = 0;
        // Favourites come first and the rest follow, each group in _fabricItems order, while
        // _fabricItems itself is not reordered. Example: items [A, B, C] with favourite {C} gives
        // C index 0, A index 1, B index 2.
        foreach (var item in _fabricItems.Where(it => favFabrics.Contains(it.FabricPiece.fabric))
                     .Concat(_fabricItems.Where(it => !favFabrics.Contains(it.FabricPiece.fabric))))
        {
            // The index is only set when it differs, which avoids needless hierarchy changes.
            if (item.transform.GetSiblingIndex() != index)
                item.transform.SetSiblingIndex(index);

            item.SetFavourited(favFabrics.Contains(item.FabricPiece.fabric));
            item.UpdateColors(index);
            index++;
        }

        int accIndex = 0;
        // Accessories use the same favourites-first ordering, but every button's index and flag
        // are always set.
        foreach (var a in _accessoryButtons.Where(a => favAccessories.Contains(a.accessory)))
        {
            a.transform.SetSiblingIndex(accIndex++);
            a.SetFavourited(true);
        }

        foreach (var a in _accessoryButtons.Where(a => !favAccessories.Contains(a.accessory)))
        {
            a.transform.SetSiblingIndex(accIndex++);
            a.SetFavourited(false);
        }
    }

    /// <summary>
    /// Resets all filters to their default (showing everything).
    /// </summary>
    public void ResetFilters()
    {
        _currentFilters = FabricFilterData.Default;
        _currentAccessoryFilters = AccessoryFilterData.Default;
        if (CurrentTab == Tab.Fabric)
            RefreshFabrics();
        else if (CurrentTab == Tab.Accessory)
            RefreshAccessories();
    }

    /// <summary>
    /// The options come from everything owned, not only the filtered items, so the player can widen
    /// a filter again. On the pattern tab the popup is not shown.
    /// </summary>
    private void ShowFilterPopup()
    {
        if (filterPopup == null) return;

        if (CurrentTab == Tab.Fabric)
        {
            // Gather available filter options from owned fabrics
            var fabricTypes = new HashSet<FabricType>();
            var colors = new HashSet<ColorType>();
            var tags = new HashSet<ItemTag>();

            foreach (var piece in PlayerProgress.Current.ownedFabricPieces)
            {
                fabricTypes.Add(piece.fabric.fabricType);
                foreach (var c in piece.fabric.colors)
                    colors.Add(c);
                // Only tags with a positive weight count as options, which matches how accessory
                // filtering checks tags.
                if (piece.fabric.tagWeights != null)
                    foreach (var tw in piece.fabric.tagWeights)
                        if (tw.weight > 0)
                            tags.Add(tw.tag);
            }

            filterPopup.Initialize(fabricTypes, colors, tags, _currentFilters);
        }
        else if (CurrentTab == Tab.Accessory)
        {
            // Gather available filter options from owned accessories
            var accessoryTypes = new HashSet<AccessoryType>();
            var tags = new HashSet<ItemTag>();

            foreach (var kvp in PlayerProgress.Current.ownedAccessories)
            {
                accessoryTypes.Add(kvp.Key.accessoryType);
                if (kvp.Key.tagWeights != null)
                    foreach (var tw in kvp.Key.tagWeights)
                        if (tw.weight > 0)
                            tags.Add(tw.tag);
            }

            filterPopup.Initialize(accessoryTypes, tags, _currentAccessoryFilters);
        }
        else return;

        filterPopup.Show();
    }

    /// <summary>
    /// Applying filters replaces the stored set and rebuilds the fabric list, which also updates
    /// the active-filter dot.
    /// </summary>
    private void OnFiltersApplied(FabricFilterData filters)
    {
        _currentFilters = filters;
        RefreshFabrics();
    }

    private void OnAccessoryFiltersApplied(AccessoryFilterData filters)
    {
        _currentAccessoryFilters = filters;
        RefreshAccessories();
    }

    /// <summary>
    /// A null or empty category places no restriction. Each non-empty category must pass, and the
    /// colour category passes if the fabric has any selected colour.
    /// </summary>
    private bool MatchesFilters(Fabric fabric)
    {
        // Type filter
        if (_currentFilters.fabricTypes != null && _currentFilters.fabricTypes.Count > 0)
        {
            if (!_currentFilters.fabricTypes.Contains(fabric.fabricType))
                return false;
        }

        // Color filter
        if (_currentFilters.colors != null && _currentFilters.colors.Count > 0)
        {
            if (!fabric.colors.Any(c => _currentFilters.colors.Contains(c)))
                return false;
        }

        // Tag filter (fabric must have ALL selected tags)
        if (_currentFilters.tags != null && _currentFilters.tags.Count > 0)
        {
            if (!fabric.HasAllTags(_currentFilters.tags))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Accessory tags pass if any selected tag has a positive weight. Example: selected {x, y} with
    /// weights x=0 and y=0.5 matches through y, while an accessory with no tag weights never
    /// matches.
    /// </summary>
    private bool MatchesFilters(AccessoryDefinition accessory)
    {
        // Type filter
        if (_currentAccessoryFilters.accessoryTypes != null && _currentAccessoryFilters.accessoryTypes.Count > 0)
        {
            if (!_currentAccessoryFilters.accessoryTypes.Contains(accessory.accessoryType))
                return false;
        }

        if (_currentAccessoryFilters.tags != null && _currentAccessoryFilters.tags.Count > 0)
        {
            bool hasTag = false;
            if (accessory.tagWeights != null)
            {
                foreach (var tw in accessory.tagWeights)
                {
                    if (tw.weight > 0f && _currentAccessoryFilters.tags.Contains(tw.tag))
                    {
                        hasTag = true;
                        break;
                    }
                }
            }

            if (!hasTag) return false;
        }

        return true;
    }

    /// <summary>
    /// Every item showing this fabric is highlighted, which can be several when the player owns
    /// more than one piece of it.
    /// </summary>
    public void HighlightFabricItem(Fabric fabric)
    {
        foreach (var item in _fabricItems)
        {
            if (item.FabricPiece.fabric != fabric)
                continue;

            item.Highlight();
        }
    }

    public void AddPattern(PatternPanel piece, bool showInInventory)
    {
        // A hidden piece still gets its button moved under patternParent, so it counts as a child
        // for the empty check.
        if (showInInventory)
            piece.ShowRepresentation2D();
        else
            piece.InventoryButton.gameObject.SetActive(false);

        // Passing false keeps local values, so the button takes its place in the list's layout
        // rather than its old world position.
        piece.InventoryButton.transform.SetParent(patternParent, false);
        piece.icon.transform.SetParent(SharedPanelInteractor.Instance.iconMask);
        RefreshPatternEmptyStatus();
    }

    public void ClearPatterns()
    {
        patternParent.DestroyChildren();
        RefreshPatternEmptyStatus();
    }

    /// <summary>
    /// This checks the current tab, so it only changes the placeholder while the pattern tab is
    /// shown.
    /// </summary>
    public void RefreshPatternEmptyStatus()
    {
        UpdateBlankIndicator();
    }

    /// <summary>
    /// An existing button is reused, and its count is replaced by quantity rather than added to.
    /// </summary>
    public void AddAccessory(AccessoryDefinition item, float quantity = 1f)
    {
        var button = _accessoryButtons.FirstOrDefault(ab => ab.accessory == item);
        if (!button)
        {
            button = Instantiate(accessoryButtonPrefab);
            button.accessory = item;

            button.OnItemPointerDown += (a) =>
            {
                OnAccessoryPointerDown?.Invoke(a);
            };

            button.OnItemPointerEnter += (a) => tagPopup.Show(a.accessory, a.transform as RectTransform);
            button.OnItemPointerExit += (a) => tagPopup.Hide(a.gameObject);

            _accessoryButtons.Add(button);
        }

        button.Count = quantity;
        button.transform.SetParent(accessoryParent, false);
    }

    /// <summary>
    /// Unlike fabrics, accessories are rebuilt completely. Clearing _accessoryButtons means every
    /// AddAccessory call here creates a fresh button with fresh handlers.
    /// </summary>
    public void RefreshAccessories()
    {
        tagPopup.Hide();
        // Clear existing accessory buttons
        accessoryParent.DestroyChildren();
        _accessoryButtons.Clear();
        if (filterButton != null)
        {
            int filterCount = _currentAccessoryFilters.ActiveFilterCount;
            filterActiveDot.enabled = filterCount > 0;
        }

        // Populate from owned accessories
        foreach (var kvp in PlayerProgress.Current.ownedAccessories.Where(kvp => MatchesFilters(kvp.Key)))
            AddAccessory(kvp.Key, kvp.Value);

        RefreshFavourites();
        UpdateBlankIndicator();
    }

    /// <summary>
    /// Show refreshes accessories only; the fabric list refreshes on its own tab switch or a scene
    /// change.
    /// </summary>
    public void Show()
    {
        Interactable = true;
        RefreshAccessories();
        RefreshPatternEmptyStatus();
    }

    public void Hide()
    {
        Interactable = false;
    }

    /// <summary>
    /// Only the current tab's list is checked. Fabrics are counted from _fabricItems, while
    /// accessories and patterns are counted from their parents' children.
    /// </summary>
    public void UpdateBlankIndicator()
    {
        // True means the list is empty and the placeholder is shown.
        bool isEmpty = false;
        if (CurrentTab == Tab.Accessory)
        {
            if (accessoryParent.childCount == 0)
                isEmpty = true;
        }
        else if (CurrentTab == Tab.Fabric)
        {
            if (_fabricItems.Count == 0)
                isEmpty = true;
        }
        else if (CurrentTab == Tab.Pattern)
        {
            if (patternParent.childCount == 0)
                isEmpty = true;
        }
        
        blankIndicator.SetActive(isEmpty);
    }
}
