/*
 * Exposes named Fabric instances as static properties that other code reads by name instead of
 * looking each one up itself. Each property resolves its instance on first read by passing a fixed
 * string key to GetValue<Fabric>, then stores the result in its own static field. Later reads
 * return the stored reference without another lookup. A null result is not treated as found: the
 * null check makes the next read call GetValue again. The properties do not depend on one another
 * or on call order; each only needs GetValue to be able to resolve its key when it is first read.
 */
using UnityEngine;
using Framework;

public partial class Fabric : ScriptableEnum, IUnlockableItem{
    /// <summary>
    /// On the first read __silkFuchsia is null, so GetValue&lt;Fabric&gt;("SilkFuchsia") runs and
    /// its result is written to the field. A second read finds the field set and goes straight to
    /// the return, so both reads yield the same reference. Here the key equals the property name,
    /// which holds for many but not all of the properties below.
    /// </summary>
    public static Fabric SilkFuchsia { 
        get {
            // The null test is the only guard on the cache. If GetValue hands back null, the field
            // stays null, and every later read repeats the lookup until one of them returns an
            // instance.
            if(__silkFuchsia == null){
                __silkFuchsia = GetValue<Fabric>("SilkFuchsia");
            } 
            // The field is returned rather than a local copy of the lookup result. The read that
            // performed the lookup and every later read therefore hand back the same stored
            // reference.
            return __silkFuchsia; 
        } 
    }
    /// <summary>
    /// This property follows the same lazy pattern with its own field, so reading SilkGlacierBlue
    /// neither fills nor consults __silkFuchsia. Each property caches on its own, and reading one
    /// does not preload any other.
    /// </summary>
    public static Fabric SilkGlacierBlue { 
        get {
            if(__silkGlacierBlue == null){
                __silkGlacierBlue = GetValue<Fabric>("SilkGlacierBlue");
            } 
            return __silkGlacierBlue; 
        } 
    }
    public static Fabric SilkGreen { 
        get {
            if(__silkGreen == null){
                __silkGreen = GetValue<Fabric>("SilkGreen");
            } 
            return __silkGreen; 
        } 
    }
    public static Fabric SilkHoneyGold { 
        get {
            if(__silkHoneyGold == null){
                __silkHoneyGold = GetValue<Fabric>("SilkHoneyGold");
            } 
            return __silkHoneyGold; 
        } 
    }
    public static Fabric SilkHoneyYellow { 
        get {
            if(__silkHoneyYellow == null){
                __silkHoneyYellow = GetValue<Fabric>("SilkHoneyYellow");
            } 
            return __silkHoneyYellow; 
        } 
    }
    public static Fabric SilkIrisPurple { 
        get {
            if(__silkIrisPurple == null){
                __silkIrisPurple = GetValue<Fabric>("SilkIrisPurple");
            } 
            return __silkIrisPurple; 
        } 
    }
    public static Fabric SilkJadeGreen { 
        get {
            if(__silkJadeGreen == null){
                __silkJadeGreen = GetValue<Fabric>("SilkJadeGreen");
            } 
            return __silkJadeGreen; 
        } 
    }
    /// <summary>
    /// SilkLaurelGreen and VelvetLaurelGreen, the last property here, pass different keys and store
    /// into different fields. Reading one leaves the other's field untouched.
    /// </summary>
    public static Fabric SilkLaurelGreen { 
        get {
            if(__silkLaurelGreen == null){
                __silkLaurelGreen = GetValue<Fabric>("SilkLaurelGreen");
            } 
            return __silkLaurelGreen; 
        } 
    }
    public static Fabric SilkLilac { 
        get {
            if(__silkLilac == null){
                __silkLilac = GetValue<Fabric>("SilkLilac");
            } 
            return __silkLilac; 
        } 
    }
    public static Fabric SilkMagenta { 
        get {
            if(__silkMagenta == null){
                __silkMagenta = GetValue<Fabric>("SilkMagenta");
            } 
            return __silkMagenta; 
        } 
    }
    public static Fabric SilkMarigold { 
        get {
            if(__silkMarigold == null){
                __silkMarigold = GetValue<Fabric>("SilkMarigold");
            } 
            return __silkMarigold; 
        } 
    }
    public static Fabric SilkMetallicTeal { 
        get {
            if(__silkMetallicTeal == null){
                __silkMetallicTeal = GetValue<Fabric>("SilkMetallicTeal");
            } 
            return __silkMetallicTeal; 
        } 
    }
    public static Fabric SilkMidnightMoss { 
        get {
            if(__silkMidnightMoss == null){
                __silkMidnightMoss = GetValue<Fabric>("SilkMidnightMoss");
            } 
            return __silkMidnightMoss; 
        } 
    }
    /// <summary>
    /// The key string is spelled exactly like the property name, including the capital I. Changing
    /// only one of the two makes the name callers use and the key GetValue receives differ.
    /// </summary>
    public static Fabric SilkMIntGreen { 
        get {
            if(__silkMIntGreen == null){
                __silkMIntGreen = GetValue<Fabric>("SilkMIntGreen");
            } 
            return __silkMIntGreen; 
        } 
    }
    public static Fabric SilkNewMoon { 
        get {
            if(__silkNewMoon == null){
                __silkNewMoon = GetValue<Fabric>("SilkNewMoon");
            } 
            return __silkNewMoon; 
        } 
    }
    public static Fabric SilkOliveGreen { 
        get {
            if(__silkOliveGreen == null){
                __silkOliveGreen = GetValue<Fabric>("SilkOliveGreen");
            } 
            return __silkOliveGreen; 
        } 
    }
    public static Fabric SilkOrange { 
        get {
            if(__silkOrange == null){
                __silkOrange = GetValue<Fabric>("SilkOrange");
            } 
            return __silkOrange; 
        } 
    }
    public static Fabric SilkOrchid { 
        get {
            if(__silkOrchid == null){
                __silkOrchid = GetValue<Fabric>("SilkOrchid");
            } 
            return __silkOrchid; 
        } 
    }
    public static Fabric SilkPaleGold { 
        get {
            if(__silkPaleGold == null){
                __silkPaleGold = GetValue<Fabric>("SilkPaleGold");
            } 
            return __silkPaleGold; 
        } 
    }
    public static Fabric SilkPatricendigo { 
        get {
            if(__silkPatricendigo == null){
                __silkPatricendigo = GetValue<Fabric>("SilkPatricendigo");
            } 
            return __silkPatricendigo; 
        } 
    }
    public static Fabric SilkPatriceOrchil { 
        get {
            if(__silkPatriceOrchil == null){
                __silkPatriceOrchil = GetValue<Fabric>("SilkPatriceOrchil");
            } 
            return __silkPatriceOrchil; 
        } 
    }
    public static Fabric SilkPeriwinkle { 
        get {
            if(__silkPeriwinkle == null){
                __silkPeriwinkle = GetValue<Fabric>("SilkPeriwinkle");
            } 
            return __silkPeriwinkle; 
        } 
    }
    /// <summary>
    /// SilkPinkFloralEmbroidered and SilkWhiteFloralEmbroidered pass separate unspaced keys. Each
    /// is resolved and cached independently of the other.
    /// </summary>
    public static Fabric SilkPinkFloralEmbroidered { 
        get {
            if(__silkPinkFloralEmbroidered == null){
                __silkPinkFloralEmbroidered = GetValue<Fabric>("SilkPinkFloralEmbroidered");
            } 
            return __silkPinkFloralEmbroidered; 
        } 
    }
    public static Fabric SilkPlum { 
        get {
            if(__silkPlum == null){
                __silkPlum = GetValue<Fabric>("SilkPlum");
            } 
            return __silkPlum; 
        } 
    }
    public static Fabric SilkPoppy { 
        get {
            if(__silkPoppy == null){
                __silkPoppy = GetValue<Fabric>("SilkPoppy");
            } 
            return __silkPoppy; 
        } 
    }
    public static Fabric SilkProsecco { 
        get {
            if(__silkProsecco == null){
                __silkProsecco = GetValue<Fabric>("SilkProsecco");
            } 
            return __silkProsecco; 
        } 
    }
    /// <summary>
    /// Worked count: reading SilkRed three times calls GetValue once if the first call returns an
    /// instance. It calls GetValue three times if every call returns null, since only a non-null
    /// field ends the lookups.
    /// </summary>
    public static Fabric SilkRed { 
        get {
            if(__silkRed == null){
                __silkRed = GetValue<Fabric>("SilkRed");
            } 
            return __silkRed; 
        } 
    }
    public static Fabric SilkRollingMist { 
        get {
            if(__silkRollingMist == null){
                __silkRollingMist = GetValue<Fabric>("SilkRollingMist");
            } 
            return __silkRollingMist; 
        } 
    }
    public static Fabric SilkRoseMint { 
        get {
            if(__silkRoseMint == null){
                __silkRoseMint = GetValue<Fabric>("SilkRoseMint");
            } 
            return __silkRoseMint; 
        } 
    }
    public static Fabric SilkRosePink { 
        get {
            if(__silkRosePink == null){
                __silkRosePink = GetValue<Fabric>("SilkRosePink");
            } 
            return __silkRosePink; 
        } 
    }
    public static Fabric SilkRoyalPurple { 
        get {
            if(__silkRoyalPurple == null){
                __silkRoyalPurple = GetValue<Fabric>("SilkRoyalPurple");
            } 
            return __silkRoyalPurple; 
        } 
    }
    public static Fabric SilkSeaMist { 
        get {
            if(__silkSeaMist == null){
                __silkSeaMist = GetValue<Fabric>("SilkSeaMist");
            } 
            return __silkSeaMist; 
        } 
    }
    public static Fabric SilkSnowdropWhite { 
        get {
            if(__silkSnowdropWhite == null){
                __silkSnowdropWhite = GetValue<Fabric>("SilkSnowdropWhite");
            } 
            return __silkSnowdropWhite; 
        } 
    }
    public static Fabric SilkStormyBlue { 
        get {
            if(__silkStormyBlue == null){
                __silkStormyBlue = GetValue<Fabric>("SilkStormyBlue");
            } 
            return __silkStormyBlue; 
        } 
    }
    public static Fabric SilkStrawberry { 
        get {
            if(__silkStrawberry == null){
                __silkStrawberry = GetValue<Fabric>("SilkStrawberry");
            } 
            return __silkStrawberry; 
        } 
    }
    /// <summary>
    /// The key GetValue receives is "SilkTaffeta Ichor", with a space, while the property name has
    /// none. The lookup uses only the string literal, so renaming the property leaves the key
    /// unchanged, and editing the literal changes what is looked up.
    /// </summary>
    public static Fabric SilkTaffetaIchor { 
        get {
            if(__silkTaffetaIchor == null){
                __silkTaffetaIchor = GetValue<Fabric>("SilkTaffeta Ichor");
            } 
            return __silkTaffetaIchor; 
        } 
    }
    /// <summary>
    /// Worked mapping: the property name SilkTaffetaSmokeyHoney becomes the key "SilkTaffeta Smokey
    /// Honey". "SilkTaffeta" stays joined and each later word is preceded by a space, the same
    /// shape as the other two Taffeta keys.
    /// </summary>
    public static Fabric SilkTaffetaSmokeyHoney { 
        get {
            if(__silkTaffetaSmokeyHoney == null){
                __silkTaffetaSmokeyHoney = GetValue<Fabric>("SilkTaffeta Smokey Honey");
            } 
            return __silkTaffetaSmokeyHoney; 
        } 
    }
    /// <summary>
    /// The third Taffeta key, "SilkTaffeta Tasar Moth", has two spaces in it, so it cannot be
    /// rebuilt from the property name just by splitting off the prefix.
    /// </summary>
    public static Fabric SilkTaffetaTasarMoth { 
        get {
            if(__silkTaffetaTasarMoth == null){
                __silkTaffetaTasarMoth = GetValue<Fabric>("SilkTaffeta Tasar Moth");
            } 
            return __silkTaffetaTasarMoth; 
        } 
    }
    /// <summary>
    /// After the three Taffeta properties, keys return to the unspaced form that matches the
    /// property name exactly. This runs through SilkYellow.
    /// </summary>
    public static Fabric SilkTaupe { 
        get {
            if(__silkTaupe == null){
                __silkTaupe = GetValue<Fabric>("SilkTaupe");
            } 
            return __silkTaupe; 
        } 
    }
    public static Fabric SilkTeal { 
        get {
            if(__silkTeal == null){
                __silkTeal = GetValue<Fabric>("SilkTeal");
            } 
            return __silkTeal; 
        } 
    }
    public static Fabric SilkTurquoise { 
        get {
            if(__silkTurquoise == null){
                __silkTurquoise = GetValue<Fabric>("SilkTurquoise");
            } 
            return __silkTurquoise; 
        } 
    }
    public static Fabric SilkViolet { 
        get {
            if(__silkViolet == null){
                __silkViolet = GetValue<Fabric>("SilkViolet");
            } 
            return __silkViolet; 
        } 
    }
    public static Fabric SilkViridianGreen { 
        get {
            if(__silkViridianGreen == null){
                __silkViridianGreen = GetValue<Fabric>("SilkViridianGreen");
            } 
            return __silkViridianGreen; 
        } 
    }
    public static Fabric SilkWhiteFloralEmbroidered { 
        get {
            if(__silkWhiteFloralEmbroidered == null){
                __silkWhiteFloralEmbroidered = GetValue<Fabric>("SilkWhiteFloralEmbroidered");
            } 
            return __silkWhiteFloralEmbroidered; 
        } 
    }
    public static Fabric SilkWineRed { 
        get {
            if(__silkWineRed == null){
                __silkWineRed = GetValue<Fabric>("SilkWineRed");
            } 
            return __silkWineRed; 
        } 
    }
    public static Fabric SilkWisteria { 
        get {
            if(__silkWisteria == null){
                __silkWisteria = GetValue<Fabric>("SilkWisteria");
            } 
            return __silkWisteria; 
        } 
    }
    /// <summary>
    /// SilkYellow is the last of the Silk-prefixed properties. From here on, keys begin with Tweed
    /// or Velvet.
    /// </summary>
    public static Fabric SilkYellow { 
        get {
            if(__silkYellow == null){
                __silkYellow = GetValue<Fabric>("SilkYellow");
            } 
            return __silkYellow; 
        } 
    }
    /// <summary>
    /// TweedBrown is the only property whose key begins with Tweed. Its key "Tweed Brown" separates
    /// the two words with a space, unlike the property name.
    /// </summary>
    public static Fabric TweedBrown { 
        get {
            if(__tweedBrown == null){
                __tweedBrown = GetValue<Fabric>("Tweed Brown");
            } 
            return __tweedBrown; 
        } 
    }
    /// <summary>
    /// From here through VelvetSteelBlue, every key puts a space between each word, for example
    /// "Velvet Black Magic" for VelvetBlackMagic. The property name alone does not tell you the
    /// key's spacing, so the literal must be checked when a lookup fails.
    /// </summary>
    public static Fabric VelvetBlackMagic { 
        get {
            if(__velvetBlackMagic == null){
                __velvetBlackMagic = GetValue<Fabric>("Velvet Black Magic");
            } 
            return __velvetBlackMagic; 
        } 
    }
    /// <summary>
    /// The Burnout keys in this run all take the shape "Velvet Burnout" plus the pattern name, for
    /// example "Velvet Burnout Arch Deco". Each one still has its own field and its own lookup.
    /// </summary>
    public static Fabric VelvetBurnoutArchDeco { 
        get {
            if(__velvetBurnoutArchDeco == null){
                __velvetBurnoutArchDeco = GetValue<Fabric>("Velvet Burnout Arch Deco");
            } 
            return __velvetBurnoutArchDeco; 
        } 
    }
    public static Fabric VelvetBurnoutCapricorn { 
        get {
            if(__velvetBurnoutCapricorn == null){
                __velvetBurnoutCapricorn = GetValue<Fabric>("Velvet Burnout Capricorn");
            } 
            return __velvetBurnoutCapricorn; 
        } 
    }
    public static Fabric VelvetBurnoutCopperCrane { 
        get {
            if(__velvetBurnoutCopperCrane == null){
                __velvetBurnoutCopperCrane = GetValue<Fabric>("Velvet Burnout Copper Crane");
            } 
            return __velvetBurnoutCopperCrane; 
        } 
    }
    public static Fabric VelvetBurnoutDahliaDamask { 
        get {
            if(__velvetBurnoutDahliaDamask == null){
                __velvetBurnoutDahliaDamask = GetValue<Fabric>("Velvet Burnout Dahlia Damask");
            } 
            return __velvetBurnoutDahliaDamask; 
        } 
    }
    public static Fabric VelvetBurnoutMedusa { 
        get {
            if(__velvetBurnoutMedusa == null){
                __velvetBurnoutMedusa = GetValue<Fabric>("Velvet Burnout Medusa");
            } 
            return __velvetBurnoutMedusa; 
        } 
    }
    public static Fabric VelvetBurnoutRubyTreasure { 
        get {
            if(__velvetBurnoutRubyTreasure == null){
                __velvetBurnoutRubyTreasure = GetValue<Fabric>("Velvet Burnout Ruby Treasure");
            } 
            return __velvetBurnoutRubyTreasure; 
        } 
    }
    /// <summary>
    /// The Crushed keys here use spaces, as in "Velvet Crushed Blanc". The later
    /// VelvetCrushedDeepRose and VelvetCrushedPeacock use unspaced keys, so "Crushed" keys appear
    /// in both forms.
    /// </summary>
    public static Fabric VelvetCrushedBlanc { 
        get {
            if(__velvetCrushedBlanc == null){
                __velvetCrushedBlanc = GetValue<Fabric>("Velvet Crushed Blanc");
            } 
            return __velvetCrushedBlanc; 
        } 
    }
    public static Fabric VelvetCrushedMagentaMood { 
        get {
            if(__velvetCrushedMagentaMood == null){
                __velvetCrushedMagentaMood = GetValue<Fabric>("Velvet Crushed Magenta Mood");
            } 
            return __velvetCrushedMagentaMood; 
        } 
    }
    public static Fabric VelvetCrushedMirage { 
        get {
            if(__velvetCrushedMirage == null){
                __velvetCrushedMirage = GetValue<Fabric>("Velvet Crushed Mirage");
            } 
            return __velvetCrushedMirage; 
        } 
    }
    public static Fabric VelvetCrushedRouge { 
        get {
            if(__velvetCrushedRouge == null){
                __velvetCrushedRouge = GetValue<Fabric>("Velvet Crushed Rouge");
            } 
            return __velvetCrushedRouge; 
        } 
    }
    public static Fabric VelvetForgetMeNot { 
        get {
            if(__velvetForgetMeNot == null){
                __velvetForgetMeNot = GetValue<Fabric>("Velvet Forget Me Not");
            } 
            return __velvetForgetMeNot; 
        } 
    }
    public static Fabric VelvetMolasses { 
        get {
            if(__velvetMolasses == null){
                __velvetMolasses = GetValue<Fabric>("Velvet Molasses");
            } 
            return __velvetMolasses; 
        } 
    }
    /// <summary>
    /// In this key the word Burnout comes last, "Velvet Pale Damask Burnout", rather than right
    /// after Velvet as in the Burnout keys above.
    /// </summary>
    public static Fabric VelvetPaleDamaskBurnout { 
        get {
            if(__velvetPaleDamaskBurnout == null){
                __velvetPaleDamaskBurnout = GetValue<Fabric>("Velvet Pale Damask Burnout");
            } 
            return __velvetPaleDamaskBurnout; 
        } 
    }
    public static Fabric VelvetPrintedSherwoodForest { 
        get {
            if(__velvetPrintedSherwoodForest == null){
                __velvetPrintedSherwoodForest = GetValue<Fabric>("Velvet Printed Sherwood Forest");
            } 
            return __velvetPrintedSherwoodForest; 
        } 
    }
    public static Fabric VelvetShimmeringPlume { 
        get {
            if(__velvetShimmeringPlume == null){
                __velvetShimmeringPlume = GetValue<Fabric>("Velvet Shimmering Plume");
            } 
            return __velvetShimmeringPlume; 
        } 
    }
    public static Fabric VelvetSiren { 
        get {
            if(__velvetSiren == null){
                __velvetSiren = GetValue<Fabric>("Velvet Siren");
            } 
            return __velvetSiren; 
        } 
    }
    /// <summary>
    /// VelvetSteelBlue closes the run of fully spaced Velvet keys. Its field is filled only by its
    /// own lookup of "Velvet Steel Blue".
    /// </summary>
    public static Fabric VelvetSteelBlue { 
        get {
            if(__velvetSteelBlue == null){
                __velvetSteelBlue = GetValue<Fabric>("Velvet Steel Blue");
            } 
            return __velvetSteelBlue; 
        } 
    }
    /// <summary>
    /// From here keys go back to matching the property name exactly, for example
    /// "VelvetAlexandriaPrint". The exceptions are the two FloralBurnout keys and VelvetFogGrey.
    /// </summary>
    public static Fabric VelvetAlexandriaPrint { 
        get {
            if(__velvetAlexandriaPrint == null){
                __velvetAlexandriaPrint = GetValue<Fabric>("VelvetAlexandriaPrint");
            } 
            return __velvetAlexandriaPrint; 
        } 
    }
    public static Fabric VelvetAmber { 
        get {
            if(__velvetAmber == null){
                __velvetAmber = GetValue<Fabric>("VelvetAmber");
            } 
            return __velvetAmber; 
        } 
    }
    public static Fabric VelvetAmethyst { 
        get {
            if(__velvetAmethyst == null){
                __velvetAmethyst = GetValue<Fabric>("VelvetAmethyst");
            } 
            return __velvetAmethyst; 
        } 
    }
    public static Fabric VelvetBirdsongAmber { 
        get {
            if(__velvetBirdsongAmber == null){
                __velvetBirdsongAmber = GetValue<Fabric>("VelvetBirdsongAmber");
            } 
            return __velvetBirdsongAmber; 
        } 
    }
    public static Fabric VelvetBirdsongMauve { 
        get {
            if(__velvetBirdsongMauve == null){
                __velvetBirdsongMauve = GetValue<Fabric>("VelvetBirdsongMauve");
            } 
            return __velvetBirdsongMauve; 
        } 
    }
    public static Fabric VelvetBirdsongTeal { 
        get {
            if(__velvetBirdsongTeal == null){
                __velvetBirdsongTeal = GetValue<Fabric>("VelvetBirdsongTeal");
            } 
            return __velvetBirdsongTeal; 
        } 
    }
    /// <summary>
    /// "VelvetBlack" and "Velvet Black Magic" are distinct keys cached in distinct fields. Reading
    /// VelvetBlack never resolves or stores VelvetBlackMagic.
    /// </summary>
    public static Fabric VelvetBlack { 
        get {
            if(__velvetBlack == null){
                __velvetBlack = GetValue<Fabric>("VelvetBlack");
            } 
            return __velvetBlack; 
        } 
    }
    public static Fabric VelvetBlossomingBlancEmbellished { 
        get {
            if(__velvetBlossomingBlancEmbellished == null){
                __velvetBlossomingBlancEmbellished = GetValue<Fabric>("VelvetBlossomingBlancEmbellished");
            } 
            return __velvetBlossomingBlancEmbellished; 
        } 
    }
    public static Fabric VelvetBlushPink { 
        get {
            if(__velvetBlushPink == null){
                __velvetBlushPink = GetValue<Fabric>("VelvetBlushPink");
            } 
            return __velvetBlushPink; 
        } 
    }
    public static Fabric VelvetBronze { 
        get {
            if(__velvetBronze == null){
                __velvetBronze = GetValue<Fabric>("VelvetBronze");
            } 
            return __velvetBronze; 
        } 
    }
    public static Fabric VelvetBurntThistle { 
        get {
            if(__velvetBurntThistle == null){
                __velvetBurntThistle = GetValue<Fabric>("VelvetBurntThistle");
            } 
            return __velvetBurntThistle; 
        } 
    }
    public static Fabric VelvetCaramel { 
        get {
            if(__velvetCaramel == null){
                __velvetCaramel = GetValue<Fabric>("VelvetCaramel");
            } 
            return __velvetCaramel; 
        } 
    }
    public static Fabric VelvetCarmine { 
        get {
            if(__velvetCarmine == null){
                __velvetCarmine = GetValue<Fabric>("VelvetCarmine");
            } 
            return __velvetCarmine; 
        } 
    }
    public static Fabric VelvetCeladon { 
        get {
            if(__velvetCeladon == null){
                __velvetCeladon = GetValue<Fabric>("VelvetCeladon");
            } 
            return __velvetCeladon; 
        } 
    }
    public static Fabric VelvetCerulean { 
        get {
            if(__velvetCerulean == null){
                __velvetCerulean = GetValue<Fabric>("VelvetCerulean");
            } 
            return __velvetCerulean; 
        } 
    }
    public static Fabric VelvetClementine { 
        get {
            if(__velvetClementine == null){
                __velvetClementine = GetValue<Fabric>("VelvetClementine");
            } 
            return __velvetClementine; 
        } 
    }
    public static Fabric VelvetCloudGrey { 
        get {
            if(__velvetCloudGrey == null){
                __velvetCloudGrey = GetValue<Fabric>("VelvetCloudGrey");
            } 
            return __velvetCloudGrey; 
        } 
    }
    public static Fabric VelvetCocoa { 
        get {
            if(__velvetCocoa == null){
                __velvetCocoa = GetValue<Fabric>("VelvetCocoa");
            } 
            return __velvetCocoa; 
        } 
    }
    public static Fabric VelvetCrimson { 
        get {
            if(__velvetCrimson == null){
                __velvetCrimson = GetValue<Fabric>("VelvetCrimson");
            } 
            return __velvetCrimson; 
        } 
    }
    /// <summary>
    /// This unspaced "VelvetCrushedDeepRose" key differs in form from the spaced Crushed keys
    /// earlier. The two spellings are separate strings, so each property resolves only by its own
    /// literal.
    /// </summary>
    public static Fabric VelvetCrushedDeepRose { 
        get {
            if(__velvetCrushedDeepRose == null){
                __velvetCrushedDeepRose = GetValue<Fabric>("VelvetCrushedDeepRose");
            } 
            return __velvetCrushedDeepRose; 
        } 
    }
    public static Fabric VelvetCrushedPeacock { 
        get {
            if(__velvetCrushedPeacock == null){
                __velvetCrushedPeacock = GetValue<Fabric>("VelvetCrushedPeacock");
            } 
            return __velvetCrushedPeacock; 
        } 
    }
    public static Fabric VelvetCyan { 
        get {
            if(__velvetCyan == null){
                __velvetCyan = GetValue<Fabric>("VelvetCyan");
            } 
            return __velvetCyan; 
        } 
    }
    public static Fabric VelvetDesert { 
        get {
            if(__velvetDesert == null){
                __velvetDesert = GetValue<Fabric>("VelvetDesert");
            } 
            return __velvetDesert; 
        } 
    }
    public static Fabric VelvetDustyPink { 
        get {
            if(__velvetDustyPink == null){
                __velvetDustyPink = GetValue<Fabric>("VelvetDustyPink");
            } 
            return __velvetDustyPink; 
        } 
    }
    public static Fabric VelvetEspresso { 
        get {
            if(__velvetEspresso == null){
                __velvetEspresso = GetValue<Fabric>("VelvetEspresso");
            } 
            return __velvetEspresso; 
        } 
    }
    /// <summary>
    /// The key "VelvetFloralBurnout Green" is half spaced: "VelvetFloralBurnout" stays joined and
    /// only the colour is preceded by a space. Its Purple counterpart below has the same shape.
    /// </summary>
    public static Fabric VelvetFloralBurnoutGreen { 
        get {
            if(__velvetFloralBurnoutGreen == null){
                __velvetFloralBurnoutGreen = GetValue<Fabric>("VelvetFloralBurnout Green");
            } 
            return __velvetFloralBurnoutGreen; 
        } 
    }
    public static Fabric VelvetFloralBurnoutPurple { 
        get {
            if(__velvetFloralBurnoutPurple == null){
                __velvetFloralBurnoutPurple = GetValue<Fabric>("VelvetFloralBurnout Purple");
            } 
            return __velvetFloralBurnoutPurple; 
        } 
    }
    public static Fabric VelvetFogGrey { 
        get {
            if(__velvetFogGrey == null){
                // The key is "VelvetFog Grey", with one space, while the property is
                // VelvetFogGrey. The neighbouring VelvetForestGrey uses the fully unspaced
                // "VelvetForestGrey", so the two Grey keys differ in form.
                __velvetFogGrey = GetValue<Fabric>("VelvetFog Grey");
            } 
            return __velvetFogGrey; 
        } 
    }
    public static Fabric VelvetForestGrey { 
        get {
            if(__velvetForestGrey == null){
                __velvetForestGrey = GetValue<Fabric>("VelvetForestGrey");
            } 
            return __velvetForestGrey; 
        } 
    }
    public static Fabric VelvetGreen { 
        get {
            if(__velvetGreen == null){
                __velvetGreen = GetValue<Fabric>("VelvetGreen");
            } 
            return __velvetGreen; 
        } 
    }
    public static Fabric VelvetHunter { 
        get {
            if(__velvetHunter == null){
                __velvetHunter = GetValue<Fabric>("VelvetHunter");
            } 
            return __velvetHunter; 
        } 
    }
    public static Fabric VelvetIvory { 
        get {
            if(__velvetIvory == null){
                __velvetIvory = GetValue<Fabric>("VelvetIvory");
            } 
            return __velvetIvory; 
        } 
    }
    /// <summary>
    /// VelvetLaurelGreen resolves "VelvetLaurelGreen" and caches it in __velvetLaurelGreen. This is
    /// separate from SilkLaurelGreen, so the two may be resolved at different times or not at all.
    /// </summary>
    public static Fabric VelvetLaurelGreen { 
        get {
            if(__velvetLaurelGreen == null){
                __velvetLaurelGreen = GetValue<Fabric>("VelvetLaurelGreen");
            } 
            // As in every property above, the cached field is returned. A null result here means
            // the most recent lookup of "VelvetLaurelGreen" found nothing, and the next read will
            // try again.
            return __velvetLaurelGreen; 
        } 
    }
}
