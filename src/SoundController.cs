/*
 * Holds the inspector-assigned sound banks and tuning numbers that other gameplay code plays
 * through `SingletonBehaviour<SoundController>.Instance`; for example, SketchbookSprite.FillPoint
 * plays scribbleSound. The class itself plays nothing. Its only behaviour is applying the player's
 * saved audio options to the mixer when it starts. Fields are grouped by inspector headers for
 * each area of the game, and adding a sound means adding a field here and assigning it in the
 * scene.
 */
using Framework;
using SoundManager;
using UnityEngine;

/// <summary>
/// Deriving from `SingletonBehaviour&lt;SoundController&gt;` provides the static Instance that
/// other classes use to reach these public fields.
/// </summary>
public class SoundController : SingletonBehaviour<SoundController>
{
    /// <summary>
    /// The Header attributes only group fields in the Inspector and have no effect at runtime.
    /// </summary>
    [Header("UI")]
    public EffectSoundBank buttonHover;
    public EffectSoundBank buttonClick;
    public EffectSoundBank inventoryTabSwitch;
    public EffectSoundBank scoreDisplayIncrement;
    /// <summary>
    /// This value is not read anywhere in this class. Whatever range it stands for is decided
    /// entirely by the code that reads it.
    /// </summary>
    public FloatRange scoreIncrementPitchRange;
    public EffectSoundBank buttonAppearWoosh;
    public EffectSoundBank hoverDisplayPopup;
    public FloatRange prestigeLoopPitchRange;
    public EffectSoundBank prestigePing;
    public EffectSoundBank pauseOpenSound;
    public EffectSoundBank pauseCloseSound;


    [Header("Front Desk")]
    public EffectSoundBank enterFrontDesk;
    public EffectSoundBank bellSound;
    public EffectSoundBank pigeonFlyingAway;

    [Header("Dialogue")]
    public EffectSoundBank typeWriterSound;
    public EffectSoundBank doorSound;
    public EffectSoundBank dialogueBellSound;

    [Header("Measuring")]
    public EffectSoundBank tapeMeasureUnfurl;
    public EffectSoundBank tapeMeasureclick;
    /// <summary>
    /// Both thresholds are plain floats with no unit stated here, and this class never reads them.
    /// </summary>
    public float tapeMeasureUnfurlThreshhold;
    public float tapeMeasureclickThreshhold;

    [Header("Sketchbook")]
    public EffectSoundBank enterSketchbook;
    public EffectSoundBank pageTurnSound;
    public EffectSoundBank scribbleSound;
    public EffectSoundBank colorPickerClick;
    public EffectSoundBank colorPickerHover;
    public EffectSoundBank colorPickerOpen;
    public EffectSoundBank dropPencil;
    public EffectSoundBank eraserSound;

    [Header("Cutting Room")]
    public EffectSoundBank enterCuttingRoom;
    public EffectSoundBank scissorsSound;
    public EffectSoundBank pickupScissors;
    public EffectSoundBank dropScissors;
    public EffectSoundBank discardStartSound;
    public EffectSoundBank discardEndSound;
    public EffectSoundBank fabricRolloutCuttingroom;
    public EffectSoundBank fabricRolloutExtraCuttingroom;
    public EffectSoundBank startRotate;
    public EffectSoundBank stopRotate;
    public EffectSoundBank recyclePanel;

    [Header("Grabs & Drops")]
    public EffectSoundBank fabricGrab;
    public EffectSoundBank paperGrab;
    public EffectSoundBank fabricDrop;
    public EffectSoundBank paperDrop;
    public EffectSoundBank placeFabricOnMannequin;
    public EffectSoundBank dropFabricInventory;

    [Header("Mannequin Scene")]
    public EffectSoundBank pinInsert;
    public EffectSoundBank mannequinSpin;
    /// <summary>
    /// This field is not used in this class. How often the spin sound repeats is up to the code
    /// that reads this value.
    /// </summary>
    public float mannequinSpinSoundFrequency;
    public EffectSoundBank selectSeamripper;
    public EffectSoundBank useSeamripper;
    public EffectSoundBank removeFabricFromMannequin;
    public EffectSoundBank confettiSound;
    public EffectSoundBank hardAccessoryPlace;
    public EffectSoundBank hardAccessoryRemove;
    public EffectSoundBank softAccessoryPlace;
    public EffectSoundBank softAccessoryRemove;
    public EffectSoundBank pathItemPlace;
    public EffectSoundBank pathItemRemove;

    [Header("Sewing")]
    public EffectSoundBank enterSewingScene;
    public EffectSoundBank stitchClickSound;
    public EffectSoundBank stickClickWarningSound;
    public EffectSoundBank sewSectionComplete;
    public EffectSoundBank sewSectionFailed;
    public EffectSoundBank adjustSewingSpeed;

    [Header("Gossip Report and Letter")]
    public EffectSoundBank newspaperSound;
    public EffectSoundBank newspaperPageTurnSound;
    public EffectSoundBank gainXpBlipSound;
    public EffectSoundBank successSound;
    public EffectSoundBank unlockedItemMoveSound;
    public EffectSoundBank unlockFanfareSound;
    public EffectSoundBank letterOpen;
    public EffectSoundBank letterWhoosh;
    public EffectSoundBank letterPage;

    [Header("Shop")]
    public EffectSoundBank enterShop;
    public EffectSoundBank buySound;
    public EffectSoundBank failBuySound;
    public EffectSoundBank shopFlipSound;
    public EffectSoundBank boltHighlight;
    public EffectSoundBank boltSelect;
    public EffectSoundBank boltUnfurl;
    public EffectSoundBank boltDeselect;
    public EffectSoundBank boltStop;
    public EffectSoundBank accessorySelectSoft;
    public EffectSoundBank accessorySelectHard;
    public EffectSoundBank trimSelect;
    public EffectSoundBank trimUnfurl;
    public EffectSoundBank trimDeselect;
    public EffectSoundBank infoSlider;

    [Header("meow")]
    public EffectSoundBank catSound;
    public EffectSoundBank catAngrySound;
    public EffectSoundBank catHissSound;

    [Header("Sell fanfare")]
    public EffectSoundBank sellLineReveal;
    public EffectSoundBank sellPriceLoop;
    public EffectSoundBank sellPriceEnd;
    public EffectSoundBank sellConfirmClicked;

    [Header("Relationship Progress")]
    public EffectSoundBank relationshipIncrement;
    public EffectSoundBank relationshipIncrementSmall;
    public EffectSoundBank relationshipStarFill;
    public EffectSoundBank relationshipBigStarWoosh;
    public EffectSoundBank relationshipAddToSketchbook;

    /// <summary>
    /// The mixer passed to PlayerOptions at Start, so the saved volume settings reach its groups.
    /// </summary>
    public UnityEngine.Audio.AudioMixer audioMixer;

    private void Start()
    {
        // This runs once per instance, so every scene containing this controller reapplies the
        // stored options when it starts.
        PlayerOptions.Current.ApplyAudioSettings(audioMixer);
    }
}
