/// <summary>
/// Every translatable tutorial string. The English below is the single source of truth;
/// the translated text comes from the Tutorial table, keyed by each template's key.
/// </summary>
public static class TutorialStrings
{
    /// <summary>
    /// Being a const, this value is copied into each call site at compile time, so code in another
    /// assembly that reads it keeps the old table name until that assembly is rebuilt. Every
    /// template key in this class is looked up within this one table.
    /// </summary>
    public const string Table = "Tutorial";

    // Hints spliced onto templates whose English sheet comment calls for a format-preservation note.
    const string StyleHint = " Keep the <style=c1></style> tags around the highlighted words.";
    /// <summary>
    /// Both hints begin with a space so they can follow a comment that already ends in a full stop:
    /// "Sketchbook tutorial." + ColorHint gives "Sketchbook tutorial. Keep the
    /// &lt;color&gt;&lt;/color&gt; tags around the highlighted words." Every operand is a constant,
    /// so each joined comment is built at compile time. In the templates below, a hint is appended
    /// exactly when the English text contains the matching tag. The hint names the bare tag without
    /// the attribute value the text actually uses.
    /// </summary>
    const string ColorHint = " Keep the <color></color> tags around the highlighted words.";

    // ---- Measuring -----------------------------------------------------------
    public static readonly UiTemplate MeasuringIntro =
        new UiTemplate("Measuring/Intro", "Before you can design a dress, you need to <style=c1>measure</style> your client.", "Measuring tutorial, first message." + StyleHint);
    /// <summary>
    /// Keys take the form "Section/Name", with the section shared by every message of one tutorial.
    /// All 55 keys in this class are distinct, so each key picks out one row of the table.
    /// </summary>
    public static readonly UiTemplate MeasuringDragTape =
        new UiTemplate("Measuring/DragTape", "<style=c1>Drag the measuring tape</style> onto the client's body to take measurements.", "Measuring tutorial." + StyleHint);
    /// <summary>
    /// There are three separate &lt;style=c1&gt; spans here, one per measurement. StyleHint is
    /// appended only once, because it speaks of all the highlighted words together.
    /// </summary>
    public static readonly UiTemplate MeasuringBustWaistHips =
        new UiTemplate("Measuring/BustWaistHips", "Move the tape to measure the <style=c1>bust</style>, <style=c1>waist</style>, and <style=c1>hips</style>. Hold still for a moment to record each measurement.", "Measuring tutorial." + StyleHint);
    /// <summary>
    /// The comment asks translators to reuse the button's own translation, so the word in the
    /// message matches the label on screen in every language. MannequinSizingConfirm carries the
    /// same note for the same button.
    /// </summary>
    public static readonly UiTemplate MeasuringConfirm =
        new UiTemplate("Measuring/Confirm", "All measurements recorded! Click <style=c1>Confirm</style> to accept the commission.", "Measuring tutorial. 'Confirm' is a button label — match its UI translation." + StyleHint);

    // ---- Mannequin sizing ----------------------------------------------------
    public static readonly UiTemplate MannequinSizingIntro =
        new UiTemplate("MannequinSizing/Intro", "Now you need to <style=c1>adjust the mannequin</style> to match your client's measurements.", "Mannequin sizing tutorial, first message." + StyleHint);
    public static readonly UiTemplate MannequinSizingDragTape =
        new UiTemplate("MannequinSizing/DragTape", "<style=c1>Drag the measuring tape</style> onto the mannequin.", "Mannequin sizing tutorial." + StyleHint);
    public static readonly UiTemplate MannequinSizingTurnGears =
        new UiTemplate("MannequinSizing/TurnGears", "<style=c1>Turn the gears</style> to adjust the mannequin's proportions. Match the ghost outlines for the best fit.", "Mannequin sizing tutorial." + StyleHint);
    public static readonly UiTemplate MannequinSizingConfirm =
        new UiTemplate("MannequinSizing/Confirm", "Great fit! Click <style=c1>Confirm</style> when you're satisfied with the mannequin sizing.", "Mannequin sizing tutorial. 'Confirm' is a button label — match its UI translation." + StyleHint);

