/// <summary>
/// Centralized catalog of player-facing UI format templates, grouped by usage context.
/// Each UiTemplate is a format string plus a mouseover description of what it does and what its
/// placeholders mean; together they double as an in-game glossary for modders, so keep every
/// descriptor accurate. Templates belong to the "UI" table.
///
/// Guidelines for templates here (all are user-facing):
/// - Styling tags that belong around a word (italic, color, size, ...) stay inside the template.
/// - {0} placeholders may be used more than once and in any order.
/// - For (number, noun) requirement phrases, default to the "at most" / "at least" form, so the
///   requirement direction (upper vs lower bound) is explicit. Example:
///     AccessoryCount = new UiTemplate("Requirement/AccessoryCount", "{0}: at least {1}"
///         , " - {0} = accessory type name (singular), {1} = minimum count."),
/// - Lists use the {0:list:{}|, } form: '{}' is each name and the text after the last '|' is the
///   separator, so the format string controls the separator and should include spaces
///   where names should be separated.
///</summary>
public static class UiTemplates
{
    /// <summary>
    /// As a const, this value is copied into each calling assembly at compile time, so changing it
    /// needs callers in other assemblies rebuilt too.
    /// </summary>
    public const string Table = "UI";

    /// <summary>
    /// Appended to the descriptions of FabricTypesOnly, ColorsOnly, ColorsNone and ZonesList; the
    /// leading space keeps it from running into the sentence before it, and as a const the pieces
    /// are joined at compile time.
    /// </summary>
    const string ListHint = " The {0:list:{}|, } block joins the names: '{}' is each name, " +
    "the text after the last '|' is the separator between names. " +
    "Keep braces and '|' intact.";

    /// <summary>
    /// Shared description for every Hover entry below, so those entries carry no per-button
    /// wording; the comments above each pair give the expected verb-phrase shape instead.
    /// </summary>
    const string HoverHint = "Mouseover tooltip on a button that manipulates a placed accessory or" +
        " trim.";

