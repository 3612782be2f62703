/*
 * A singleton that runs the game's screens. Start loads player progress and then enters the front
 * desk. SetScene switches screens by turning off every scene object group, resetting the camera,
 * light and outline, and then enabling only the chosen scene. Gold, prestige and relationship
 * changes are written to PlayerProgress.Current, and the before and after values of prestige and
 * relationship are handed to the front desk. While the progress displays hold pending unlocks,
 * SetScene refuses to run and an input blocker is shown. The class also owns the active dress
 * instance, handles editor cheat keys and looks up quest text in the localized dialogue table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Coffee.UIEffectInternal;
using Deform;
using Framework;
using JetBrains.Annotations;
using Linework.EdgeDetection;
using PrimeTween;
using SoundManager;
using SoundManager.Utility;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class GameManager : SingletonBehaviour<GameManager>
{
    /// <summary>
    /// Each value has a case in SetScene. A new value needs a case there too, or SetScene throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public enum Scene
    {
        FrontDesk,
        Sketchbook,
        CuttingRoom,
        Mannequin,
        Sewing,
        Store,
        Photo,
        Measuring,
        MannequinSizing,
        Ending
    }

    /// <summary>
    /// Both properties change only in SetScene. Before the first call they hold FrontDesk, the
    /// enum's first value.
    /// </summary>
    public Scene CurrentScene { get; private set; }
    public Scene LastScene { get; private set; }

    /// <summary>
    /// Reads PlayerProgress.Current directly, so it is only meaningful after PlayerProgress.Load
    /// has run in Start.
    /// </summary>
    public int Gold => PlayerProgress.Current.gold;

    public Sketchbook Sketchbook => sketchbook;

    /// <summary>
    /// Only honoured when running in the editor, and only once, in Start.
    /// </summary>
    public bool unlockEverythingInEditor;

    [Header("Camera")]

    [Header("Campaign")] [SerializeField] private CampaignDefinition campaign;
    /// <summary>
    /// ActiveCampaign picks this one when AppInfo.isDemo is set.
    /// </summary>
    [SerializeField] private CampaignDefinition demoCampaign;

    public GameObject FrontDeskButton => frontDeskButton;
    public Camera mainCamera;
    public Camera iconCamera;

    [SerializeField] private Transform cuttingRoomCameraPos;
    /// <summary>
    /// Shared by the Mannequin and Photo scenes. Only its position is copied to the camera, because
    /// SetScene resets the rotation to identity.
    /// </summary>
    [SerializeField] private Transform mannequinCameraPos;
    [SerializeField] private Transform shopCameraPos;
    [SerializeField] private Transform endingSceneCameraPos;

    [Header("Scenes")]
    [SerializeField] private FrontDesk frontDesk;
    [SerializeField] private Sketchbook sketchbook;
    [SerializeField] private MannequinScene mannequinScene;
    [SerializeField] private MeasuringScene measuring;
    [SerializeField] private EndingScene endingScene;
    [SerializeField] private PhotoScene photoScene;

    /// <summary>
    /// Plain object groups that SetScene switches on and off as a whole.
    /// </summary>
    [SerializeField] private GameObject cuttingRoomObjects;
    [SerializeField] private GameObject sewingSceneObjects;
    [SerializeField] private GameObject storeObjects;

    public LatticeRandomizer displayMannequinLattice;
    public LatticeRandomizer measureMannequinLattice;

    [Header("UI")]
    [SerializeField] private GoldDisplay goldDisplay;
    [SerializeField] private RelationshipProgressDisplay relationshipDisplay;
    [SerializeField] private PrestigeProgressDisplay prestigeDisplay;
    /// <summary>
    /// Kept in step with HasPendingUnlocks every frame by Update.
    /// </summary>
    [SerializeField] private GameObject progressDisplayInputBlocker;
    [SerializeField] private GameObject inventory;
    [SerializeField] private GameObject frontDeskButton;

    [SerializeField] private PopupLabel popupLabelPrefab;

    [Header("Lighting")]
    [SerializeField] private Light mainLight;
    [SerializeField] private EdgeDetectionSettings edgeDetection;

    /// <summary>
    /// Only GoToLastScene checks this flag. SetScene sets it back to true on every successful call,
    /// so a scene that wants to block leaving must clear it after it has been entered.
    /// </summary>
    public bool allowSceneChange = true;

    [Header("Intro")]
    public bool isInIntro;
    [SerializeField] private GameObject[] crates;

    /// <summary>
    /// AppInfo goes through Resources.Load on each read, so every access to this property loads it
    /// again.
    /// </summary>
    public CampaignDefinition ActiveCampaign => AppInfo.isDemo ? demoCampaign : campaign;

    public Dress dressPrefab;
    public Dress activeDress;
    /// <summary>
    /// Both are false while there is no active dress.
    /// </summary>
    public bool CurrentDressSewingComplete => activeDress != null && activeDress.state.sewingComplete;
    public bool CurrentDressFinished => activeDress != null && activeDress.state.finished;

    public HoverLabel hoverLabel;

    /// <summary>
    /// Invoked at the end of SetScene, after CurrentScene already holds the new scene.
    /// </summary>
    public Action<Scene> OnSceneChange;

    public bool IsPaused => optionsMenu.IsShowing;

    /// <summary>
    /// Runs as a coroutine in a fixed order. Progress is loaded before anything reads
    /// PlayerProgress.Current, such as the sidebar scores and RefreshUI. The first SetScene is then
    /// held back by three yielded frames.
    /// </summary>
    private IEnumerator Start()
    {
        PrimeTweenConfig.warnEndValueEqualsCurrent = false;
        PrimeTweenConfig.warnTweenOnDisabledTarget = false;

        PlayerProgress.Load(null);

        SidebarPanel.Instance.UpdateScores();
        PrestigeDisplaySidebar.Instance?.UpdateText();

        if (Application.isEditor && unlockEverythingInEditor)
        {
            PlayerProgress.Current.UnlockEverything();
        }

        // Hides the pause menu at once if it is already showing, so the game does not start with
        // IsPaused true.
        if (optionsMenu.IsShowing)
        {
            optionsMenu.Hide(immediate: true);
        }

        RefreshUI();

        // The crates are shown only during the intro. AllCratesOpened later reports true once
        // every crate has been deactivated.
        foreach (var crate in crates)
        {
            crate.SetActive(isInIntro);
        }

        ScreenFade.Instance.BlackFade(0.05f, 0.15f);

        yield return null;
        yield return null;
        yield return null;

        SetSceneFrontDesk();
    }

    public static AppInfo AppInfo => Resources.Load<AppInfo>("AppInfo");

    /// <summary>
    /// &amp;&amp; binds tighter than ||, and CheatsEnabled is always true in the editor. So these
    /// properties are always true in the editor, and in a build they depend only on the campaign
    /// requirement.
    /// </summary>
    public bool IsNoncommissionedDressesUnlocked => Application.isEditor && CheatsEnabled || ActiveCampaign.nonCommissionRequirement.IsMet(PlayerProgress.Current);
    public bool IsGiftingDressesUnlocked => Application.isEditor && CheatsEnabled || ActiveCampaign.giftingUnlockRequirement.IsMet(PlayerProgress.Current);

    public void ShowPopupLabel(GameObject target, string text, float time)
    {
        // Each call creates a new popup under the base UI canvas. Its removal is left to
        // PopupLabel.
        var popup = Instantiate(popupLabelPrefab, SharedPanelInteractor.Instance.baseUICanvas.transform);
        popup.ShowLabel(target, text, time);
    }

    /// <summary>
    /// Negative amounts subtract gold. Only losses show a number popup: AddGold(-30) shows "-30",
    /// while AddGold(30) only updates the display.
    /// </summary>
    public void AddGold(int gold)
    {
        PlayerProgress.Current.gold += gold;

        if (gold < 0)
        {
            goldDisplay.ShowNumberPopup($"{gold}");
        }

        RefreshUI();
    }

    /// <summary>
    /// The relationship is read before and after the change, so the front desk receives the values
    /// actually stored rather than the raw delta.
    /// </summary>
    public void ModifyRelationship(CharacterDefinition character, float delta)
    {
        var prevRelationship = PlayerProgress.Current.GetCharacterRelationship(character);
        PlayerProgress.Current.ModifyCharacterRelationship(character, delta);
        var newRelationship = PlayerProgress.Current.GetCharacterRelationship(character);

        frontDesk.EnqueueRelationshipChange(character, prevRelationship, newRelationship);
    }

    /// <summary>
    /// Same pattern as for relationships. The scale flag is passed through unchanged to
    /// PlayerProgress.
    /// </summary>
    public void ModifyPrestige(float delta, bool scale = false)
    {
        var prevPrestige = PlayerProgress.Current.prestige;
        PlayerProgress.Current.ModifyPrestige(delta, scale);
        var newPrestige = PlayerProgress.Current.prestige;

        frontDesk.EnqueuePrestigeChange(prevPrestige, newPrestige);

        PrestigeDisplaySidebar.Instance?.UpdateText();
    }

    public PrestigeProgressDisplay PrestigeDisplay => prestigeDisplay;
    public RelationshipProgressDisplay RelationshipDisplay => relationshipDisplay;

    /// <summary>
    /// True while either display still has unlocks to show. It blocks SetScene and drives the input
    /// blocker.
    /// </summary>
    public bool HasPendingUnlocks => prestigeDisplay.HasPendingUnlocks || relationshipDisplay.HasPendingUnlocks;

    public void ShowFrontDeskButton(bool show)
    {
        frontDeskButton.SetActive(show);
    }

    private void RefreshUI()
    {
        goldDisplay.SetGold(Gold, false);
    }

    private void Update()
    {
        // Calls SetActive only when the state differs, not every frame.
        if (progressDisplayInputBlocker.activeSelf != HasPendingUnlocks)
        {
            progressDisplayInputBlocker.SetActive(HasPendingUnlocks);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowHideOptions();
        }

        // Ctrl+Shift+U works in the editor whether or not the cheat flag is set.
        if (Application.isEditor && Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.U))
        {
            AddGold(500);
            PlayerProgress.Current.UnlockEverything();

            NotificationHandler.Instance.ShowNotification("Unlocked everything and added gold", 3);
        }

        // CheatsEnabled is always true in the editor, so this block runs exactly when
        // Application.isEditor is true.
        if (CheatsEnabled && Application.isEditor)
        {
            if (Input.GetKeyDown(KeyCode.P))
            {
                // P adds 4.5 prestige without scaling.
                ModifyPrestige(4.5f);
            }

            if (Input.GetKeyDown(KeyCode.C))
            {
                // C gives +0.5 relationship to the giver of the current quest, or shows a notice
                // if there is no quest.
                var state = PlayerProgress.Current.currentQuestState;

                if (state != null)
                {
                    ModifyRelationship(state.questDefinition.questGiverCharacter, 0.5f);
                }
                else
                {
                    NotificationHandler.Instance.ShowNotification("No active quest to add relationship to", 3);
                }
            }

            if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Q))
            {
                // Nothing in this class sets the flag back to false.
                SkipQuestEnabled = true;
            }

            if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.A))
            {
                // Unlocks the first achievement definition returned by ScriptableEnum.
                var definition = ScriptableEnum.GetValues<AchievementDefinition>();
                SteamAchievements.Unlock(definition[0]);

                NotificationHandler.Instance.ShowNotification("Unlocked achievement " + definition[0].name, 3);
            }

            if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.R))
            {
                SteamAchievements.ResetAll();

                NotificationHandler.Instance.ShowNotification("Reset all Steam achievements", 3);
            }

            if (Application.isEditor && Input.GetKeyDown(KeyCode.E))
            {
                PlayEndingSequence();
            }
        }

        // In a build this only changes what CheatsEnabled returns to other readers. The key block
        // above still requires the editor. The notice appears only on the first enable.
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.C))
        {
            if (!_cheatsEnabled)
            {
                NotificationHandler.Instance.ShowNotification("Cheats enabled", 3);
            }

            _cheatsEnabled = true;
        }
    }

    /// <summary>
    /// Always true in the editor, whatever the setter writes. The setter only matters in builds.
    /// </summary>
    public static bool CheatsEnabled
    {
        get => Application.isEditor || _cheatsEnabled;
        set => _cheatsEnabled = value;
    }

    /// <summary>
    /// Static, so it is not reset when a GameManager object is destroyed.
    /// </summary>
    private static bool _cheatsEnabled;

    public bool SkipQuestEnabled;

    public QuestDefinition proposedQuest;

    /// <summary>
    /// True when no crate is active. An empty crates array also gives true.
    /// </summary>
    public bool AllCratesOpened
    {
        get
        {
            foreach (var crate in crates)
            {
                if (crate.activeSelf)
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Marks sewing complete only when every panel piece is on the mannequin and every join has
    /// been stitched. For example, three placed pieces with one unstitched join leave the flag
    /// unchanged. A dress with no pieces and no joins counts as complete. The flag is only ever set
    /// here, never cleared.
    /// </summary>
    public void CheckDressCompletion()
    {
        var completedPieces = 0;
        var completedJoins = 0;
        if (activeDress == null)
        {
            return;
        }
        var sewingComplete = true;
        foreach (var patternPanel in activeDress.PanelPieces)
        {
            if (patternPanel.PlacedOnMannequin)
            {
                completedPieces++;
            }
            else
            {
                sewingComplete = false;
            }
        }

        foreach (var panelJoin in activeDress.panelJoins)
        {
            if (panelJoin.state.hasBeenStitched)
            {
                completedJoins++;
            }
            else
            {
                sewingComplete = false;
            }
        }

        if (sewingComplete)
        {
            activeDress.state.sewingComplete = true;
        }
    }

    /// <summary>
    /// Only the Sewing scene returns to LastScene. Every other scene goes back to the front desk.
    /// </summary>
    public void GoToLastScene()
    {
        if (!allowSceneChange) return;

        if (CurrentScene == Scene.Sewing)
        {
            SetScene(LastScene);
        }
        else
        {
            SetScene(Scene.FrontDesk);
        }
    }

    public PauseMenu optionsMenu;

    /// <summary>
    /// Toggled by Escape in Update.
    /// </summary>
    public void ShowHideOptions()
    {
        if (optionsMenu.IsShowing)
        {
            optionsMenu.Hide();
        }
        else
        {
            optionsMenu.Show();
        }
    }

    public void SetSceneFrontDesk() => SetScene(Scene.FrontDesk);
    public void SetSceneSketchbook() => SetScene(Scene.Sketchbook);
    public void SetSceneCuttingRoom() => SetScene(Scene.CuttingRoom);

    /// <summary>
    /// A finished dress skips the mannequin: it is loaded into the photo scene in active-dress
    /// mode, and the Photo scene is entered instead.
    /// </summary>
    public void SetSceneMannequin()
    {
        if (activeDress != null && activeDress.state.finished)
        {
            PhotoScene.Instance.LoadDress(GameManager.Instance.activeDress.state);
            PhotoScene.Instance.SetActiveDressMode(true);
            SetScene(Scene.Photo);

            return;
        }

        SetScene(Scene.Mannequin);
    }

    public void SetSceneMeasuring() => SetScene(Scene.Measuring);
    public void SetSceneMannequinSizing() => SetScene(Scene.MannequinSizing);
    public void SetSceneSewing() => SetScene(Scene.Sewing);
    public void SetSceneStore() => SetScene(Scene.Store);

    /// <summary>
    /// NonSerialized, so neither value is saved with the object. A null outcome means no outcome is
    /// forced.
    /// </summary>
    [NonSerialized] public bool commissionSubmitted;
    [NonSerialized] public QuestDefinition.QuestOutcome? commissionForceOutcome;

    /// <summary>
    /// Sets both commission fields before switching scenes, so they are already set when front desk
    /// listeners run.
    /// </summary>
    public void SubmitCommission(QuestDefinition.QuestOutcome? forceOutcome = null)
    {
        commissionForceOutcome = forceOutcome;
        commissionSubmitted = true;
        SetScene(Scene.FrontDesk);
    }

    /// <summary>
    /// The instant argument is not read in this method.
    /// </summary>
    public void SetScene(Scene newScene, bool instant = false)
    {
        // Refused silently while unlocks are pending: nothing is saved and no scene state changes.
        if (HasPendingUnlocks) return;

        if (CurrentScene != Scene.FrontDesk && newScene != Scene.FrontDesk)
        {
            instant = true;
        }

        // Progress is saved on every scene change, before any scene object is turned off.
        PlayerProgress.AutoSave();

        ControlHintDisplay.Instance.HideAll();

        allowSceneChange = true;

        /*
         * Reset everything for the next scene
         */
        mainCamera.fieldOfView = 30;
        // Camera position and orthographic mode are not reset here. Scenes that don't set them
        // keep whatever the previous scene left.
        mainCamera.transform.rotation = Quaternion.identity;

        frontDesk.gameObject.SetActive(false);
        sketchbook.gameObject.SetActive(false);
        cuttingRoomObjects.SetActive(false);
        mannequinScene.gameObject.SetActive(false);
        measuring.gameObject.SetActive(false);
        // endingScene is the only scene reference checked for null in this reset.
        if (endingScene) endingScene.gameObject.SetActive(false);
        sewingSceneObjects.SetActive(false);
        storeObjects.SetActive(false);
        inventory.SetActive(false);
        photoScene.gameObject.SetActive(false);

        mainLight.enabled = true;

        frontDeskButton.SetActive(true);

        // Reset to 1 on every change. Only the Store sets it to 0.
        edgeDetection.outlineThickness = 1;

        /*
         * Set each specific scene up to work the way it needs to
         */
        switch (newScene)
        {
            case Scene.FrontDesk:
                SoundController.Instance.enterFrontDesk.Play();
                frontDesk.gameObject.SetActive(true);
                frontDeskButton.SetActive(false);
                break;
            case Scene.Sketchbook:
                SoundController.Instance.enterSketchbook.Play();
                sketchbook.gameObject.SetActive(true);
                inventory.SetActive(false);
                SidebarPanel.Instance.UpdateScores(false);
                break;
            case Scene.CuttingRoom:
                SoundController.Instance.enterCuttingRoom.Play();
                cuttingRoomObjects.SetActive(true);
                // During the intro the cutting room opens without the inventory.
                if (!isInIntro)
                {
                    inventory.SetActive(true);
                }
                mainLight.enabled = false;
                break;
            case Scene.Mannequin:
                mainCamera.transform.position = mannequinCameraPos.position;
                mainCamera.orthographic = false;
                mannequinScene.gameObject.SetActive(true);
                inventory.SetActive(true);
                mainLight.enabled = true;
                mainLight.intensity = 1.8f;
                break;
            case Scene.Sewing:
                sewingSceneObjects.SetActive(true);
                SoundController.Instance.enterSewingScene.Play();
                mainCamera.orthographic = false;
                mainLight.enabled = false;
                break;
            case Scene.Store:
                SoundController.Instance.enterShop.Play();
                mainCamera.transform.position = shopCameraPos.position;
                mainCamera.orthographic = true;
                storeObjects.SetActive(true);
                inventory.SetActive(false);
                mainLight.enabled = false;
                edgeDetection.outlineThickness = 0;
                SidebarPanel.Instance.UpdateScores(false);
                break;
            case Scene.Photo:
                photoScene.gameObject.SetActive(true);
                mainLight.enabled = false;
                mainCamera.orthographic = false;
                mainCamera.transform.position = mannequinCameraPos.position;
                break;
            case Scene.Measuring:
                measuring.gameObject.SetActive(true);
                // Measuring and MannequinSizing share one scene object. The argument to Show
                // chooses the mode.
                ShowFrontDeskButton(false);
                measuring.Show(false);
                break;
            case Scene.MannequinSizing:
                measuring.gameObject.SetActive(true);
                ShowFrontDeskButton(false);
                measuring.Show(true);
                break;
            case Scene.Ending:
                endingScene.gameObject.SetActive(true);
                frontDeskButton.SetActive(false);
                mainCamera.orthographic = false;

                mainCamera.transform.position = endingSceneCameraPos.position;
                // The only case that overrides the identity rotation, with a 3 degree tilt on X.
                mainCamera.transform.rotation = Quaternion.Euler(3, 0, 0);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(newScene), newScene, null);
        }

        // In either case LastScene ends up as the scene being left. Going from Sketchbook to
        // Sewing makes LastScene Sketchbook. Calling SetScene(Sewing) again while in Sewing makes
        // it Sewing.
        if (LastScene != CurrentScene)
        {
            LastScene = CurrentScene;
        }
        CurrentScene = newScene;

        // Listeners see the new CurrentScene and LastScene.
        OnSceneChange?.Invoke(newScene);

        // Every successful change ends with the same black fade that Start uses.
        ScreenFade.Instance.BlackFade(0.05f, 0.15f);
    }

    public string GetQuestSummary(QuestDefinition quest)
    {
        // The key is built from the quest asset name: a quest named Q1 looks up "line:Q1_Summary".
        // An empty or missing result falls back to the message below.
        var summary = GetLocalizedLineText("line:" + quest.name + "_Summary");

        if (!string.IsNullOrEmpty(summary)) return summary;

        return "Could not find quest summary for " + quest.name;
    }

    public string GetLocalizedLineText(string lineId)
    {
        // All line lookups go to the "Dialogue" table.
        return LocalizedContent.Get("Dialogue", lineId, null);
    }

    /// <summary>
    /// Builds a dress only when there is a current quest whose saved dress has a bodice. The prefab
    /// is created first, then initialized from the saved dress, then its state is loaded.
    /// </summary>
    public void LoadCurrentQuestDress()
    {
        var state = PlayerProgress.Current.currentQuestState;

        if (state != null && state.dress != null && state.dress.bodiceDefinition != null)
        {
            activeDress = Instantiate(dressPrefab);
            activeDress.Initialize(state.dress, false);
            activeDress.LoadDressState();
        }
    }

    /// <summary>
    /// A null active dress returns at once, and the sketchbook and sidebar are then left untouched.
    /// </summary>
    public void ClearDress()
    {
        if (activeDress == null)
        {
            return;
        }

        // Panel pieces and accessories are destroyed one by one, then the dress object itself.
        foreach (var panelPiece in activeDress.PanelPieces)
        {
            panelPiece.gameObject.SmartDestroy();
        }

        foreach (var accessoryItem in activeDress.AccessoryItems)
        {
            accessoryItem.gameObject.SmartDestroy();
        }

        activeDress.gameObject.SmartDestroy();
        activeDress = null;

        // The sketchbook and sidebar patterns are cleared only after activeDress has been set to
        // null.
        Sketchbook.ClearActiveDress();
        SidebarInventory.Instance.ClearPatterns();
    }

    public Texture2D seamRipperCursor;

    public void SetCursorDefault()
    {
        // A null texture restores the default cursor. Both cursors use the top-left corner as the
        // hotspot.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void SetCursorSeamRipper()
    {
        Cursor.SetCursor(seamRipperCursor, Vector2.zero, CursorMode.Auto);
    }

    /// <summary>
    /// Also reached from the editor cheat key E.
    /// </summary>
    public void PlayEndingSequence()
    {
        endingScene.PlayEndSequence();
    }
}