    // ---- Sketchbook tutorial -------------------------------------------------
    public static readonly UiTemplate SketchIntro =
        new UiTemplate("Sketch/Intro", "Every dress starts with a design in your sketchbook.", "Sketchbook tutorial, first message.");
    /// <summary>
    /// The colour here is a fixed value written inside the opening tag, unlike the &lt;style=c1&gt;
    /// spans, so ColorHint is appended instead of StyleHint. The hint only asks that the tags stay
    /// around the highlighted words; it says nothing about their value.
    /// </summary>
    public static readonly UiTemplate SketchScoring =
        new UiTemplate("Sketch/Scoring", "Your <color=#0e85d9>style</color>, choice of <color=#0e85d9>fabric</color>, and overall <color=#0e85d9>execution</color> determine how happy your client will be.", "Sketchbook tutorial." + ColorHint);
    public static readonly UiTemplate SketchCycleArrows =
        new UiTemplate("Sketch/CycleArrows", "Change your design by <style=c1>clicking the arrows</style> next to each component.", "Sketchbook tutorial." + StyleHint);
    /// <summary>
    /// The English has no tags, so the comment gets no hint. The same holds for every untagged
    /// template in this class.
    /// </summary>
    public static readonly UiTemplate SketchSamples =
        new UiTemplate("Sketch/Samples", "You can also save fabric and haberdashery samples in the sketchbook.", "Sketchbook tutorial.");
    public static readonly UiTemplate SketchDragFabric =
        new UiTemplate("Sketch/DragFabric", "<style=c1>Drag fabric</style> onto the page to test how your design and fabric fit the client's needs.", "Sketchbook tutorial." + StyleHint);
    /// <summary>
    /// The comment explains a term shown elsewhere in the game rather than a tag. It carries no
    /// hint because the English contains no markup.
    /// </summary>
    public static readonly UiTemplate SketchTagsEstimate =
        new UiTemplate("Sketch/TagsEstimate", "These tags are just an estimate! The real fabric used affects the final result.", "Sketchbook tutorial. 'Tags' = the style tags (Elegant, Workwear, ...) shown on the sketch page.");
    public static readonly UiTemplate SketchPencil =
        new UiTemplate("Sketch/Pencil", "Use the <style=c1>pencil</style> to try colour combos.", "Sketchbook tutorial." + StyleHint);
    /// <summary>
    /// Only this template uses both kinds of tag. StyleHint is appended before ColorHint, so the
    /// comment reads "Sketchbook tutorial. 'Professional' is a style tag name …" followed by the
    /// style sentence and then the colour sentence.
    /// </summary>
    public static readonly UiTemplate SketchFindWorkwear =
        new UiTemplate("Sketch/FindWorkwear", "Now find a <style=c1>design</style> and <style=c1>fabric</style> that is appropriate for a <color=#0e85d9>Professional</color> garment.", "Sketchbook tutorial. 'Professional' is a style tag name — match its translation on the Content sheet." + StyleHint + ColorHint);
    /// <summary>
    /// Here the button name is itself the coloured span. The button-label note and ColorHint
    /// therefore both apply to the same words: the translation should match the UI label and stay
    /// inside the tags.
    /// </summary>
    public static readonly UiTemplate SketchDraftPattern =
        new UiTemplate("Sketch/DraftPattern", "When you are happy with your design, click <color=#0e85d9>Draft Pattern</color>.", "Sketchbook tutorial. 'Draft Pattern' is a button label — match its UI translation." + ColorHint);

    // ---- Store ---------------------------------------------------------------
    public static readonly UiTemplate StoreIntro =
        new UiTemplate("Store/Intro", "Here you can buy more fabric to use for making dresses.", "Store tutorial, first message.");
    /// <summary>
    /// The lower-case "professional" refers to the same style tag that SketchFindWorkwear writes as
    /// "Professional". Both comments point translators at the Content sheet, so the tag reads the
    /// same in each message.
    /// </summary>
    public static readonly UiTemplate StoreBuyProfessional =
        new UiTemplate("Store/BuyProfessional", "You should try <style=c1>buy fabrics</style> appropriate to your client's desires - try and find ones that are tagged as <style=c1>professional</style>.", "Store tutorial. 'professional' refers to a style tag — match its translation on the Content sheet." + StyleHint);
    public static readonly UiTemplate StoreFilter =
        new UiTemplate("Store/Filter", "You can <style=c1>filter</style> the available options by clicking the filter button.", "Store tutorial." + StyleHint);
    public static readonly UiTemplate StoreFiveMeters =
        new UiTemplate("Store/FiveMeters", "Get at least <style=c1>5 meters</style> of fabric... just to be safe. You can always use it later!", "Store tutorial." + StyleHint);
    public static readonly UiTemplate StoreReturnToDesk =
        new UiTemplate("Store/ReturnToDesk", "Nice choices! You may continue shopping and <style=c1>return to the front desk</style> when ready.", "Store tutorial, last message." + StyleHint);