    // Quest score bar requirements
    public static readonly UiTemplate Quality = new UiTemplate("Requirement/Quality"
        , "Quality: {0}", "Quest requirement line. {0} = required quality score.");
    /// <summary>
    /// Upper-bound form that spells out 'at most'; Quality above states its target with no
    /// direction word.
    /// </summary>
    public static readonly UiTemplate QualityMax = new UiTemplate("Requirement/QualityMax"
        , "Quality: at most {0}", "Quest requirement line. {0} = maximum allowed quality score.");
    public static readonly UiTemplate QualityLabel = new UiTemplate("Requirement/QualityLabel"
        , "Quality", "Short label on the quest score bar.");
    /// <summary>
    /// With ('Glamorous', 80) this renders 'Glamorous: 80'.
    /// </summary>
    public static readonly UiTemplate TagScore = new UiTemplate("Requirement/TagScore"
        , "{0}: {1}", "Quest requirement line. {0} = style tag name (e.g. Elegant, Glamorous, etc - see glossary), {1} = required score.");
    public static readonly UiTemplate TagScoreMax = new UiTemplate("Requirement/TagScoreMax"
        , "{0}: at most {1}", "Quest requirement line. {0} = style tag name, {1} = maximum allowed score.");
    /// <summary>
    /// Number-free partner of TagScoreMax for the score bar, where only the tag name and the
    /// '(Max)' marker appear.
    /// </summary>
    public static readonly UiTemplate TagScoreMaxLabel = new UiTemplate("Requirement/TagScoreMaxLabel"
        , "{0} (Max)", "Short label on the quest score bar for an 'at most' tag requirement."
        + " {0} = style tag name, e.g. 'Elegant (Max)'. '(Max)' means the tag score must stay at or below the target.");
    /// <summary>
    /// Follows the lower-bound (noun, number) shape from the guidelines: ('Bow', 3) gives 'Bow: at
    /// least 3'.
    /// </summary>
    public static readonly UiTemplate AccessoryCount = new UiTemplate("Requirement/AccessoryCount"
        , "{0}: at least {1}", "Quest requirement line. {0} = accessory type name (singular), {1} = minimum count.");
    /// <summary>
    /// Placeholders appear out of order while the arguments stay (name, length), so ('Lace', 30)
    /// renders 'Use 30cm of Lace'; the text may be reworded freely as long as each index keeps its
    /// meaning.
    /// </summary>
    public static readonly UiTemplate TrimLength = new UiTemplate("Requirement/TrimLength"
        , "Use {1}cm of {0}", "Quest requirement line. {0} = accessory type name (e.g. Lace), {1} = minimum trim length in centimeters.");
    /// <summary>
    /// Each allowed name fills '{}' and ', ' goes between names, so a single name prints with no
    /// separator, as in 'Use only: Silk'.
    /// </summary>
    public static readonly UiTemplate FabricTypesOnly = new UiTemplate("Requirement/FabricTypesOnly"
        , "Use only: {0:list:{}|, }", "Quest requirement line. {0} = allowed fabric type names, e.g. 'Use only: Silk, Cotton'." + ListHint);
    /// <summary>
    /// The '%' sits outside the braces, so it is literal text and {1} is printed unscaled: 40 gives
    /// 'Silk: at least 40%', while 0.4 would give '0.4%'.
    /// </summary>
    public static readonly UiTemplate FabricComposition = new UiTemplate("Requirement/FabricComposition"
        , "{0}: at least {1}%" , "Quest requirement line. {0} = fabric type name, {1} = minimum percentage of the dress made from it.");
    /// <summary>
    /// Same literal '%' as FabricComposition: {1} is printed as given, so 25 shows as '25%'.
    /// </summary>
    public static readonly UiTemplate ColorComposition = new UiTemplate("Requirement/ColorComposition"
        , "{0}: at least {1}%" , "Quest requirement line. {0} = colour name, {1} = minimum percentage of the dress in that colour.");
    /// <summary>
    /// Same list syntax and separator as FabricTypesOnly, applied to colour names.
    /// </summary>
    public static readonly UiTemplate ColorsOnly = new UiTemplate("Requirement/ColorsOnly"
        , "Use only: {0:list:{}|, }", "Quest requirement line. {0} = allowed colour names, e.g. 'Use only: Red, Blue'." + ListHint);
    /// <summary>
    /// Shares the list form of ColorsOnly but phrases a ban, so the same list of names reads as
    /// forbidden rather than required.
    /// </summary>
    public static readonly UiTemplate ColorsNone = new UiTemplate("Requirement/ColorsNone"
        , "Avoid: {0:list:{}|, }", "Quest requirement line. {0} = banned colour names, e.g. 'Avoid: Red, Orange'." + ListHint);
    public static readonly UiTemplate Garment = new UiTemplate("Requirement/Garment"
        , "Use {0}" , "Quest requirement line. {0} = garment pattern name, e.g. 'Use Corset Bodice'.");
    /// <summary>
    /// Each variety requirement comes as a pair: this full line with its minimum, and a number-free
    /// label in the next entry for the score bar.
    /// </summary>
    public static readonly UiTemplate AccessoryVariety = new UiTemplate("Requirement/AccessoryVariety"
        , "Different accessories: at least {0}" , "Quest requirement line. {0} = minimum number of distinct accessories.");
    public static readonly UiTemplate AccessoryVarietyLabel = new UiTemplate("Requirement/AccessoryVarietyLabel"
        , "Different accessories", "Short label on the quest score bar.");
    /// <summary>
    /// Same line-plus-label pairing as AccessoryVariety, counting colours.
    /// </summary>
    public static readonly UiTemplate ColorVariety = new UiTemplate("Requirement/ColorVariety"
        , "Different colours: at least {0}" , "Quest requirement line. {0} = minimum number of distinct colours.");
    public static readonly UiTemplate ColorVarietyLabel = new UiTemplate("Requirement/ColorVarietyLabel"
        , "Different colours", "Short label on the quest score bar.");
    /// <summary>
    /// Same line-plus-label pairing as AccessoryVariety, counting fabrics.
    /// </summary>
    public static readonly UiTemplate FabricVariety = new UiTemplate("Requirement/FabricVariety"
        , "Different fabrics: at least {0}" , "Quest requirement line. {0} = minimum number of distinct fabrics.");
    public static readonly UiTemplate FabricVarietyLabel = new UiTemplate("Requirement/FabricVarietyLabel"
        , "Different fabrics", "Short label on the quest score bar.");
    /// <summary>
    /// &lt;sprite=0&gt; is a rich-text sprite tag, not a placeholder, so it has to survive
    /// translation unchanged; BuyButton and NotEnoughGold use the same sprite index for the
    /// currency icon.
    /// </summary>
    public static readonly UiTemplate Budget = new UiTemplate("Requirement/Budget"
        , "Budget: <sprite=0>{0}", "Quest requirement line. <sprite=0> renders the coin icon; {0} = budget amount.");

    // Sketchbook
    public static readonly UiTemplate OldDressClient = new UiTemplate("Sketchbook/OldDressClient"
        , "From: {0}", "Completed-commission page. {0} = client (quest-giver) name.");
    /// <summary>
    /// F2 is fixed-point with two decimals, so 1.5 becomes 'Approx. 1.50m fabric required'; the
    /// bold tags wrap both the number and the unit.
    /// </summary>
    public static readonly UiTemplate FabricRequired = new UiTemplate("Sketchbook/FabricRequired"
        , "Approx. <b>{0:F2}m</b> fabric required" , "Estimate under the dress sketch. {0} = metres of fabric; keep the <b></b> tags.");
    public static readonly UiTemplate DraftPattern = new UiTemplate("Sketchbook/DraftPattern"
        , "Draft Pattern", "Button: turn the sketch into a pattern.");
    public static readonly UiTemplate RestartDress = new UiTemplate("Sketchbook/RestartDress"
        , "Restart Dress", "Button: discard the current dress and start over.");
    /// <summary>
    /// Reverse of DraftPattern.
    /// </summary>
    public static readonly UiTemplate Undraft = new UiTemplate("Sketchbook/Undraft"
        , "Undraft", "Button: go back from pattern to sketch.");
    /// <summary>
    /// The key has no group prefix, unlike the Sketchbook keys around it; ('Glamorous', 45) gives
    /// 'Glamorous 45'.
    /// </summary>
    public static readonly UiTemplate TagWeight = new UiTemplate("TagWeight"
        , "{0} {1}" , "Style tag with its strength, e.g. 'Elegant 120'. {0} = tag name, {1} = strength.");

    // Photo scene
    public static readonly UiTemplate ViewfinderOn = new UiTemplate("Photo/ViewfinderOn"
        , "Viewfinder: On", "Toggle button state in the photo scene.");
    /// <summary>
    /// On and Off are two whole strings rather than one template with a state placeholder, so each
    /// state can be worded separately.
    /// </summary>
    public static readonly UiTemplate ViewfinderOff = new UiTemplate("Photo/ViewfinderOff"
        , "Viewfinder: Off", "Toggle button state in the photo scene.");
    /// <summary>
    /// (3, 7) renders 'Environment (3/7)'; the template only prints the two numbers it is given, so
    /// whether counting starts at 1 is decided by the caller.
    /// </summary>
    public static readonly UiTemplate EnvironmentHeading = new UiTemplate("Photo/EnvironmentHeading"
        , "Environment ({0}/{1})", "Photo scene selector heading. {0} = current option number, {1} = total options.");
    /// <summary>
    /// Same counter layout as EnvironmentHeading.
    /// </summary>
    public static readonly UiTemplate LightColourHeading = new UiTemplate("Photo/LightColourHeading"
        , "Light Colour ({0}/{1})", "Photo scene selector heading. {0} = current option number, {1} = total options.");
    public static readonly UiTemplate SellDress = new UiTemplate("Photo/SellDress"
        , "Sell dress", "Button that opens the sale summary.");
    public static readonly UiTemplate SaleMaterials = new UiTemplate("Photo/SaleMaterials"
        , "Materials", "Sale summary line item: total fabric and accessory cost.");
    public static readonly UiTemplate SaleLabour = new UiTemplate("Photo/SaleLabour"
        , "Labour", "Sale summary line item: labour cost (seams and accessory placement).");
    /// <summary>
    /// '(%)' is fixed label text and the template takes no placeholder, so the percentage itself is
    /// not part of this string.
    /// </summary>
    public static readonly UiTemplate SaleQualityBonus = new UiTemplate("Photo/SaleQualityBonus"
        , "Quality Bonus (%)", "Sale summary line item: quality percentage multiplier applied to the subtotal.");
    /// <summary>
    /// Same fixed '(%)' label as SaleQualityBonus, with no placeholder.
    /// </summary>
    public static readonly UiTemplate SalePrestigeBonus = new UiTemplate("Photo/SalePrestigeBonus"
        , "Prestige Bonus (%)", "Sale summary line item: prestige percentage multiplier applied to the subtotal.");
    public static readonly UiTemplate SaleSellPrice = new UiTemplate("Photo/SaleSellPrice"
        , "Sell Price", "Sale summary final line: the total sale price.");