    // ---- Cutting room --------------------------------------------------------
    public static readonly UiTemplate CuttingSelectFabric =
        new UiTemplate("Cutting/SelectFabric", "Select the fabric you'd like to use by clicking on it in the sidebar.", "Cutting tutorial, first message.");
    public static readonly UiTemplate CuttingPatternsTab =
        new UiTemplate("Cutting/PatternsTab", "To begin cutting, switch to <color=#0e85d9>patterns</color> on the sidebar.", "Cutting tutorial. 'patterns' = the sidebar tab holding pattern pieces." + ColorHint);
    public static readonly UiTemplate CuttingDragPatterns =
        new UiTemplate("Cutting/DragPatterns", "<color=#0e85d9>Drag</color> your pattern pieces onto the fabric to begin cutting.", "Cutting tutorial." + ColorHint);
    public static readonly UiTemplate CuttingGrainLine =
        new UiTemplate("Cutting/GrainLine", "Aligning the <style=c1>grain</style> line <style=c1>horizontally</style> will result in a higher <style=c1>quality</style> garment.", "Cutting tutorial, shown alongside a grain line infographic." + StyleHint);
    /// <summary>
    /// The comment carries only the section name and StyleHint. Any wording the translator needs
    /// about the grain line comes from CuttingGrainLine, which is shown earlier in the same
    /// tutorial.
    /// </summary>
    public static readonly UiTemplate CuttingRotationKnob =
        new UiTemplate("Cutting/RotationKnob", "Use the <style=c1>rotation knob</style> to rotate the pattern piece so it aligns with the horizontal grain line", "Cutting tutorial." + StyleHint);
    public static readonly UiTemplate CuttingScissors =
        new UiTemplate("Cutting/Scissors", "Now select the <color=#0e85d9>scissors</color> and click on the pattern piece to cut it out.", "Cutting tutorial." + ColorHint);
    public static readonly UiTemplate CuttingRecutHint =
        new UiTemplate("Cutting/RecutHint", "You can always recut or dispose if you are unhappy - you will get back the piece of fabric you used!", "Cutting tutorial.");
    public static readonly UiTemplate CuttingReturnPiece =
        new UiTemplate("Cutting/ReturnPiece", "Now <color=#0e85d9>right click</color> or <color=#0e85d9>drag</color> the piece back into your inventory.", "Cutting tutorial." + ColorHint);
    public static readonly UiTemplate CuttingCutRest =
        new UiTemplate("Cutting/CutRest", "Great! Now place, align and cut out the rest of the pieces of the fabric.", "Cutting tutorial.");
    public static readonly UiTemplate CuttingDiscardUsed =
        new UiTemplate("Cutting/DiscardUsed", "You can discard used parts of your fabric to make space for more pieces by pressing the <color=#0e85d9>discard fabric button</color> or holding the <color=#0e85d9>scissors</color> at the top or bottom edge of the roll, then clicking.", "Cutting tutorial." + ColorHint);
    /// <summary>
    /// According to its comment, this message is shown only if the player runs out of fabric. The
    /// template holds text only; nothing in this class grants the extra fabric.
    /// </summary>
    public static readonly UiTemplate CuttingOutOfFabric =
        new UiTemplate("Cutting/OutOfFabric", "Oops! It seems like you've run out of fabric. It's important to remain efficient with usage! For now, have some extra, on the house!", "Cutting tutorial, shown if the player runs out of fabric; the game then grants extra fabric for free.");
    public static readonly UiTemplate CuttingBackToDesk =
        new UiTemplate("Cutting/BackToDesk", "Now you may drag the pieces back into your inventory and return to the <color=#0e85d9>front desk</color>.", "Cutting tutorial, last message." + ColorHint);