    // Cutting room
    public static readonly UiTemplate FabricUsage = new UiTemplate("CuttingRoom/FabricUsage"
        , "{0:0.00}m/{1:0.00}m", "Fabric ruler. {0} = metres used, {1} = total metres on the roll.");
    /// <summary>
    /// The custom '0.00' format keeps exactly two decimals, so 0.5 shows as 'Discard Used 0.50m'
    /// and 1.234 as '1.23m', matching the two-decimal figures of FabricUsage.
    /// </summary>
    public static readonly UiTemplate DiscardUsed = new UiTemplate("CuttingRoom/DiscardUsed"
        , "Discard Used {0:0.00}m", "Button: cut off and discard the used part of the roll. {0} = metres discarded.");
    /// <summary>
    /// '0.0' keeps one decimal, so ('Silk', 12.34) gives 'Silk (12.3m)', coarser than the
    /// two-decimal ruler figures.
    /// </summary>
    public static readonly UiTemplate FabricTitle = new UiTemplate("CuttingRoom/FabricTitle"
        , "{0} ({1:0.0}m)", "Title of the current fabric roll. {0} = fabric name, {1} = roll length in metres.");
    /// <summary>
    /// '##0' rounds to a whole number and always prints at least one digit, and the trailing '%' is
    /// literal, so the value must be on a 0–100 scale: 87.6 shows '88%', while a fraction such as
    /// 0.876 would show '1%'.
    /// </summary>
    public static readonly UiTemplate GrainQuality = new UiTemplate("CuttingRoom/GrainQuality"
        , "Grain Quality: {0:##0}%", "Popup shown on a piece after cutting it out. {0} = grain alignment percentage.");

    public static readonly UiTemplate PrestigeLevel = new UiTemplate("Prestige/Level"
        , "Prestige: {0}", "Prestige progress popup. {0} = prestige level.");

    /// <summary>
    /// Like TagWeight, the key has no group prefix.
    /// </summary>
    public static readonly UiTemplate RankLevel = new UiTemplate("RankLevel"
        , "Rank {0}", "Rank numeric display in sidebar");

    /// <summary>
    /// The icon comes before the cost inside the brackets, so 250 renders as 'Buy (' followed by
    /// the coin sprite and ' 250)'.
    /// </summary>
    public static readonly UiTemplate BuyButton = new UiTemplate("Shop/Buy"
        , "Buy (<sprite=0> {0})", "Buy button in shop, {0} is cost ");

    /// <summary>
    /// The key repeats the table name as its group; the string has no placeholder, so it never
    /// shows the missing amount.
    /// </summary>
    public static readonly UiTemplate NotEnoughGold = new UiTemplate("UI/NotEnoughGold"
        , "Not Enough <sprite=0>!", "Notification when trying to buy something, <sprite=0> is gold icon");
    /// <summary>
    /// The separator after '|' is a plain '/' with no spaces, so names run together as
    /// 'Front/Back/Right', unlike the ', ' separators of the requirement lists.
    /// </summary>
    public static readonly UiTemplate ZonesList = new UiTemplate("PatternPanel/Zones"
        , "{0:list:{}|/}", "Joins a pattern panel's zone names with '/' for the mouseover tooltip, e.g. 'Front/Left'."
        + ListHint);
    /// <summary>
    /// Single zone names, the pieces that ZonesList is described as joining into the tooltip.
    /// </summary>
    public static readonly UiTemplate ZoneFront = new UiTemplate("Zone/Front" , "Front" , "Pattern panel zone name shown in the mouseover tooltip.");
    public static readonly UiTemplate ZoneBack = new UiTemplate("Zone/Back" , "Back" , "Pattern panel zone name shown in the mouseover tooltip.");
    public static readonly UiTemplate ZoneLeft = new UiTemplate("Zone/Left" , "Left" , "Pattern panel zone name shown in the mouseover tooltip.");
    public static readonly UiTemplate ZoneRight = new UiTemplate("Zone/Right" , "Right" , "Pattern panel zone name shown in the mouseover tooltip.");
    /// <summary>
    /// Two-word zone names; inside ZonesList they produce tooltips such as 'Front/Cuff Left'.
    /// </summary>
    public static readonly UiTemplate ZoneCuffLeft = new UiTemplate("Zone/CuffLeft" , "Cuff Left" , "Pattern panel zone name shown in the mouseover tooltip.");
    public static readonly UiTemplate ZoneCuffRight = new UiTemplate("Zone/CuffRight" , "Cuff Right" , "Pattern panel zone name shown in the mouseover tooltip.");
    /// <summary>
    /// Plain label with no placeholder; the same word serves the colour, tag and type filters.
    /// </summary>
    public static readonly UiTemplate FilterAll = new UiTemplate("Filter/All" , "All" , "On the filter popup, this selects all colors/tags/types.");
    /// <summary>
    /// Fixed notification text with no placeholder, so it never states how many patterns were
    /// added.
    /// </summary>
    public static readonly UiTemplate CutPatternsNotification =
        new UiTemplate("Notification/CutPatterns", "Cut patterns added to inventory!" ,
            "Notification shown after clicking 'draft dress'.");
    // Format: "Mouseover tooltip on a button that [verb phrase]."
    public static readonly UiTemplate HoverDuplicate = new UiTemplate("Hover/Duplicate", "Duplicate" , HoverHint);
    // Format: Verb phrase e.g.: Increase size ......... Decrease size
    public static readonly UiTemplate HoverIncreaseSize = new UiTemplate("Hover/IncreaseSize", "Increase size" , HoverHint);
    /// <summary>
    /// Pairs with HoverIncreaseSize; the comments above each pair show that both halves should read
    /// as opposites built on the same verb.
    /// </summary>
    public static readonly UiTemplate HoverDecreaseSize = new UiTemplate("Hover/DecreaseSize", "Decrease size" , HoverHint);
    // Format: Verb phrase e.g.: Rotate clockwise .... Rotate counter-clockwise
    public static readonly UiTemplate HoverRotateClockwise = new UiTemplate("Hover/RotateClockwise", "Rotate clockwise" , HoverHint);
    /// <summary>
    /// Opposite of HoverRotateClockwise; both spell out the direction rather than saying left or
    /// right.
    /// </summary>
    public static readonly UiTemplate HoverRotateCounterClockwise = new UiTemplate("Hover/RotateCounterClockwise", "Rotate counter-clockwise" , HoverHint);
    // Format: Verb phrase e.g.: Rotate left ......... Rotate right
    public static readonly UiTemplate HoverRotateLeft = new UiTemplate("Hover/RotateLeft", "Rotate left" , HoverHint);
    /// <summary>
    /// Opposite of HoverRotateLeft, a separate pair from the clockwise rotations.
    /// </summary>
    public static readonly UiTemplate HoverRotateRight = new UiTemplate("Hover/RotateRight", "Rotate right" , HoverHint);
    // Format: Verb phrase e.g.: Rotate up ........... Rotate down
    public static readonly UiTemplate HoverRotateUp = new UiTemplate("Hover/RotateUp", "Rotate up" , HoverHint);
    /// <summary>
    /// Opposite of HoverRotateUp.
    /// </summary>
    public static readonly UiTemplate HoverRotateDown = new UiTemplate("Hover/RotateDown", "Rotate down" , HoverHint);
    // Format: Verb phrase e.g.: Raise ............... Lower
    public static readonly UiTemplate HoverRaise = new UiTemplate("Hover/Raise", "Raise" , HoverHint);
    /// <summary>
    /// Opposite of HoverRaise; the trim versions below carry their own keys and wording.
    /// </summary>
    public static readonly UiTemplate HoverLower = new UiTemplate("Hover/Lower", "Lower" , HoverHint);
    /// <summary>
    /// Unlike its neighbours it has no opposing partner.
    /// </summary>
    public static readonly UiTemplate HoverResetPosition = new UiTemplate("Hover/ResetPosition", "Reset position" , HoverHint);
    // Format: Verb phrase e.g.: Raise trim .......... Lower trim
    public static readonly UiTemplate HoverRaiseTrim = new UiTemplate("Hover/RaiseTrim", "Raise trim" , HoverHint);
    /// <summary>
    /// Opposite of HoverRaiseTrim.
    /// </summary>
    public static readonly UiTemplate HoverLowerTrim = new UiTemplate("Hover/LowerTrim", "Lower trim" , HoverHint);
    // Format: Verb phrase e.g.: Tilt up ............. Tilt down
    public static readonly UiTemplate HoverTiltUp = new UiTemplate("Hover/TiltUp", "Tilt up" , HoverHint);
    /// <summary>
    /// Opposite of HoverTiltUp.
    /// </summary>
    public static readonly UiTemplate HoverTiltDown = new UiTemplate("Hover/TiltDown", "Tilt down" , HoverHint);
    // Format: Verb phrase e.g.: Remove item
    public static readonly UiTemplate HoverRemoveItem = new UiTemplate("Hover/RemoveItem", "Remove item" , HoverHint);