    // ---- Mannequin room ------------------------------------------------------
    public static readonly UiTemplate MannequinIntro =
        new UiTemplate("Mannequin/Intro", "You may now <style=c1>assemble</style> and assess your dress on the mannequin.", "Mannequin tutorial, first message." + StyleHint);
    public static readonly UiTemplate MannequinDragPieces =
        new UiTemplate("Mannequin/DragPieces", "<style=c1>Drag the cut out fabric pieces</style> from your inventory onto the appropriate spot on the mannequin.", "Mannequin tutorial." + StyleHint);
    public static readonly UiTemplate MannequinSewButton =
        new UiTemplate("Mannequin/SewButton", "If you are happy with the layout of the pieces, you can sew them together by clicking the <color=#0e85d9>sew</color> button.", "Mannequin tutorial. 'sew' is a button label — match its UI translation." + ColorHint);
    public static readonly UiTemplate MannequinCompleteRest =
        new UiTemplate("Mannequin/CompleteRest", "Great! Now complete the rest of the pieces.", "Mannequin tutorial.");
    /// <summary>
    /// The name RecutHint also appears under Cutting. The section prefix in the key keeps
    /// "Cutting/RecutHint" and "Mannequin/RecutHint" apart, so both can live in the same table.
    /// </summary>
    public static readonly UiTemplate MannequinRecutHint =
        new UiTemplate("Mannequin/RecutHint", "Remember, you can always remove a panel, return to the cutting room and cut it again!", "Mannequin tutorial.");
    public static readonly UiTemplate MannequinFirstDressDone =
        new UiTemplate("Mannequin/FirstDressDone", "Congratulations! You've completed your first dress!", "Mannequin tutorial, last message.");

    // ---- Sewing --------------------------------------------------------------
    public static readonly UiTemplate SewingIntro =
        new UiTemplate("Sewing/Intro", "Now we'll sew this piece to its neighbour.", "Sewing tutorial, first message.");
    public static readonly UiTemplate SewingDragRotate =
        new UiTemplate("Sewing/DragRotate", "<style=c1>Drag the mouse</style> left and right to rotate the piece.", "Sewing tutorial." + StyleHint);
    /// <summary>
    /// The comment spells out that "space" means the space bar. Without that note, a translator
    /// could render it as an empty gap instead of the key's local name.
    /// </summary>
    public static readonly UiTemplate SewingPressSpace =
        new UiTemplate("Sewing/PressSpace", "Press <style=c1>space</style> to sew.", "Sewing tutorial. 'space' = the keyboard space bar." + StyleHint);

    // ---- Accessories & extras ------------------------------------------------
    public static readonly UiTemplate AccessoryStoreUnlocked =
        new UiTemplate("AccessoryStore/Unlocked", "We've unlocked some <style=c1>Accessories</style>, let's buy some!", "Shown in the store when accessories unlock, pointing at the accessories tab." + StyleHint);
    public static readonly UiTemplate AccessoryPlaceIntro =
        new UiTemplate("AccessoryPlace/Intro", "Let's add some <style=c1>accessories</style> to this dress.", "Accessory placement tutorial, first message." + StyleHint);
    public static readonly UiTemplate AccessoryPlaceSelectTab =
        new UiTemplate("AccessoryPlace/SelectTab", "Open the <style=c1>Accessories</style> tab.", "Accessory placement tutorial, points at the sidebar accessories tab." + StyleHint);
    public static readonly UiTemplate AccessoryPlaceClickToPlace =
        new UiTemplate("AccessoryPlace/ClickToPlace", "Click to select an accessory piece, and click on where you want to position it on the dress.", "Accessory placement tutorial.");
    public static readonly UiTemplate AccessoryPlaceRearrange =
        new UiTemplate("AccessoryPlace/Rearrange", "You can drag the items to rearrange, or drag them back to the inventory to remove.", "Accessory placement tutorial.");
    public static readonly UiTemplate PhotoIntro =
        new UiTemplate("Photo/Intro", "Before returning the dress to our customer, let's take a photo for our records.", "Photo tutorial, first message.");
    public static readonly UiTemplate PhotoCameraControls =
        new UiTemplate("Photo/CameraControls", "Adjust camera angle with the <style=c1>Camera Controls</style>", "Photo tutorial. 'Camera Controls' is a UI label — match its UI translation." + StyleHint);
    public static readonly UiTemplate PhotoEnvironment =
        new UiTemplate("Photo/Environment", "You can also adjust the environment with the environmental controls.", "Photo tutorial.");
    public static readonly UiTemplate PhotoTakePhoto =
        new UiTemplate("Photo/TakePhoto", "When you are happy with your shot, click <style=c1>Take Photo</style>.", "Photo tutorial. 'Take Photo' is a button label — match its UI translation." + StyleHint);
    /// <summary>
    /// This template, AccessoryStoreUnlocked and GiftingUnlocked are unlock messages rather than
    /// steps of a tutorial sequence. Each comment says which screen the message appears on, since a
    /// translator cannot tell from the text alone.
    /// </summary>
    public static readonly UiTemplate NonComUnlocked =
        new UiTemplate("NonCom/Unlocked", "You can now also make off the rack dresses which you can sell for extra income and prestige!", "Shown in the sketchbook when non-commissioned (off-the-rack) dresses unlock.");
    public static readonly UiTemplate NonComOpenTab =
        new UiTemplate("NonCom/OpenTab", "Click the <style=c1>non commissioned dress</style> tab to start.", "Points at the sketchbook's non-commissioned dress tab." + StyleHint);
    /// <summary>
    /// All is filled by a field initializer, and static initializers run in textual order. All must
    /// therefore stay below every template it lists; moved above them, it would capture default
    /// UiTemplate values whose fields are all null. A new template also has to be added to All by
    /// hand. All currently lists each of the 55 fields once, in declaration order.
    /// </summary>
    public static readonly UiTemplate GiftingUnlocked =
        new UiTemplate("Gifting/Unlocked", "You may now also gift dresses to the clients you've met. Each client has their own preferences and measurements, you can see these in the Sketchbook.", "Shown on the photo screen when gifting dresses unlocks.");