    /// <summary>
    /// Entries are listed by hand, so a new template appears here only if it is added to this
    /// array; static initializers run in textual order, so this array has to stay below every field
    /// it lists, or that entry would be null.
    /// </summary>
    public static readonly UiTemplate[] All = new[]
    {
        Quality, QualityMax, QualityLabel,
        TagScore, TagScoreMax, TagScoreMaxLabel,
        AccessoryCount, TrimLength,
        FabricTypesOnly, FabricComposition,
        ColorComposition, ColorsOnly, ColorsNone,
        Garment,
        AccessoryVariety, AccessoryVarietyLabel,
        ColorVariety, ColorVarietyLabel,
        FabricVariety, FabricVarietyLabel,
        Budget,
        OldDressClient, FabricRequired, DraftPattern, RestartDress, Undraft,
        TagWeight,
        ViewfinderOn, ViewfinderOff, EnvironmentHeading, LightColourHeading,
        SellDress, SaleMaterials, SaleLabour, SaleQualityBonus, SalePrestigeBonus, SaleSellPrice,
        FabricUsage, DiscardUsed, FabricTitle, GrainQuality,
        PrestigeLevel, BuyButton ,RankLevel,
        ZonesList, ZoneFront, ZoneBack, ZoneLeft, ZoneRight, ZoneCuffLeft, ZoneCuffRight, FilterAll, CutPatternsNotification,
        HoverDuplicate, HoverIncreaseSize, HoverDecreaseSize, HoverRotateClockwise,
        HoverRotateCounterClockwise, HoverRotateLeft, HoverRotateRight, HoverRotateUp,
        HoverRotateDown, HoverRaise, HoverLower, HoverResetPosition, HoverRaiseTrim,
        HoverLowerTrim, HoverTiltUp, HoverTiltDown, HoverRemoveItem, NotEnoughGold
    };
}