    /// <summary>Every template, so the whole set can be walked.</summary>
    public static readonly UiTemplate[] All = {
        MeasuringIntro, MeasuringDragTape, MeasuringBustWaistHips, MeasuringConfirm,
        MannequinSizingIntro, MannequinSizingDragTape, MannequinSizingTurnGears, MannequinSizingConfirm,
        SketchIntro, SketchScoring, SketchCycleArrows, SketchSamples, SketchDragFabric,
        SketchTagsEstimate, SketchPencil, SketchFindWorkwear, SketchDraftPattern,
        StoreIntro, StoreBuyProfessional, StoreFilter, StoreFiveMeters, StoreReturnToDesk,
        CuttingSelectFabric, CuttingPatternsTab, CuttingDragPatterns, CuttingGrainLine,
        CuttingRotationKnob, CuttingScissors, CuttingRecutHint, CuttingReturnPiece,
        CuttingCutRest, CuttingDiscardUsed, CuttingOutOfFabric, CuttingBackToDesk,
        MannequinIntro, MannequinDragPieces, MannequinSewButton, MannequinCompleteRest,
        MannequinRecutHint, MannequinFirstDressDone,
        SewingIntro, SewingDragRotate, SewingPressSpace,
        AccessoryStoreUnlocked, AccessoryPlaceIntro, AccessoryPlaceSelectTab, AccessoryPlaceClickToPlace, AccessoryPlaceRearrange,
        PhotoIntro, PhotoCameraControls, PhotoEnvironment, PhotoTakePhoto,
        NonComUnlocked, NonComOpenTab, GiftingUnlocked,
    };
}

/// <summary>
/// One fixed UI string: the English text lives in TutorialStrings and the translated text comes from
/// the Tutorial table, keyed by `key`.
/// </summary>
public readonly struct UiTemplate
{
    /// <summary>
    /// This is the row key in the Tutorial table. In a default(UiTemplate) this field, like the
    /// other two, is null.
    /// </summary>
    public readonly string key;
    /// <summary>
    /// The text may hold &lt;style=c1&gt; and &lt;color=…&gt; rich-text tags, which are kept in the
    /// string exactly as written.
    /// </summary>
    public readonly string english;
    /// <summary>
    /// This is the translator note: context first, followed by any tag-keeping hint that was
    /// appended when the template was declared.
    /// </summary>
    public readonly string comment;

    /// <summary>
    /// No argument is checked, so null or empty strings are stored as given. Every template above
    /// passes its arguments in key, English, comment order; swapping two of them would still
    /// compile.
    /// </summary>
    public UiTemplate(string key, string english, string comment)
    {
        // The fields are readonly on a readonly struct, so they can only be set here. The copies
        // held in All therefore always equal the named fields they came from.
        this.key = key;
        this.english = english;
        this.comment = comment;
    }
}
