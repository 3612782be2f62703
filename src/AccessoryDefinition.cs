/*
 * Builds the catalogue of accessories as a scriptable-enum asset type. Each accessory is one asset
 * instance of this class, and static properties give code a handle to specific instances by a
 * string key. AllAccessoryDefinitions and each named property fetch lazily through the base
 * class's GetValues and GetValue helpers. Each stores its result in a matching protected static
 * field, so the first read does the lookup and later reads return the stored reference. The
 * instance fields hold per-accessory data set on the asset. The IUnlockableItem members expose
 * that data, localising the display name under a term built from the asset's own name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Framework;

/// <summary>
/// Adds a Create-menu entry at "Scriptable Enum/Accessory Definition" for making new instances. A
/// new asset starts with the file name "Accessory Definition" until it is renamed. The named static
/// properties below find instances only through the key strings they pass to GetValue, so adding an
/// asset here does not by itself give it a property. Reaching a new accessory by name from code
/// needs its own field and getter pair written in the same shape.
/// </summary>
[CreateAssetMenu(fileName = "Accessory Definition", menuName = "Scriptable Enum/Accessory Definition")]
public class AccessoryDefinition : Framework.ScriptableEnum, IUnlockableItem {

    #region Definitions

    /// <summary>
    /// Holds the full set of accessory instances once AllAccessoryDefinitions has been read. It
    /// stays null until that first read. Nothing in this class clears or refreshes it afterwards,
    /// so it keeps the array from the first successful lookup.
    /// </summary>
    protected static AccessoryDefinition[] __allAccessoryDefinitions;
    /// <summary>
    /// The null check means GetValues runs on the first read and again on any read while the stored
    /// result is still null. Once a non-null array is stored, every caller gets that same array
    /// object rather than a copy. A caller that writes into an element changes what all later
    /// callers see. The order of the array is whatever GetValues returns; it does not follow the
    /// order of the properties declared here.
    /// </summary>
    public static AccessoryDefinition[] AllAccessoryDefinitions { get { if (__allAccessoryDefinitions == null) { __allAccessoryDefinitions = GetValues<AccessoryDefinition>(); } return __allAccessoryDefinitions; } }
    /// <summary>
    /// Each protected static field in this region caches the instance for the public property
    /// declared right after it. The field's name is the property name with a double underscore and
    /// a lowercase first letter. Being protected, these fields are visible to subclasses as well as
    /// this class. They start null, because static reference fields default to null, and they are
    /// written only inside their own getter.
    /// </summary>
    protected static AccessoryDefinition __appliqueBeetleWing;
    /// <summary>
    /// Each named getter uses the same lazy lookup, shown here with this one. On the first read
    /// __appliqueBeetleWing is null, so GetValue receives "Applique Beetle Wing", the result is
    /// stored, and the result is returned. On the second read the field is no longer null, so it is
    /// returned with no lookup. If GetValue yields null, nothing is cached, and the next read runs
    /// the lookup again. Because CreateAssetMenu marks this as a Unity asset type, the == null test
    /// uses Unity's object comparison.
    /// </summary>
    public static AccessoryDefinition AppliqueBeetleWing { get { if (__appliqueBeetleWing == null) { __appliqueBeetleWing = GetValue<AccessoryDefinition>("Applique Beetle Wing"); } return __appliqueBeetleWing; } }
    protected static AccessoryDefinition __appliqueCubeMoth;
    /// <summary>
    /// The key strings are spaced words while the property names drop the spaces. Here property
    /// AppliqueCubeMoth looks up "Applique Cube Moth". When adding an entry, the string literal,
    /// not the property name, is what reaches GetValue. A typo in the literal still compiles and
    /// only shows up when the property is read.
    /// </summary>
    public static AccessoryDefinition AppliqueCubeMoth { get { if (__appliqueCubeMoth == null) { __appliqueCubeMoth = GetValue<AccessoryDefinition>("Applique Cube Moth"); } return __appliqueCubeMoth; } }
    protected static AccessoryDefinition __appliqueDragonfly;
    public static AccessoryDefinition AppliqueDragonfly { get { if (__appliqueDragonfly == null) { __appliqueDragonfly = GetValue<AccessoryDefinition>("Applique Dragonfly"); } return __appliqueDragonfly; } }
    protected static AccessoryDefinition __appliqueDragonflyBlue;
    /// <summary>
    /// This and AppliqueDragonfly are separate keys, "Applique Dragonfly Blue" and "Applique
    /// Dragonfly", cached in separate fields. Reading one never fills the other's cache, even
    /// though one key is a prefix of the other.
    /// </summary>
    public static AccessoryDefinition AppliqueDragonflyBlue { get { if (__appliqueDragonflyBlue == null) { __appliqueDragonflyBlue = GetValue<AccessoryDefinition>("Applique Dragonfly Blue"); } return __appliqueDragonflyBlue; } }
    protected static AccessoryDefinition __appliqueLeafDiamond;
    /// <summary>
    /// The leaf appliques run from here to AppliqueLeafReniform. Each has its own key of the form
    /// "Applique Leaf" plus one word, and each caches independently. Reading AppliqueLeafDiamond
    /// does not look up or cache any other leaf entry.
    /// </summary>
    public static AccessoryDefinition AppliqueLeafDiamond { get { if (__appliqueLeafDiamond == null) { __appliqueLeafDiamond = GetValue<AccessoryDefinition>("Applique Leaf Diamond"); } return __appliqueLeafDiamond; } }
    protected static AccessoryDefinition __appliqueLeafGinkgo;
    public static AccessoryDefinition AppliqueLeafGinkgo { get { if (__appliqueLeafGinkgo == null) { __appliqueLeafGinkgo = GetValue<AccessoryDefinition>("Applique Leaf Ginkgo"); } return __appliqueLeafGinkgo; } }
    protected static AccessoryDefinition __appliqueLeafHastate;
    public static AccessoryDefinition AppliqueLeafHastate { get { if (__appliqueLeafHastate == null) { __appliqueLeafHastate = GetValue<AccessoryDefinition>("Applique Leaf Hastate"); } return __appliqueLeafHastate; } }
    protected static AccessoryDefinition __appliqueLeafHeart;
    public static AccessoryDefinition AppliqueLeafHeart { get { if (__appliqueLeafHeart == null) { __appliqueLeafHeart = GetValue<AccessoryDefinition>("Applique Leaf Heart"); } return __appliqueLeafHeart; } }
    protected static AccessoryDefinition __appliqueLeafLanceolate;
    public static AccessoryDefinition AppliqueLeafLanceolate { get { if (__appliqueLeafLanceolate == null) { __appliqueLeafLanceolate = GetValue<AccessoryDefinition>("Applique Leaf Lanceolate"); } return __appliqueLeafLanceolate; } }
    protected static AccessoryDefinition __appliqueLeafOblique;
    public static AccessoryDefinition AppliqueLeafOblique { get { if (__appliqueLeafOblique == null) { __appliqueLeafOblique = GetValue<AccessoryDefinition>("Applique Leaf Oblique"); } return __appliqueLeafOblique; } }
    protected static AccessoryDefinition __appliqueLeafOval;
    public static AccessoryDefinition AppliqueLeafOval { get { if (__appliqueLeafOval == null) { __appliqueLeafOval = GetValue<AccessoryDefinition>("Applique Leaf Oval"); } return __appliqueLeafOval; } }
    protected static AccessoryDefinition __appliqueLeafPinnate;
    public static AccessoryDefinition AppliqueLeafPinnate { get { if (__appliqueLeafPinnate == null) { __appliqueLeafPinnate = GetValue<AccessoryDefinition>("Applique Leaf Pinnate"); } return __appliqueLeafPinnate; } }
    protected static AccessoryDefinition __appliqueLeafReniform;
    public static AccessoryDefinition AppliqueLeafReniform { get { if (__appliqueLeafReniform == null) { __appliqueLeafReniform = GetValue<AccessoryDefinition>("Applique Leaf Reniform"); } return __appliqueLeafReniform; } }
    protected static AccessoryDefinition __appliqueLunaMoth;
    /// <summary>
    /// The Applique entries end here. Like every named entry, this getter's behaviour does not
    /// depend on any other getter having run first, so entries can be read in any order.
    /// </summary>
    public static AccessoryDefinition AppliqueLunaMoth { get { if (__appliqueLunaMoth == null) { __appliqueLunaMoth = GetValue<AccessoryDefinition>("Applique Luna Moth"); } return __appliqueLunaMoth; } }
    /// <summary>
    /// The bow entries start here and run through BowTriangleTeal. Their keys all begin with "Bow "
    /// followed by a word. That keeps them distinct from the "RibbonBow " and "SkinnyBow " keys
    /// further down, which join the words without a space.
    /// </summary>
    protected static AccessoryDefinition __bowAlpine;
    public static AccessoryDefinition BowAlpine { get { if (__bowAlpine == null) { __bowAlpine = GetValue<AccessoryDefinition>("Bow Alpine"); } return __bowAlpine; } }
    /// <summary>
    /// The "Bow Big" family runs from here to BowBigWhite, one entry per colour word in the key.
    /// Each key is "Bow Big " plus the colour words exactly as they appear in the literal. For
    /// example, BowBigLaurelGreen below looks up "Bow Big Laurel Green" with a space inside the
    /// colour.
    /// </summary>
    protected static AccessoryDefinition __bowBigBlack;
    public static AccessoryDefinition BowBigBlack { get { if (__bowBigBlack == null) { __bowBigBlack = GetValue<AccessoryDefinition>("Bow Big Black"); } return __bowBigBlack; } }
    protected static AccessoryDefinition __bowBigBlue;
    public static AccessoryDefinition BowBigBlue { get { if (__bowBigBlue == null) { __bowBigBlue = GetValue<AccessoryDefinition>("Bow Big Blue"); } return __bowBigBlue; } }
    protected static AccessoryDefinition __bowBigCeladon;
    public static AccessoryDefinition BowBigCeladon { get { if (__bowBigCeladon == null) { __bowBigCeladon = GetValue<AccessoryDefinition>("Bow Big Celadon"); } return __bowBigCeladon; } }
    protected static AccessoryDefinition __bowBigDaffodil;
    public static AccessoryDefinition BowBigDaffodil { get { if (__bowBigDaffodil == null) { __bowBigDaffodil = GetValue<AccessoryDefinition>("Bow Big Daffodil"); } return __bowBigDaffodil; } }
    protected static AccessoryDefinition __bowBigLaurelGreen;
    /// <summary>
    /// Multi-word colours keep their spaces in the key and lose them in the property name. "Bow Big
    /// Laurel Green" becomes BowBigLaurelGreen; "Bow Big Lilac Silk" and "Bow Big Sea Mist" follow
    /// the same rule.
    /// </summary>
    public static AccessoryDefinition BowBigLaurelGreen { get { if (__bowBigLaurelGreen == null) { __bowBigLaurelGreen = GetValue<AccessoryDefinition>("Bow Big Laurel Green"); } return __bowBigLaurelGreen; } }
    protected static AccessoryDefinition __bowBigLilacSilk;
    public static AccessoryDefinition BowBigLilacSilk { get { if (__bowBigLilacSilk == null) { __bowBigLilacSilk = GetValue<AccessoryDefinition>("Bow Big Lilac Silk"); } return __bowBigLilacSilk; } }
    protected static AccessoryDefinition __bowBigMarigoldSilk;
    public static AccessoryDefinition BowBigMarigoldSilk { get { if (__bowBigMarigoldSilk == null) { __bowBigMarigoldSilk = GetValue<AccessoryDefinition>("Bow Big Marigold Silk"); } return __bowBigMarigoldSilk; } }
    protected static AccessoryDefinition __bowBigOliveGreen;
    public static AccessoryDefinition BowBigOliveGreen { get { if (__bowBigOliveGreen == null) { __bowBigOliveGreen = GetValue<AccessoryDefinition>("Bow Big Olive Green"); } return __bowBigOliveGreen; } }
    protected static AccessoryDefinition __bowBigPeriwinkleBlue;
    public static AccessoryDefinition BowBigPeriwinkleBlue { get { if (__bowBigPeriwinkleBlue == null) { __bowBigPeriwinkleBlue = GetValue<AccessoryDefinition>("Bow Big Periwinkle Blue"); } return __bowBigPeriwinkleBlue; } }
    protected static AccessoryDefinition __bowBigPoppyRed;
    public static AccessoryDefinition BowBigPoppyRed { get { if (__bowBigPoppyRed == null) { __bowBigPoppyRed = GetValue<AccessoryDefinition>("Bow Big Poppy Red"); } return __bowBigPoppyRed; } }
    protected static AccessoryDefinition __bowBigProsecco;
    public static AccessoryDefinition BowBigProsecco { get { if (__bowBigProsecco == null) { __bowBigProsecco = GetValue<AccessoryDefinition>("Bow Big Prosecco"); } return __bowBigProsecco; } }
    protected static AccessoryDefinition __bowBigPurple;
    /// <summary>
    /// BowBigPurple and BowBigRed are separate entries from BowBigPoppyRed and the other named
    /// shades, each with its own key and cache field. Sharing a colour word in the key does not
    /// link the lookups.
    /// </summary>
    public static AccessoryDefinition BowBigPurple { get { if (__bowBigPurple == null) { __bowBigPurple = GetValue<AccessoryDefinition>("Bow Big Purple"); } return __bowBigPurple; } }
    protected static AccessoryDefinition __bowBigRed;
    public static AccessoryDefinition BowBigRed { get { if (__bowBigRed == null) { __bowBigRed = GetValue<AccessoryDefinition>("Bow Big Red"); } return __bowBigRed; } }
    protected static AccessoryDefinition __bowBigRosewood;
    public static AccessoryDefinition BowBigRosewood { get { if (__bowBigRosewood == null) { __bowBigRosewood = GetValue<AccessoryDefinition>("Bow Big Rosewood"); } return __bowBigRosewood; } }
    protected static AccessoryDefinition __bowBigSalmon;
    public static AccessoryDefinition BowBigSalmon { get { if (__bowBigSalmon == null) { __bowBigSalmon = GetValue<AccessoryDefinition>("Bow Big Salmon"); } return __bowBigSalmon; } }
    protected static AccessoryDefinition __bowBigSeaMist;
    public static AccessoryDefinition BowBigSeaMist { get { if (__bowBigSeaMist == null) { __bowBigSeaMist = GetValue<AccessoryDefinition>("Bow Big Sea Mist"); } return __bowBigSeaMist; } }
    protected static AccessoryDefinition __bowBigStrawberry;
    public static AccessoryDefinition BowBigStrawberry { get { if (__bowBigStrawberry == null) { __bowBigStrawberry = GetValue<AccessoryDefinition>("Bow Big Strawberry"); } return __bowBigStrawberry; } }
    protected static AccessoryDefinition __bowBigTurquoise;
    public static AccessoryDefinition BowBigTurquoise { get { if (__bowBigTurquoise == null) { __bowBigTurquoise = GetValue<AccessoryDefinition>("Bow Big Turquoise"); } return __bowBigTurquoise; } }
    protected static AccessoryDefinition __bowBigWhite;
    /// <summary>
    /// This is the last "Bow Big" entry. The next entries switch to single-style bows whose keys
    /// have no "Big" word, such as "Bow Bo Peep Ribbon" and "Bow Cherry Pie".
    /// </summary>
    public static AccessoryDefinition BowBigWhite { get { if (__bowBigWhite == null) { __bowBigWhite = GetValue<AccessoryDefinition>("Bow Big White"); } return __bowBigWhite; } }
    protected static AccessoryDefinition __bowBoPeepRibbon;
    public static AccessoryDefinition BowBoPeepRibbon { get { if (__bowBoPeepRibbon == null) { __bowBoPeepRibbon = GetValue<AccessoryDefinition>("Bow Bo Peep Ribbon"); } return __bowBoPeepRibbon; } }
    protected static AccessoryDefinition __bowCherryPie;
    public static AccessoryDefinition BowCherryPie { get { if (__bowCherryPie == null) { __bowCherryPie = GetValue<AccessoryDefinition>("Bow Cherry Pie"); } return __bowCherryPie; } }
    protected static AccessoryDefinition __bowCravat;
    public static AccessoryDefinition BowCravat { get { if (__bowCravat == null) { __bowCravat = GetValue<AccessoryDefinition>("Bow Cravat"); } return __bowCravat; } }
    protected static AccessoryDefinition __bowFruitBatBlack;
    /// <summary>
    /// The two "Bow Fruit Bat" keys differ only in the last word, Black and Red. They are still
    /// looked up and cached separately, so each can resolve or fail on its own.
    /// </summary>
    public static AccessoryDefinition BowFruitBatBlack { get { if (__bowFruitBatBlack == null) { __bowFruitBatBlack = GetValue<AccessoryDefinition>("Bow Fruit Bat Black"); } return __bowFruitBatBlack; } }
    protected static AccessoryDefinition __bowFruitBatRed;
    public static AccessoryDefinition BowFruitBatRed { get { if (__bowFruitBatRed == null) { __bowFruitBatRed = GetValue<AccessoryDefinition>("Bow Fruit Bat Red"); } return __bowFruitBatRed; } }
    protected static AccessoryDefinition __bowJellyfish;
    public static AccessoryDefinition BowJellyfish { get { if (__bowJellyfish == null) { __bowJellyfish = GetValue<AccessoryDefinition>("Bow Jellyfish"); } return __bowJellyfish; } }
    protected static AccessoryDefinition __bowLace;
    public static AccessoryDefinition BowLace { get { if (__bowLace == null) { __bowLace = GetValue<AccessoryDefinition>("Bow Lace"); } return __bowLace; } }
    protected static AccessoryDefinition __bowNightwing;
    public static AccessoryDefinition BowNightwing { get { if (__bowNightwing == null) { __bowNightwing = GetValue<AccessoryDefinition>("Bow Nightwing"); } return __bowNightwing; } }
    protected static AccessoryDefinition __bowSpearmintLace;
    public static AccessoryDefinition BowSpearmintLace { get { if (__bowSpearmintLace == null) { __bowSpearmintLace = GetValue<AccessoryDefinition>("Bow Spearmint Lace"); } return __bowSpearmintLace; } }
    /// <summary>
    /// The "Bow Square" family runs from here through BowSquareYellow. Each key is "Bow Square "
    /// plus a colour. For example, BowSquareCoolBlush reads "Bow Square Cool Blush".
    /// </summary>
    protected static AccessoryDefinition __bowSquareBlack;
    public static AccessoryDefinition BowSquareBlack { get { if (__bowSquareBlack == null) { __bowSquareBlack = GetValue<AccessoryDefinition>("Bow Square Black"); } return __bowSquareBlack; } }
    protected static AccessoryDefinition __bowSquareBlue;
    public static AccessoryDefinition BowSquareBlue { get { if (__bowSquareBlue == null) { __bowSquareBlue = GetValue<AccessoryDefinition>("Bow Square Blue"); } return __bowSquareBlue; } }
    protected static AccessoryDefinition __bowSquareClementine;
    public static AccessoryDefinition BowSquareClementine { get { if (__bowSquareClementine == null) { __bowSquareClementine = GetValue<AccessoryDefinition>("Bow Square Clementine"); } return __bowSquareClementine; } }
    protected static AccessoryDefinition __bowSquareCoolBlush;
    public static AccessoryDefinition BowSquareCoolBlush { get { if (__bowSquareCoolBlush == null) { __bowSquareCoolBlush = GetValue<AccessoryDefinition>("Bow Square Cool Blush"); } return __bowSquareCoolBlush; } }
    protected static AccessoryDefinition __bowSquareDaffodil;
    public static AccessoryDefinition BowSquareDaffodil { get { if (__bowSquareDaffodil == null) { __bowSquareDaffodil = GetValue<AccessoryDefinition>("Bow Square Daffodil"); } return __bowSquareDaffodil; } }
    protected static AccessoryDefinition __bowSquareMintGreen;
    public static AccessoryDefinition BowSquareMintGreen { get { if (__bowSquareMintGreen == null) { __bowSquareMintGreen = GetValue<AccessoryDefinition>("Bow Square Mint Green"); } return __bowSquareMintGreen; } }
    protected static AccessoryDefinition __bowSquareOliveGreen;
    public static AccessoryDefinition BowSquareOliveGreen { get { if (__bowSquareOliveGreen == null) { __bowSquareOliveGreen = GetValue<AccessoryDefinition>("Bow Square Olive Green"); } return __bowSquareOliveGreen; } }
    protected static AccessoryDefinition __bowSquarePlum;
    public static AccessoryDefinition BowSquarePlum { get { if (__bowSquarePlum == null) { __bowSquarePlum = GetValue<AccessoryDefinition>("Bow Square Plum"); } return __bowSquarePlum; } }
    protected static AccessoryDefinition __bowSquarePoppy;
    public static AccessoryDefinition BowSquarePoppy { get { if (__bowSquarePoppy == null) { __bowSquarePoppy = GetValue<AccessoryDefinition>("Bow Square Poppy"); } return __bowSquarePoppy; } }
    protected static AccessoryDefinition __bowSquarePurple;
    public static AccessoryDefinition BowSquarePurple { get { if (__bowSquarePurple == null) { __bowSquarePurple = GetValue<AccessoryDefinition>("Bow Square Purple"); } return __bowSquarePurple; } }
    protected static AccessoryDefinition __bowSquareStrawberry;
    public static AccessoryDefinition BowSquareStrawberry { get { if (__bowSquareStrawberry == null) { __bowSquareStrawberry = GetValue<AccessoryDefinition>("Bow Square Strawberry"); } return __bowSquareStrawberry; } }
    protected static AccessoryDefinition __bowSquareYellow;
    public static AccessoryDefinition BowSquareYellow { get { if (__bowSquareYellow == null) { __bowSquareYellow = GetValue<AccessoryDefinition>("Bow Square Yellow"); } return __bowSquareYellow; } }
    /// <summary>
    /// BowTieredSilk sits between the Square and Triangle families. That matches the ordinal order
    /// of the keys, since "Ti" sorts before "Tr". Where an entry sits in this list has no effect on
    /// its lookup.
    /// </summary>
    protected static AccessoryDefinition __bowTieredSilk;
    public static AccessoryDefinition BowTieredSilk { get { if (__bowTieredSilk == null) { __bowTieredSilk = GetValue<AccessoryDefinition>("Bow Tiered Silk"); } return __bowTieredSilk; } }
    /// <summary>
    /// The four "Bow Triangle" entries start here. Their keys end in a single colour word: Green,
    /// Mauve, Pink and Teal.
    /// </summary>
    protected static AccessoryDefinition __bowTriangleGreen;
    public static AccessoryDefinition BowTriangleGreen { get { if (__bowTriangleGreen == null) { __bowTriangleGreen = GetValue<AccessoryDefinition>("Bow Triangle Green"); } return __bowTriangleGreen; } }
    protected static AccessoryDefinition __bowTriangleMauve;
    public static AccessoryDefinition BowTriangleMauve { get { if (__bowTriangleMauve == null) { __bowTriangleMauve = GetValue<AccessoryDefinition>("Bow Triangle Mauve"); } return __bowTriangleMauve; } }
    protected static AccessoryDefinition __bowTrianglePink;
    public static AccessoryDefinition BowTrianglePink { get { if (__bowTrianglePink == null) { __bowTrianglePink = GetValue<AccessoryDefinition>("Bow Triangle Pink"); } return __bowTrianglePink; } }
    protected static AccessoryDefinition __bowTriangleTeal;
    public static AccessoryDefinition BowTriangleTeal { get { if (__bowTriangleTeal == null) { __bowTriangleTeal = GetValue<AccessoryDefinition>("Bow Triangle Teal"); } return __bowTriangleTeal; } }
    /// <summary>
    /// The numbered brooches come first among the brooches. Keys are "Brooch 0n" plus a suffix of
    /// A, B or Silver, so each number has three entries. The zero-padded number is part of the key.
    /// Brooch01A therefore looks up "Brooch 01 A", and a key written "Brooch 1 A" would be a
    /// different string.
    /// </summary>
    protected static AccessoryDefinition __brooch01A;
    public static AccessoryDefinition Brooch01A { get { if (__brooch01A == null) { __brooch01A = GetValue<AccessoryDefinition>("Brooch 01 A"); } return __brooch01A; } }
    protected static AccessoryDefinition __brooch01B;
    /// <summary>
    /// The suffix is a separate word in the key, "Brooch 01 B", while the property joins it into
    /// Brooch01B. The same rule holds for the 02 and 03 entries below.
    /// </summary>
    public static AccessoryDefinition Brooch01B { get { if (__brooch01B == null) { __brooch01B = GetValue<AccessoryDefinition>("Brooch 01 B"); } return __brooch01B; } }
    protected static AccessoryDefinition __brooch01Silver;
    /// <summary>
    /// The Silver variant of each numbered brooch has its own key, "Brooch 01 Silver", and its own
    /// cache. It is not derived from the A or B entries.
    /// </summary>
    public static AccessoryDefinition Brooch01Silver { get { if (__brooch01Silver == null) { __brooch01Silver = GetValue<AccessoryDefinition>("Brooch 01 Silver"); } return __brooch01Silver; } }
    protected static AccessoryDefinition __brooch02A;
    public static AccessoryDefinition Brooch02A { get { if (__brooch02A == null) { __brooch02A = GetValue<AccessoryDefinition>("Brooch 02 A"); } return __brooch02A; } }
    protected static AccessoryDefinition __brooch02B;
    public static AccessoryDefinition Brooch02B { get { if (__brooch02B == null) { __brooch02B = GetValue<AccessoryDefinition>("Brooch 02 B"); } return __brooch02B; } }
    protected static AccessoryDefinition __brooch02Silver;
    public static AccessoryDefinition Brooch02Silver { get { if (__brooch02Silver == null) { __brooch02Silver = GetValue<AccessoryDefinition>("Brooch 02 Silver"); } return __brooch02Silver; } }
    /// <summary>
    /// Number 03 repeats the A, B, Silver pattern of 01 and 02.
    /// </summary>
    protected static AccessoryDefinition __brooch03A;
    public static AccessoryDefinition Brooch03A { get { if (__brooch03A == null) { __brooch03A = GetValue<AccessoryDefinition>("Brooch 03 A"); } return __brooch03A; } }
    protected static AccessoryDefinition __brooch03B;
    public static AccessoryDefinition Brooch03B { get { if (__brooch03B == null) { __brooch03B = GetValue<AccessoryDefinition>("Brooch 03 B"); } return __brooch03B; } }
    protected static AccessoryDefinition __brooch03Silver;
    public static AccessoryDefinition Brooch03Silver { get { if (__brooch03Silver == null) { __brooch03Silver = GetValue<AccessoryDefinition>("Brooch 03 Silver"); } return __brooch03Silver; } }
    /// <summary>
    /// The named brooches run from here through BroochTurnip. Each key is "Brooch " followed by one
    /// or more words, and the property name joins those words.
    /// </summary>
    protected static AccessoryDefinition __broochAmanita;
    public static AccessoryDefinition BroochAmanita { get { if (__broochAmanita == null) { __broochAmanita = GetValue<AccessoryDefinition>("Brooch Amanita"); } return __broochAmanita; } }
    protected static AccessoryDefinition __broochAngelHeart;
    public static AccessoryDefinition BroochAngelHeart { get { if (__broochAngelHeart == null) { __broochAngelHeart = GetValue<AccessoryDefinition>("Brooch Angel Heart"); } return __broochAngelHeart; } }
    protected static AccessoryDefinition __broochAubergine;
    public static AccessoryDefinition BroochAubergine { get { if (__broochAubergine == null) { __broochAubergine = GetValue<AccessoryDefinition>("Brooch Aubergine"); } return __broochAubergine; } }
    protected static AccessoryDefinition __broochBarbara;
    public static AccessoryDefinition BroochBarbara { get { if (__broochBarbara == null) { __broochBarbara = GetValue<AccessoryDefinition>("Brooch Barbara"); } return __broochBarbara; } }
    protected static AccessoryDefinition __broochBerry;
    public static AccessoryDefinition BroochBerry { get { if (__broochBerry == null) { __broochBerry = GetValue<AccessoryDefinition>("Brooch Berry"); } return __broochBerry; } }
    /// <summary>
    /// BroochBerry and BroochBerryBush look up "Brooch Berry" and "Brooch Berry Bush". The keys are
    /// unrelated strings as far as this class is concerned, and each getter fills only its own
    /// field.
    /// </summary>
    protected static AccessoryDefinition __broochBerryBush;
    public static AccessoryDefinition BroochBerryBush { get { if (__broochBerryBush == null) { __broochBerryBush = GetValue<AccessoryDefinition>("Brooch Berry Bush"); } return __broochBerryBush; } }
    protected static AccessoryDefinition __broochBroccolini;
    public static AccessoryDefinition BroochBroccolini { get { if (__broochBroccolini == null) { __broochBroccolini = GetValue<AccessoryDefinition>("Brooch Broccolini"); } return __broochBroccolini; } }
    protected static AccessoryDefinition __broochCarrot;
    public static AccessoryDefinition BroochCarrot { get { if (__broochCarrot == null) { __broochCarrot = GetValue<AccessoryDefinition>("Brooch Carrot"); } return __broochCarrot; } }
    protected static AccessoryDefinition __broochDebutanteSnail;
    public static AccessoryDefinition BroochDebutanteSnail { get { if (__broochDebutanteSnail == null) { __broochDebutanteSnail = GetValue<AccessoryDefinition>("Brooch Debutante Snail"); } return __broochDebutanteSnail; } }
    protected static AccessoryDefinition __broochDemeter;
    public static AccessoryDefinition BroochDemeter { get { if (__broochDemeter == null) { __broochDemeter = GetValue<AccessoryDefinition>("Brooch Demeter"); } return __broochDemeter; } }
    protected static AccessoryDefinition __broochDoodleDoo;
    public static AccessoryDefinition BroochDoodleDoo { get { if (__broochDoodleDoo == null) { __broochDoodleDoo = GetValue<AccessoryDefinition>("Brooch Doodle Doo"); } return __broochDoodleDoo; } }
    protected static AccessoryDefinition __broochHelios;
    public static AccessoryDefinition BroochHelios { get { if (__broochHelios == null) { __broochHelios = GetValue<AccessoryDefinition>("Brooch Helios"); } return __broochHelios; } }
    protected static AccessoryDefinition __broochKaleidoscopeStar;
    public static AccessoryDefinition BroochKaleidoscopeStar { get { if (__broochKaleidoscopeStar == null) { __broochKaleidoscopeStar = GetValue<AccessoryDefinition>("Brooch Kaleidoscope Star"); } return __broochKaleidoscopeStar; } }
    /// <summary>
    /// The key "Brooch Late Lovers Eye" has no apostrophe. Unlike the "Trim Widow's Lace" key
    /// further down, it is passed exactly as written.
    /// </summary>
    protected static AccessoryDefinition __broochLateLoversEye;
    public static AccessoryDefinition BroochLateLoversEye { get { if (__broochLateLoversEye == null) { __broochLateLoversEye = GetValue<AccessoryDefinition>("Brooch Late Lovers Eye"); } return __broochLateLoversEye; } }
    protected static AccessoryDefinition __broochMielie;
    public static AccessoryDefinition BroochMielie { get { if (__broochMielie == null) { __broochMielie = GetValue<AccessoryDefinition>("Brooch Mielie"); } return __broochMielie; } }
    protected static AccessoryDefinition __broochNouveauGinko;
    public static AccessoryDefinition BroochNouveauGinko { get { if (__broochNouveauGinko == null) { __broochNouveauGinko = GetValue<AccessoryDefinition>("Brooch Nouveau Ginko"); } return __broochNouveauGinko; } }
    /// <summary>
    /// The word Brooch appears twice in both the key "Brooch Onyx Bat Brooch" and the property name
    /// BroochOnyxBatBrooch. Code reading this entry must use the property as it stands.
    /// </summary>
    protected static AccessoryDefinition __broochOnyxBatBrooch;
    public static AccessoryDefinition BroochOnyxBatBrooch { get { if (__broochOnyxBatBrooch == null) { __broochOnyxBatBrooch = GetValue<AccessoryDefinition>("Brooch Onyx Bat Brooch"); } return __broochOnyxBatBrooch; } }
    protected static AccessoryDefinition __broochOpalSwan;
    public static AccessoryDefinition BroochOpalSwan { get { if (__broochOpalSwan == null) { __broochOpalSwan = GetValue<AccessoryDefinition>("Brooch Opal Swan"); } return __broochOpalSwan; } }
    protected static AccessoryDefinition __broochPassionateEye;
    public static AccessoryDefinition BroochPassionateEye { get { if (__broochPassionateEye == null) { __broochPassionateEye = GetValue<AccessoryDefinition>("Brooch Passionate Eye"); } return __broochPassionateEye; } }
    protected static AccessoryDefinition __broochSarcophagus;
    public static AccessoryDefinition BroochSarcophagus { get { if (__broochSarcophagus == null) { __broochSarcophagus = GetValue<AccessoryDefinition>("Brooch Sarcophagus"); } return __broochSarcophagus; } }
    protected static AccessoryDefinition __broochStarburst;
    public static AccessoryDefinition BroochStarburst { get { if (__broochStarburst == null) { __broochStarburst = GetValue<AccessoryDefinition>("Brooch Starburst"); } return __broochStarburst; } }
    protected static AccessoryDefinition __broochSwanReflection;
    public static AccessoryDefinition BroochSwanReflection { get { if (__broochSwanReflection == null) { __broochSwanReflection = GetValue<AccessoryDefinition>("Brooch Swan Reflection"); } return __broochSwanReflection; } }
    protected static AccessoryDefinition __broochTurnip;
    public static AccessoryDefinition BroochTurnip { get { if (__broochTurnip == null) { __broochTurnip = GetValue<AccessoryDefinition>("Brooch Turnip"); } return __broochTurnip; } }
    /// <summary>
    /// The buttons start here and run through ButtonWiggle. Keys begin "Button ". The first three
    /// are numbered "Button Eclectic Noir 01" to "03", with the zero-padded number kept in the key.
    /// </summary>
    protected static AccessoryDefinition __buttonEclecticNoir01;
    public static AccessoryDefinition ButtonEclecticNoir01 { get { if (__buttonEclecticNoir01 == null) { __buttonEclecticNoir01 = GetValue<AccessoryDefinition>("Button Eclectic Noir 01"); } return __buttonEclecticNoir01; } }
    protected static AccessoryDefinition __buttonEclecticNoir02;
    public static AccessoryDefinition ButtonEclecticNoir02 { get { if (__buttonEclecticNoir02 == null) { __buttonEclecticNoir02 = GetValue<AccessoryDefinition>("Button Eclectic Noir 02"); } return __buttonEclecticNoir02; } }
    protected static AccessoryDefinition __buttonEclecticNoir03;
    public static AccessoryDefinition ButtonEclecticNoir03 { get { if (__buttonEclecticNoir03 == null) { __buttonEclecticNoir03 = GetValue<AccessoryDefinition>("Button Eclectic Noir 03"); } return __buttonEclecticNoir03; } }
    /// <summary>
    /// The "Button Novelty Tiny" set has four entries keyed by a final word: Cabbage, Carrot, Chick
    /// and Sheep.
    /// </summary>
    protected static AccessoryDefinition __buttonNoveltyTinyCabbage;
    public static AccessoryDefinition ButtonNoveltyTinyCabbage { get { if (__buttonNoveltyTinyCabbage == null) { __buttonNoveltyTinyCabbage = GetValue<AccessoryDefinition>("Button Novelty Tiny Cabbage"); } return __buttonNoveltyTinyCabbage; } }
    protected static AccessoryDefinition __buttonNoveltyTinyCarrot;
    public static AccessoryDefinition ButtonNoveltyTinyCarrot { get { if (__buttonNoveltyTinyCarrot == null) { __buttonNoveltyTinyCarrot = GetValue<AccessoryDefinition>("Button Novelty Tiny Carrot"); } return __buttonNoveltyTinyCarrot; } }
    protected static AccessoryDefinition __buttonNoveltyTinyChick;
    public static AccessoryDefinition ButtonNoveltyTinyChick { get { if (__buttonNoveltyTinyChick == null) { __buttonNoveltyTinyChick = GetValue<AccessoryDefinition>("Button Novelty Tiny Chick"); } return __buttonNoveltyTinyChick; } }
    protected static AccessoryDefinition __buttonNoveltyTinySheep;
    public static AccessoryDefinition ButtonNoveltyTinySheep { get { if (__buttonNoveltyTinySheep == null) { __buttonNoveltyTinySheep = GetValue<AccessoryDefinition>("Button Novelty Tiny Sheep"); } return __buttonNoveltyTinySheep; } }
    /// <summary>
    /// The round buttons use a letter after "Round", such as "Button Round A Black". The letter
    /// groups A, B and C each carry their own colour or material words. Each combination is a
    /// separate key and a separate cache field.
    /// </summary>
    protected static AccessoryDefinition __buttonRoundABlack;
    public static AccessoryDefinition ButtonRoundABlack { get { if (__buttonRoundABlack == null) { __buttonRoundABlack = GetValue<AccessoryDefinition>("Button Round A Black"); } return __buttonRoundABlack; } }
    protected static AccessoryDefinition __buttonRoundABronze;
    public static AccessoryDefinition ButtonRoundABronze { get { if (__buttonRoundABronze == null) { __buttonRoundABronze = GetValue<AccessoryDefinition>("Button Round A Bronze"); } return __buttonRoundABronze; } }
    protected static AccessoryDefinition __buttonRoundARed;
    public static AccessoryDefinition ButtonRoundARed { get { if (__buttonRoundARed == null) { __buttonRoundARed = GetValue<AccessoryDefinition>("Button Round A Red"); } return __buttonRoundARed; } }
    protected static AccessoryDefinition __buttonRoundAWhite;
    public static AccessoryDefinition ButtonRoundAWhite { get { if (__buttonRoundAWhite == null) { __buttonRoundAWhite = GetValue<AccessoryDefinition>("Button Round A White"); } return __buttonRoundAWhite; } }
    protected static AccessoryDefinition __buttonRoundBBrass;
    public static AccessoryDefinition ButtonRoundBBrass { get { if (__buttonRoundBBrass == null) { __buttonRoundBBrass = GetValue<AccessoryDefinition>("Button Round B Brass"); } return __buttonRoundBBrass; } }
    protected static AccessoryDefinition __buttonRoundBCopper;
    public static AccessoryDefinition ButtonRoundBCopper { get { if (__buttonRoundBCopper == null) { __buttonRoundBCopper = GetValue<AccessoryDefinition>("Button Round B Copper"); } return __buttonRoundBCopper; } }
    protected static AccessoryDefinition __buttonRoundBWood;
    public static AccessoryDefinition ButtonRoundBWood { get { if (__buttonRoundBWood == null) { __buttonRoundBWood = GetValue<AccessoryDefinition>("Button Round B Wood"); } return __buttonRoundBWood; } }
    protected static AccessoryDefinition __buttonRoundCBrass;
    public static AccessoryDefinition ButtonRoundCBrass { get { if (__buttonRoundCBrass == null) { __buttonRoundCBrass = GetValue<AccessoryDefinition>("Button Round C Brass"); } return __buttonRoundCBrass; } }
    /// <summary>
    /// The C group's second key has two words after the letter, "Button Round C Red Copper". The
    /// property name joins them into ButtonRoundCRedCopper.
    /// </summary>
    protected static AccessoryDefinition __buttonRoundCRedCopper;
    public static AccessoryDefinition ButtonRoundCRedCopper { get { if (__buttonRoundCRedCopper == null) { __buttonRoundCRedCopper = GetValue<AccessoryDefinition>("Button Round C Red Copper"); } return __buttonRoundCRedCopper; } }
    /// <summary>
    /// The embroidered round buttons are numbered 01 to 09, with the zero-padded number in each
    /// key. ButtonRoundEmbroidered01 looks up "Button Round Embroidered 01", and so on up to 09.
    /// </summary>
    protected static AccessoryDefinition __buttonRoundEmbroidered01;
    public static AccessoryDefinition ButtonRoundEmbroidered01 { get { if (__buttonRoundEmbroidered01 == null) { __buttonRoundEmbroidered01 = GetValue<AccessoryDefinition>("Button Round Embroidered 01"); } return __buttonRoundEmbroidered01; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered02;
    public static AccessoryDefinition ButtonRoundEmbroidered02 { get { if (__buttonRoundEmbroidered02 == null) { __buttonRoundEmbroidered02 = GetValue<AccessoryDefinition>("Button Round Embroidered 02"); } return __buttonRoundEmbroidered02; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered03;
    public static AccessoryDefinition ButtonRoundEmbroidered03 { get { if (__buttonRoundEmbroidered03 == null) { __buttonRoundEmbroidered03 = GetValue<AccessoryDefinition>("Button Round Embroidered 03"); } return __buttonRoundEmbroidered03; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered04;
    public static AccessoryDefinition ButtonRoundEmbroidered04 { get { if (__buttonRoundEmbroidered04 == null) { __buttonRoundEmbroidered04 = GetValue<AccessoryDefinition>("Button Round Embroidered 04"); } return __buttonRoundEmbroidered04; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered05;
    public static AccessoryDefinition ButtonRoundEmbroidered05 { get { if (__buttonRoundEmbroidered05 == null) { __buttonRoundEmbroidered05 = GetValue<AccessoryDefinition>("Button Round Embroidered 05"); } return __buttonRoundEmbroidered05; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered06;
    public static AccessoryDefinition ButtonRoundEmbroidered06 { get { if (__buttonRoundEmbroidered06 == null) { __buttonRoundEmbroidered06 = GetValue<AccessoryDefinition>("Button Round Embroidered 06"); } return __buttonRoundEmbroidered06; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered07;
    public static AccessoryDefinition ButtonRoundEmbroidered07 { get { if (__buttonRoundEmbroidered07 == null) { __buttonRoundEmbroidered07 = GetValue<AccessoryDefinition>("Button Round Embroidered 07"); } return __buttonRoundEmbroidered07; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered08;
    public static AccessoryDefinition ButtonRoundEmbroidered08 { get { if (__buttonRoundEmbroidered08 == null) { __buttonRoundEmbroidered08 = GetValue<AccessoryDefinition>("Button Round Embroidered 08"); } return __buttonRoundEmbroidered08; } }
    protected static AccessoryDefinition __buttonRoundEmbroidered09;
    public static AccessoryDefinition ButtonRoundEmbroidered09 { get { if (__buttonRoundEmbroidered09 == null) { __buttonRoundEmbroidered09 = GetValue<AccessoryDefinition>("Button Round Embroidered 09"); } return __buttonRoundEmbroidered09; } }
    /// <summary>
    /// The round buttons end before this. "Button Rubique" follows them because "Ru" sorts after
    /// "Ro". The entries then continue with the Shank, Square, Velvet, Wavecrest and Wiggle
    /// buttons.
    /// </summary>
    protected static AccessoryDefinition __buttonRubique;
    public static AccessoryDefinition ButtonRubique { get { if (__buttonRubique == null) { __buttonRubique = GetValue<AccessoryDefinition>("Button Rubique"); } return __buttonRubique; } }
    protected static AccessoryDefinition __buttonShankCopper;
    public static AccessoryDefinition ButtonShankCopper { get { if (__buttonShankCopper == null) { __buttonShankCopper = GetValue<AccessoryDefinition>("Button Shank Copper"); } return __buttonShankCopper; } }
    /// <summary>
    /// The square buttons reuse the letter scheme: "Button Square B Brass", "Button Square D Brass"
    /// and "Button Square E Copper". Only the letters present here have properties.
    /// </summary>
    protected static AccessoryDefinition __buttonSquareBBrass;
    public static AccessoryDefinition ButtonSquareBBrass { get { if (__buttonSquareBBrass == null) { __buttonSquareBBrass = GetValue<AccessoryDefinition>("Button Square B Brass"); } return __buttonSquareBBrass; } }
    protected static AccessoryDefinition __buttonSquareDBrass;
    public static AccessoryDefinition ButtonSquareDBrass { get { if (__buttonSquareDBrass == null) { __buttonSquareDBrass = GetValue<AccessoryDefinition>("Button Square D Brass"); } return __buttonSquareDBrass; } }
    protected static AccessoryDefinition __buttonSquareECopper;
    public static AccessoryDefinition ButtonSquareECopper { get { if (__buttonSquareECopper == null) { __buttonSquareECopper = GetValue<AccessoryDefinition>("Button Square E Copper"); } return __buttonSquareECopper; } }
    protected static AccessoryDefinition __buttonVelvetMillipedeBlack;
    public static AccessoryDefinition ButtonVelvetMillipedeBlack { get { if (__buttonVelvetMillipedeBlack == null) { __buttonVelvetMillipedeBlack = GetValue<AccessoryDefinition>("Button Velvet Millipede Black"); } return __buttonVelvetMillipedeBlack; } }
    protected static AccessoryDefinition __buttonWavecrestPink;
    public static AccessoryDefinition ButtonWavecrestPink { get { if (__buttonWavecrestPink == null) { __buttonWavecrestPink = GetValue<AccessoryDefinition>("Button Wavecrest Pink"); } return __buttonWavecrestPink; } }
    protected static AccessoryDefinition __buttonWavecrestWhite;
    public static AccessoryDefinition ButtonWavecrestWhite { get { if (__buttonWavecrestWhite == null) { __buttonWavecrestWhite = GetValue<AccessoryDefinition>("Button Wavecrest White"); } return __buttonWavecrestWhite; } }
    protected static AccessoryDefinition __buttonWiggle;
    public static AccessoryDefinition ButtonWiggle { get { if (__buttonWiggle == null) { __buttonWiggle = GetValue<AccessoryDefinition>("Button Wiggle"); } return __buttonWiggle; } }
    /// <summary>
    /// The clasps are three entries: the key "Clasp" on its own, then "Clasp Hand" and "Clasp
    /// Silver". The shortest key is an ordinary entry like the others, with its own cache field.
    /// </summary>
    protected static AccessoryDefinition __clasp;
    public static AccessoryDefinition Clasp { get { if (__clasp == null) { __clasp = GetValue<AccessoryDefinition>("Clasp"); } return __clasp; } }
    protected static AccessoryDefinition __claspHand;
    public static AccessoryDefinition ClaspHand { get { if (__claspHand == null) { __claspHand = GetValue<AccessoryDefinition>("Clasp Hand"); } return __claspHand; } }
    protected static AccessoryDefinition __claspSilver;
    public static AccessoryDefinition ClaspSilver { get { if (__claspSilver == null) { __claspSilver = GetValue<AccessoryDefinition>("Clasp Silver"); } return __claspSilver; } }
    /// <summary>
    /// The "Feather A" colours run from here to FeatherAWhite. One "Feather B" entry,
    /// FeatherBPeacock, follows. The letter is a separate word in each key, as in "Feather A
    /// Black".
    /// </summary>
    protected static AccessoryDefinition __featherABlack;
    public static AccessoryDefinition FeatherABlack { get { if (__featherABlack == null) { __featherABlack = GetValue<AccessoryDefinition>("Feather A Black"); } return __featherABlack; } }
    protected static AccessoryDefinition __featherABlue;
    public static AccessoryDefinition FeatherABlue { get { if (__featherABlue == null) { __featherABlue = GetValue<AccessoryDefinition>("Feather A Blue"); } return __featherABlue; } }
    protected static AccessoryDefinition __featherAGreen;
    public static AccessoryDefinition FeatherAGreen { get { if (__featherAGreen == null) { __featherAGreen = GetValue<AccessoryDefinition>("Feather A Green"); } return __featherAGreen; } }
    protected static AccessoryDefinition __featherAOrange;
    public static AccessoryDefinition FeatherAOrange { get { if (__featherAOrange == null) { __featherAOrange = GetValue<AccessoryDefinition>("Feather A Orange"); } return __featherAOrange; } }
    protected static AccessoryDefinition __featherAPink;
    public static AccessoryDefinition FeatherAPink { get { if (__featherAPink == null) { __featherAPink = GetValue<AccessoryDefinition>("Feather A Pink"); } return __featherAPink; } }
    protected static AccessoryDefinition __featherAPurple;
    public static AccessoryDefinition FeatherAPurple { get { if (__featherAPurple == null) { __featherAPurple = GetValue<AccessoryDefinition>("Feather A Purple"); } return __featherAPurple; } }
    protected static AccessoryDefinition __featherARed;
    public static AccessoryDefinition FeatherARed { get { if (__featherARed == null) { __featherARed = GetValue<AccessoryDefinition>("Feather A Red"); } return __featherARed; } }
    protected static AccessoryDefinition __featherAWhite;
    public static AccessoryDefinition FeatherAWhite { get { if (__featherAWhite == null) { __featherAWhite = GetValue<AccessoryDefinition>("Feather A White"); } return __featherAWhite; } }
    protected static AccessoryDefinition __featherBPeacock;
    public static AccessoryDefinition FeatherBPeacock { get { if (__featherBPeacock == null) { __featherBPeacock = GetValue<AccessoryDefinition>("Feather B Peacock"); } return __featherBPeacock; } }
    /// <summary>
    /// "Flared Bell Gold" and "Flared Bell Silver" here are different keys from "Trim Flared Bell
    /// Gold" and "Trim Flared Bell Silver" further down. The two pairs are separate entries with
    /// separate caches.
    /// </summary>
    protected static AccessoryDefinition __flaredBellGold;
    public static AccessoryDefinition FlaredBellGold { get { if (__flaredBellGold == null) { __flaredBellGold = GetValue<AccessoryDefinition>("Flared Bell Gold"); } return __flaredBellGold; } }
    protected static AccessoryDefinition __flaredBellSilver;
    public static AccessoryDefinition FlaredBellSilver { get { if (__flaredBellSilver == null) { __flaredBellSilver = GetValue<AccessoryDefinition>("Flared Bell Silver"); } return __flaredBellSilver; } }
    /// <summary>
    /// The "Flower Button" and "Flower Silk" entries start here. "Flower Silk ..." keys are
    /// distinct from the "Silk Daisy ..." and "Silk Flower ..." keys further down, whose words come
    /// in the other order.
    /// </summary>
    protected static AccessoryDefinition __flowerButtonBlack;
    public static AccessoryDefinition FlowerButtonBlack { get { if (__flowerButtonBlack == null) { __flowerButtonBlack = GetValue<AccessoryDefinition>("Flower Button Black"); } return __flowerButtonBlack; } }
    protected static AccessoryDefinition __flowerButtonWhite;
    public static AccessoryDefinition FlowerButtonWhite { get { if (__flowerButtonWhite == null) { __flowerButtonWhite = GetValue<AccessoryDefinition>("Flower Button White"); } return __flowerButtonWhite; } }
    protected static AccessoryDefinition __flowerSilkDaisy;
    public static AccessoryDefinition FlowerSilkDaisy { get { if (__flowerSilkDaisy == null) { __flowerSilkDaisy = GetValue<AccessoryDefinition>("Flower Silk Daisy"); } return __flowerSilkDaisy; } }
    protected static AccessoryDefinition __flowerSilkMorningGlory;
    public static AccessoryDefinition FlowerSilkMorningGlory { get { if (__flowerSilkMorningGlory == null) { __flowerSilkMorningGlory = GetValue<AccessoryDefinition>("Flower Silk Morning Glory"); } return __flowerSilkMorningGlory; } }
    protected static AccessoryDefinition __flowerSilkSunflower;
    public static AccessoryDefinition FlowerSilkSunflower { get { if (__flowerSilkSunflower == null) { __flowerSilkSunflower = GetValue<AccessoryDefinition>("Flower Silk Sunflower"); } return __flowerSilkSunflower; } }
    /// <summary>
    /// ForbiddenCube is a single entry with the two-word key "Forbidden Cube". It behaves like
    /// every other named getter.
    /// </summary>
    protected static AccessoryDefinition __forbiddenCube;
    public static AccessoryDefinition ForbiddenCube { get { if (__forbiddenCube == null) { __forbiddenCube = GetValue<AccessoryDefinition>("Forbidden Cube"); } return __forbiddenCube; } }
    /// <summary>
    /// The jewels run from here through JewelSquareSapphire. Keys are "Jewel " plus a shape word
    /// and a stone word, for example "Jewel Oblong Jade".
    /// </summary>
    protected static AccessoryDefinition __jewelOblongJade;
    public static AccessoryDefinition JewelOblongJade { get { if (__jewelOblongJade == null) { __jewelOblongJade = GetValue<AccessoryDefinition>("Jewel Oblong Jade"); } return __jewelOblongJade; } }
    protected static AccessoryDefinition __jewelOblongRuby;
    public static AccessoryDefinition JewelOblongRuby { get { if (__jewelOblongRuby == null) { __jewelOblongRuby = GetValue<AccessoryDefinition>("Jewel Oblong Ruby"); } return __jewelOblongRuby; } }
    protected static AccessoryDefinition __jewelSpherePearl;
    public static AccessoryDefinition JewelSpherePearl { get { if (__jewelSpherePearl == null) { __jewelSpherePearl = GetValue<AccessoryDefinition>("Jewel Sphere Pearl"); } return __jewelSpherePearl; } }
    protected static AccessoryDefinition __jewelSquareAmethyst;
    public static AccessoryDefinition JewelSquareAmethyst { get { if (__jewelSquareAmethyst == null) { __jewelSquareAmethyst = GetValue<AccessoryDefinition>("Jewel Square Amethyst"); } return __jewelSquareAmethyst; } }
    protected static AccessoryDefinition __jewelSquareDiamond;
    public static AccessoryDefinition JewelSquareDiamond { get { if (__jewelSquareDiamond == null) { __jewelSquareDiamond = GetValue<AccessoryDefinition>("Jewel Square Diamond"); } return __jewelSquareDiamond; } }
    /// <summary>
    /// This key is written "Jewel Square JAde" with a capital A, and the property name
    /// JewelSquareJAde copies that casing. GetValue receives the literal exactly as it stands. So
    /// this entry's key does not share the spelling of "Jewel Oblong Jade" above.
    /// </summary>
    protected static AccessoryDefinition __jewelSquareJAde;
    public static AccessoryDefinition JewelSquareJAde { get { if (__jewelSquareJAde == null) { __jewelSquareJAde = GetValue<AccessoryDefinition>("Jewel Square JAde"); } return __jewelSquareJAde; } }
    protected static AccessoryDefinition __jewelSquareSapphire;
    public static AccessoryDefinition JewelSquareSapphire { get { if (__jewelSquareSapphire == null) { __jewelSquareSapphire = GetValue<AccessoryDefinition>("Jewel Square Sapphire"); } return __jewelSquareSapphire; } }
    /// <summary>
    /// "Jingle Bell Gold" and "Jingle Bell Silver" are separate from the "Trim Jingle Bell" pair
    /// near the end. Each of the four has its own key and cache.
    /// </summary>
    protected static AccessoryDefinition __jingleBellGold;
    public static AccessoryDefinition JingleBellGold { get { if (__jingleBellGold == null) { __jingleBellGold = GetValue<AccessoryDefinition>("Jingle Bell Gold"); } return __jingleBellGold; } }
    protected static AccessoryDefinition __jingleBellSilver;
    public static AccessoryDefinition JingleBellSilver { get { if (__jingleBellSilver == null) { __jingleBellSilver = GetValue<AccessoryDefinition>("Jingle Bell Silver"); } return __jingleBellSilver; } }
    /// <summary>
    /// The RibbonBow keys join the first two words with no space: this getter looks up "RibbonBow
    /// Black", not "Ribbon Bow Black". The property name RibbonBowBlack happens to match the key
    /// with its one space removed. Adding a colour means copying that spacing exactly in the
    /// literal.
    /// </summary>
    protected static AccessoryDefinition __ribbonBowBlack;
    public static AccessoryDefinition RibbonBowBlack { get { if (__ribbonBowBlack == null) { __ribbonBowBlack = GetValue<AccessoryDefinition>("RibbonBow Black"); } return __ribbonBowBlack; } }
    protected static AccessoryDefinition __ribbonBowCopper;
    public static AccessoryDefinition RibbonBowCopper { get { if (__ribbonBowCopper == null) { __ribbonBowCopper = GetValue<AccessoryDefinition>("RibbonBow Copper"); } return __ribbonBowCopper; } }
    protected static AccessoryDefinition __ribbonBowGreen;
    public static AccessoryDefinition RibbonBowGreen { get { if (__ribbonBowGreen == null) { __ribbonBowGreen = GetValue<AccessoryDefinition>("RibbonBow Green"); } return __ribbonBowGreen; } }
    protected static AccessoryDefinition __ribbonBowPink;
    public static AccessoryDefinition RibbonBowPink { get { if (__ribbonBowPink == null) { __ribbonBowPink = GetValue<AccessoryDefinition>("RibbonBow Pink"); } return __ribbonBowPink; } }
    protected static AccessoryDefinition __ribbonBowPurple;
    public static AccessoryDefinition RibbonBowPurple { get { if (__ribbonBowPurple == null) { __ribbonBowPurple = GetValue<AccessoryDefinition>("RibbonBow Purple"); } return __ribbonBowPurple; } }
    protected static AccessoryDefinition __ribbonBowRed;
    public static AccessoryDefinition RibbonBowRed { get { if (__ribbonBowRed == null) { __ribbonBowRed = GetValue<AccessoryDefinition>("RibbonBow Red"); } return __ribbonBowRed; } }
    protected static AccessoryDefinition __ribbonBowYellow;
    public static AccessoryDefinition RibbonBowYellow { get { if (__ribbonBowYellow == null) { __ribbonBowYellow = GetValue<AccessoryDefinition>("RibbonBow Yellow"); } return __ribbonBowYellow; } }
    /// <summary>
    /// The "Silk Daisy" colours run from here to SilkDaisyYellow, one key per colour word.
    /// </summary>
    protected static AccessoryDefinition __silkDaisyLilac;
    public static AccessoryDefinition SilkDaisyLilac { get { if (__silkDaisyLilac == null) { __silkDaisyLilac = GetValue<AccessoryDefinition>("Silk Daisy Lilac"); } return __silkDaisyLilac; } }
    protected static AccessoryDefinition __silkDaisyMagenta;
    public static AccessoryDefinition SilkDaisyMagenta { get { if (__silkDaisyMagenta == null) { __silkDaisyMagenta = GetValue<AccessoryDefinition>("Silk Daisy Magenta"); } return __silkDaisyMagenta; } }
    protected static AccessoryDefinition __silkDaisyOrange;
    public static AccessoryDefinition SilkDaisyOrange { get { if (__silkDaisyOrange == null) { __silkDaisyOrange = GetValue<AccessoryDefinition>("Silk Daisy Orange"); } return __silkDaisyOrange; } }
    protected static AccessoryDefinition __silkDaisyPink;
    public static AccessoryDefinition SilkDaisyPink { get { if (__silkDaisyPink == null) { __silkDaisyPink = GetValue<AccessoryDefinition>("Silk Daisy Pink"); } return __silkDaisyPink; } }
    protected static AccessoryDefinition __silkDaisyRed;
    public static AccessoryDefinition SilkDaisyRed { get { if (__silkDaisyRed == null) { __silkDaisyRed = GetValue<AccessoryDefinition>("Silk Daisy Red"); } return __silkDaisyRed; } }
    protected static AccessoryDefinition __silkDaisyYellow;
    public static AccessoryDefinition SilkDaisyYellow { get { if (__silkDaisyYellow == null) { __silkDaisyYellow = GetValue<AccessoryDefinition>("Silk Daisy Yellow"); } return __silkDaisyYellow; } }
    /// <summary>
    /// The "Silk Flower A" colours start here. The letter is a word of its own in the key, "Silk
    /// Flower A Azure". Groups B and C follow with their own colour lists.
    /// </summary>
    protected static AccessoryDefinition __silkFlowerAAzure;
    public static AccessoryDefinition SilkFlowerAAzure { get { if (__silkFlowerAAzure == null) { __silkFlowerAAzure = GetValue<AccessoryDefinition>("Silk Flower A Azure"); } return __silkFlowerAAzure; } }
    protected static AccessoryDefinition __silkFlowerACornflowerBlue;
    public static AccessoryDefinition SilkFlowerACornflowerBlue { get { if (__silkFlowerACornflowerBlue == null) { __silkFlowerACornflowerBlue = GetValue<AccessoryDefinition>("Silk Flower A Cornflower Blue"); } return __silkFlowerACornflowerBlue; } }
    /// <summary>
    /// This key is spelled "Silk Flower A Fuschia", while the Trim 9 piping entry further down uses
    /// "Trim 9 Piping Fuchsia". Each getter passes its own literal, and the two are independent
    /// entries.
    /// </summary>
    protected static AccessoryDefinition __silkFlowerAFuschia;
    public static AccessoryDefinition SilkFlowerAFuschia { get { if (__silkFlowerAFuschia == null) { __silkFlowerAFuschia = GetValue<AccessoryDefinition>("Silk Flower A Fuschia"); } return __silkFlowerAFuschia; } }
    protected static AccessoryDefinition __silkFlowerAPink;
    public static AccessoryDefinition SilkFlowerAPink { get { if (__silkFlowerAPink == null) { __silkFlowerAPink = GetValue<AccessoryDefinition>("Silk Flower A Pink"); } return __silkFlowerAPink; } }
    protected static AccessoryDefinition __silkFlowerAProsecco;
    public static AccessoryDefinition SilkFlowerAProsecco { get { if (__silkFlowerAProsecco == null) { __silkFlowerAProsecco = GetValue<AccessoryDefinition>("Silk Flower A Prosecco"); } return __silkFlowerAProsecco; } }
    protected static AccessoryDefinition __silkFlowerAWhite;
    public static AccessoryDefinition SilkFlowerAWhite { get { if (__silkFlowerAWhite == null) { __silkFlowerAWhite = GetValue<AccessoryDefinition>("Silk Flower A White"); } return __silkFlowerAWhite; } }
    protected static AccessoryDefinition __silkFlowerAWisteria;
    public static AccessoryDefinition SilkFlowerAWisteria { get { if (__silkFlowerAWisteria == null) { __silkFlowerAWisteria = GetValue<AccessoryDefinition>("Silk Flower A Wisteria"); } return __silkFlowerAWisteria; } }
    /// <summary>
    /// The "Silk Flower B" group starts here and runs through SilkFlowerBRoyalTeal.
    /// </summary>
    protected static AccessoryDefinition __silkFlowerBAmethyst;
    public static AccessoryDefinition SilkFlowerBAmethyst { get { if (__silkFlowerBAmethyst == null) { __silkFlowerBAmethyst = GetValue<AccessoryDefinition>("Silk Flower B Amethyst"); } return __silkFlowerBAmethyst; } }
    protected static AccessoryDefinition __silkFlowerBBlack;
    public static AccessoryDefinition SilkFlowerBBlack { get { if (__silkFlowerBBlack == null) { __silkFlowerBBlack = GetValue<AccessoryDefinition>("Silk Flower B Black"); } return __silkFlowerBBlack; } }
    protected static AccessoryDefinition __silkFlowerBBlue;
    public static AccessoryDefinition SilkFlowerBBlue { get { if (__silkFlowerBBlue == null) { __silkFlowerBBlue = GetValue<AccessoryDefinition>("Silk Flower B Blue"); } return __silkFlowerBBlue; } }
    protected static AccessoryDefinition __silkFlowerBGold;
    public static AccessoryDefinition SilkFlowerBGold { get { if (__silkFlowerBGold == null) { __silkFlowerBGold = GetValue<AccessoryDefinition>("Silk Flower B Gold"); } return __silkFlowerBGold; } }
    protected static AccessoryDefinition __silkFlowerBPink;
    public static AccessoryDefinition SilkFlowerBPink { get { if (__silkFlowerBPink == null) { __silkFlowerBPink = GetValue<AccessoryDefinition>("Silk Flower B Pink"); } return __silkFlowerBPink; } }
    protected static AccessoryDefinition __silkFlowerBPlum;
    public static AccessoryDefinition SilkFlowerBPlum { get { if (__silkFlowerBPlum == null) { __silkFlowerBPlum = GetValue<AccessoryDefinition>("Silk Flower B Plum"); } return __silkFlowerBPlum; } }
    protected static AccessoryDefinition __silkFlowerBRed;
    public static AccessoryDefinition SilkFlowerBRed { get { if (__silkFlowerBRed == null) { __silkFlowerBRed = GetValue<AccessoryDefinition>("Silk Flower B Red"); } return __silkFlowerBRed; } }
    /// <summary>
    /// Two-word colours keep their space in the key: "Silk Flower B Royal Blue" becomes the
    /// property SilkFlowerBRoyalBlue.
    /// </summary>
    protected static AccessoryDefinition __silkFlowerBRoyalBlue;
    public static AccessoryDefinition SilkFlowerBRoyalBlue { get { if (__silkFlowerBRoyalBlue == null) { __silkFlowerBRoyalBlue = GetValue<AccessoryDefinition>("Silk Flower B Royal Blue"); } return __silkFlowerBRoyalBlue; } }
    protected static AccessoryDefinition __silkFlowerBRoyalTeal;
    public static AccessoryDefinition SilkFlowerBRoyalTeal { get { if (__silkFlowerBRoyalTeal == null) { __silkFlowerBRoyalTeal = GetValue<AccessoryDefinition>("Silk Flower B Royal Teal"); } return __silkFlowerBRoyalTeal; } }
    /// <summary>
    /// The "Silk Flower C" group starts here and runs through SilkFlowerCYellow, six entries keyed
    /// by a single colour word.
    /// </summary>
    protected static AccessoryDefinition __silkFlowerCBlue;
    public static AccessoryDefinition SilkFlowerCBlue { get { if (__silkFlowerCBlue == null) { __silkFlowerCBlue = GetValue<AccessoryDefinition>("Silk Flower C Blue"); } return __silkFlowerCBlue; } }
    protected static AccessoryDefinition __silkFlowerCPink;
    public static AccessoryDefinition SilkFlowerCPink { get { if (__silkFlowerCPink == null) { __silkFlowerCPink = GetValue<AccessoryDefinition>("Silk Flower C Pink"); } return __silkFlowerCPink; } }
    protected static AccessoryDefinition __silkFlowerCPurple;
    public static AccessoryDefinition SilkFlowerCPurple { get { if (__silkFlowerCPurple == null) { __silkFlowerCPurple = GetValue<AccessoryDefinition>("Silk Flower C Purple"); } return __silkFlowerCPurple; } }
    protected static AccessoryDefinition __silkFlowerCRed;
    public static AccessoryDefinition SilkFlowerCRed { get { if (__silkFlowerCRed == null) { __silkFlowerCRed = GetValue<AccessoryDefinition>("Silk Flower C Red"); } return __silkFlowerCRed; } }
    protected static AccessoryDefinition __silkFlowerCTeal;
    public static AccessoryDefinition SilkFlowerCTeal { get { if (__silkFlowerCTeal == null) { __silkFlowerCTeal = GetValue<AccessoryDefinition>("Silk Flower C Teal"); } return __silkFlowerCTeal; } }
    protected static AccessoryDefinition __silkFlowerCYellow;
    public static AccessoryDefinition SilkFlowerCYellow { get { if (__silkFlowerCYellow == null) { __silkFlowerCYellow = GetValue<AccessoryDefinition>("Silk Flower C Yellow"); } return __silkFlowerCYellow; } }
    /// <summary>
    /// The SkinnyBow keys, like RibbonBow, join those two words without a space, as in "SkinnyBow
    /// Amber". They run from here to SkinnyBowViridianGreen. Multi-word colours such as "SkinnyBow
    /// Bordeaux Red" keep the inner space.
    /// </summary>
    protected static AccessoryDefinition __skinnyBowAmber;
    public static AccessoryDefinition SkinnyBowAmber { get { if (__skinnyBowAmber == null) { __skinnyBowAmber = GetValue<AccessoryDefinition>("SkinnyBow Amber"); } return __skinnyBowAmber; } }
    protected static AccessoryDefinition __skinnyBowBlack;
    public static AccessoryDefinition SkinnyBowBlack { get { if (__skinnyBowBlack == null) { __skinnyBowBlack = GetValue<AccessoryDefinition>("SkinnyBow Black"); } return __skinnyBowBlack; } }
    protected static AccessoryDefinition __skinnyBowBordeauxRed;
    public static AccessoryDefinition SkinnyBowBordeauxRed { get { if (__skinnyBowBordeauxRed == null) { __skinnyBowBordeauxRed = GetValue<AccessoryDefinition>("SkinnyBow Bordeaux Red"); } return __skinnyBowBordeauxRed; } }
    protected static AccessoryDefinition __skinnyBowCeladonGreen;
    public static AccessoryDefinition SkinnyBowCeladonGreen { get { if (__skinnyBowCeladonGreen == null) { __skinnyBowCeladonGreen = GetValue<AccessoryDefinition>("SkinnyBow Celadon Green"); } return __skinnyBowCeladonGreen; } }
    protected static AccessoryDefinition __skinnyBowDaffodilYellow;
    public static AccessoryDefinition SkinnyBowDaffodilYellow { get { if (__skinnyBowDaffodilYellow == null) { __skinnyBowDaffodilYellow = GetValue<AccessoryDefinition>("SkinnyBow Daffodil Yellow"); } return __skinnyBowDaffodilYellow; } }
    protected static AccessoryDefinition __skinnyBowGreen;
    public static AccessoryDefinition SkinnyBowGreen { get { if (__skinnyBowGreen == null) { __skinnyBowGreen = GetValue<AccessoryDefinition>("SkinnyBow Green"); } return __skinnyBowGreen; } }
    protected static AccessoryDefinition __skinnyBowHoneyYellow;
    public static AccessoryDefinition SkinnyBowHoneyYellow { get { if (__skinnyBowHoneyYellow == null) { __skinnyBowHoneyYellow = GetValue<AccessoryDefinition>("SkinnyBow Honey Yellow"); } return __skinnyBowHoneyYellow; } }
    protected static AccessoryDefinition __skinnyBowLaurelGreen;
    public static AccessoryDefinition SkinnyBowLaurelGreen { get { if (__skinnyBowLaurelGreen == null) { __skinnyBowLaurelGreen = GetValue<AccessoryDefinition>("SkinnyBow Laurel Green"); } return __skinnyBowLaurelGreen; } }
    protected static AccessoryDefinition __skinnyBowLilac;
    public static AccessoryDefinition SkinnyBowLilac { get { if (__skinnyBowLilac == null) { __skinnyBowLilac = GetValue<AccessoryDefinition>("SkinnyBow Lilac"); } return __skinnyBowLilac; } }
    protected static AccessoryDefinition __skinnyBowMarigoldYellow;
    public static AccessoryDefinition SkinnyBowMarigoldYellow { get { if (__skinnyBowMarigoldYellow == null) { __skinnyBowMarigoldYellow = GetValue<AccessoryDefinition>("SkinnyBow Marigold Yellow"); } return __skinnyBowMarigoldYellow; } }
    protected static AccessoryDefinition __skinnyBowMintGreen;
    public static AccessoryDefinition SkinnyBowMintGreen { get { if (__skinnyBowMintGreen == null) { __skinnyBowMintGreen = GetValue<AccessoryDefinition>("SkinnyBow Mint Green"); } return __skinnyBowMintGreen; } }
    protected static AccessoryDefinition __skinnyBowPeriwinkleBlue;
    public static AccessoryDefinition SkinnyBowPeriwinkleBlue { get { if (__skinnyBowPeriwinkleBlue == null) { __skinnyBowPeriwinkleBlue = GetValue<AccessoryDefinition>("SkinnyBow Periwinkle Blue"); } return __skinnyBowPeriwinkleBlue; } }
    protected static AccessoryDefinition __skinnyBowRaspberry;
    public static AccessoryDefinition SkinnyBowRaspberry { get { if (__skinnyBowRaspberry == null) { __skinnyBowRaspberry = GetValue<AccessoryDefinition>("SkinnyBow Raspberry"); } return __skinnyBowRaspberry; } }
    protected static AccessoryDefinition __skinnyBowRed;
    public static AccessoryDefinition SkinnyBowRed { get { if (__skinnyBowRed == null) { __skinnyBowRed = GetValue<AccessoryDefinition>("SkinnyBow Red"); } return __skinnyBowRed; } }
    protected static AccessoryDefinition __skinnyBowRosewoodPink;
    public static AccessoryDefinition SkinnyBowRosewoodPink { get { if (__skinnyBowRosewoodPink == null) { __skinnyBowRosewoodPink = GetValue<AccessoryDefinition>("SkinnyBow Rosewood Pink"); } return __skinnyBowRosewoodPink; } }
    protected static AccessoryDefinition __skinnyBowTaupe;
    public static AccessoryDefinition SkinnyBowTaupe { get { if (__skinnyBowTaupe == null) { __skinnyBowTaupe = GetValue<AccessoryDefinition>("SkinnyBow Taupe"); } return __skinnyBowTaupe; } }
    protected static AccessoryDefinition __skinnyBowTurquoise;
    public static AccessoryDefinition SkinnyBowTurquoise { get { if (__skinnyBowTurquoise == null) { __skinnyBowTurquoise = GetValue<AccessoryDefinition>("SkinnyBow Turquoise"); } return __skinnyBowTurquoise; } }
    protected static AccessoryDefinition __skinnyBowViridianGreen;
    public static AccessoryDefinition SkinnyBowViridianGreen { get { if (__skinnyBowViridianGreen == null) { __skinnyBowViridianGreen = GetValue<AccessoryDefinition>("SkinnyBow Viridian Green"); } return __skinnyBowViridianGreen; } }
    /// <summary>
    /// The tassels start here. The "Tassel Bulb" colours come first, then the two "Tassel Simple"
    /// colours.
    /// </summary>
    protected static AccessoryDefinition __tasselBulbBlue;
    public static AccessoryDefinition TasselBulbBlue { get { if (__tasselBulbBlue == null) { __tasselBulbBlue = GetValue<AccessoryDefinition>("Tassel Bulb Blue"); } return __tasselBulbBlue; } }
    protected static AccessoryDefinition __tasselBulbMauve;
    public static AccessoryDefinition TasselBulbMauve { get { if (__tasselBulbMauve == null) { __tasselBulbMauve = GetValue<AccessoryDefinition>("Tassel Bulb Mauve"); } return __tasselBulbMauve; } }
    protected static AccessoryDefinition __tasselBulbOrange;
    public static AccessoryDefinition TasselBulbOrange { get { if (__tasselBulbOrange == null) { __tasselBulbOrange = GetValue<AccessoryDefinition>("Tassel Bulb Orange"); } return __tasselBulbOrange; } }
    protected static AccessoryDefinition __tasselSimpleGreen;
    public static AccessoryDefinition TasselSimpleGreen { get { if (__tasselSimpleGreen == null) { __tasselSimpleGreen = GetValue<AccessoryDefinition>("Tassel Simple Green"); } return __tasselSimpleGreen; } }
    protected static AccessoryDefinition __tasselSimpleRed;
    public static AccessoryDefinition TasselSimpleRed { get { if (__tasselSimpleRed == null) { __tasselSimpleRed = GetValue<AccessoryDefinition>("Tassel Simple Red"); } return __tasselSimpleRed; } }
    /// <summary>
    /// This key and property are spelled "Tassle Berry" and TassleBerry, not Tassel. That places
    /// the entry after every "Tassel ..." key in ordinal order. Code must read it through
    /// TassleBerry as spelled.
    /// </summary>
    protected static AccessoryDefinition __tassleBerry;
    public static AccessoryDefinition TassleBerry { get { if (__tassleBerry == null) { __tassleBerry = GetValue<AccessoryDefinition>("Tassle Berry"); } return __tassleBerry; } }
    /// <summary>
    /// The numbered trims start here. Their order follows ordinal string comparison of the keys
    /// rather than numeric order. "Trim 1 ..." comes first because the space after 1 sorts before
    /// the digit 0 of "Trim 10". Then "Trim 10" and "Trim 12" come before "Trim 2", since the
    /// character 1 sorts before 2. Position in this list does not affect any lookup.
    /// </summary>
    protected static AccessoryDefinition __trim1BordeauxRed;
    public static AccessoryDefinition Trim1BordeauxRed { get { if (__trim1BordeauxRed == null) { __trim1BordeauxRed = GetValue<AccessoryDefinition>("Trim 1 Bordeaux Red"); } return __trim1BordeauxRed; } }
    protected static AccessoryDefinition __trim1MidnightBlue;
    public static AccessoryDefinition Trim1MidnightBlue { get { if (__trim1MidnightBlue == null) { __trim1MidnightBlue = GetValue<AccessoryDefinition>("Trim 1 Midnight Blue"); } return __trim1MidnightBlue; } }
    protected static AccessoryDefinition __trim1OliveGreen;
    public static AccessoryDefinition Trim1OliveGreen { get { if (__trim1OliveGreen == null) { __trim1OliveGreen = GetValue<AccessoryDefinition>("Trim 1 Olive Green"); } return __trim1OliveGreen; } }
    protected static AccessoryDefinition __trim1OrchidPink;
    public static AccessoryDefinition Trim1OrchidPink { get { if (__trim1OrchidPink == null) { __trim1OrchidPink = GetValue<AccessoryDefinition>("Trim 1 Orchid Pink"); } return __trim1OrchidPink; } }
    protected static AccessoryDefinition __trim1Teal;
    public static AccessoryDefinition Trim1Teal { get { if (__trim1Teal == null) { __trim1Teal = GetValue<AccessoryDefinition>("Trim 1 Teal"); } return __trim1Teal; } }
    /// <summary>
    /// "Trim 1 ZigZag" keeps its inner capital in both key and property name, and it is the last of
    /// the "Trim 1" entries.
    /// </summary>
    protected static AccessoryDefinition __trim1ZigZag;
    public static AccessoryDefinition Trim1ZigZag { get { if (__trim1ZigZag == null) { __trim1ZigZag = GetValue<AccessoryDefinition>("Trim 1 ZigZag"); } return __trim1ZigZag; } }
    /// <summary>
    /// The "Trim 10" entries are the Floral set of three: Green, Mint Green and White. They appear
    /// after every "Trim 1 ..." entry because of the ordinal ordering noted where the numbered
    /// trims begin.
    /// </summary>
    protected static AccessoryDefinition __trim10FloralGreen;
    public static AccessoryDefinition Trim10FloralGreen { get { if (__trim10FloralGreen == null) { __trim10FloralGreen = GetValue<AccessoryDefinition>("Trim 10 Floral Green"); } return __trim10FloralGreen; } }
    protected static AccessoryDefinition __trim10FloralMintGreen;
    public static AccessoryDefinition Trim10FloralMintGreen { get { if (__trim10FloralMintGreen == null) { __trim10FloralMintGreen = GetValue<AccessoryDefinition>("Trim 10 Floral Mint Green"); } return __trim10FloralMintGreen; } }
    protected static AccessoryDefinition __trim10FloralWhite;
    public static AccessoryDefinition Trim10FloralWhite { get { if (__trim10FloralWhite == null) { __trim10FloralWhite = GetValue<AccessoryDefinition>("Trim 10 Floral White"); } return __trim10FloralWhite; } }
    /// <summary>
    /// The "Trim 12" entries start here and run to Trim12Raspberry. Their keys carry the number 12
    /// as a separate word, for example "Trim 12 Amber Brown".
    /// </summary>
    protected static AccessoryDefinition __trim12AmberBrown;
    public static AccessoryDefinition Trim12AmberBrown { get { if (__trim12AmberBrown == null) { __trim12AmberBrown = GetValue<AccessoryDefinition>("Trim 12 Amber Brown"); } return __trim12AmberBrown; } }
    protected static AccessoryDefinition __trim12CeladonGreen;
    public static AccessoryDefinition Trim12CeladonGreen { get { if (__trim12CeladonGreen == null) { __trim12CeladonGreen = GetValue<AccessoryDefinition>("Trim 12 Celadon Green"); } return __trim12CeladonGreen; } }
    protected static AccessoryDefinition __trim12Gold;
    public static AccessoryDefinition Trim12Gold { get { if (__trim12Gold == null) { __trim12Gold = GetValue<AccessoryDefinition>("Trim 12 Gold"); } return __trim12Gold; } }
    protected static AccessoryDefinition __trim12Plum;
    public static AccessoryDefinition Trim12Plum { get { if (__trim12Plum == null) { __trim12Plum = GetValue<AccessoryDefinition>("Trim 12 Plum"); } return __trim12Plum; } }
    protected static AccessoryDefinition __trim12PoppyRed;
    public static AccessoryDefinition Trim12PoppyRed { get { if (__trim12PoppyRed == null) { __trim12PoppyRed = GetValue<AccessoryDefinition>("Trim 12 Poppy Red"); } return __trim12PoppyRed; } }
    protected static AccessoryDefinition __trim12PrussianBlue;
    public static AccessoryDefinition Trim12PrussianBlue { get { if (__trim12PrussianBlue == null) { __trim12PrussianBlue = GetValue<AccessoryDefinition>("Trim 12 Prussian Blue"); } return __trim12PrussianBlue; } }
    protected static AccessoryDefinition __trim12Raspberry;
    public static AccessoryDefinition Trim12Raspberry { get { if (__trim12Raspberry == null) { __trim12Raspberry = GetValue<AccessoryDefinition>("Trim 12 Raspberry"); } return __trim12Raspberry; } }
    /// <summary>
    /// The "Trim 2" entries start here, after all the "Trim 1x" keys, and run through
    /// Trim2Wisteria.
    /// </summary>
    protected static AccessoryDefinition __trim2Amethyst;
    public static AccessoryDefinition Trim2Amethyst { get { if (__trim2Amethyst == null) { __trim2Amethyst = GetValue<AccessoryDefinition>("Trim 2 Amethyst"); } return __trim2Amethyst; } }
    protected static AccessoryDefinition __trim2Bluejay;
    public static AccessoryDefinition Trim2Bluejay { get { if (__trim2Bluejay == null) { __trim2Bluejay = GetValue<AccessoryDefinition>("Trim 2 Bluejay"); } return __trim2Bluejay; } }
    protected static AccessoryDefinition __trim2Coral;
    public static AccessoryDefinition Trim2Coral { get { if (__trim2Coral == null) { __trim2Coral = GetValue<AccessoryDefinition>("Trim 2 Coral"); } return __trim2Coral; } }
    protected static AccessoryDefinition __trim2DeepRed;
    public static AccessoryDefinition Trim2DeepRed { get { if (__trim2DeepRed == null) { __trim2DeepRed = GetValue<AccessoryDefinition>("Trim 2 Deep Red"); } return __trim2DeepRed; } }
    protected static AccessoryDefinition __trim2Harvest;
    public static AccessoryDefinition Trim2Harvest { get { if (__trim2Harvest == null) { __trim2Harvest = GetValue<AccessoryDefinition>("Trim 2 Harvest"); } return __trim2Harvest; } }
    protected static AccessoryDefinition __trim2Rosewood;
    public static AccessoryDefinition Trim2Rosewood { get { if (__trim2Rosewood == null) { __trim2Rosewood = GetValue<AccessoryDefinition>("Trim 2 Rosewood"); } return __trim2Rosewood; } }
    /// <summary>
    /// "Trim 2 Tiara" is an entry on its own, separate from the four "Trim 2 Tiara L ..." entries
    /// that follow. Each of the five has its own cache field.
    /// </summary>
    protected static AccessoryDefinition __trim2Tiara;
    public static AccessoryDefinition Trim2Tiara { get { if (__trim2Tiara == null) { __trim2Tiara = GetValue<AccessoryDefinition>("Trim 2 Tiara"); } return __trim2Tiara; } }
    /// <summary>
    /// The key keeps the single letter L as its own word, "Trim 2 Tiara L Blue". The property name
    /// joins it into Trim2TiaraLBlue.
    /// </summary>
    protected static AccessoryDefinition __trim2TiaraLBlue;
    public static AccessoryDefinition Trim2TiaraLBlue { get { if (__trim2TiaraLBlue == null) { __trim2TiaraLBlue = GetValue<AccessoryDefinition>("Trim 2 Tiara L Blue"); } return __trim2TiaraLBlue; } }
    protected static AccessoryDefinition __trim2TiaraLPink;
    public static AccessoryDefinition Trim2TiaraLPink { get { if (__trim2TiaraLPink == null) { __trim2TiaraLPink = GetValue<AccessoryDefinition>("Trim 2 Tiara L Pink"); } return __trim2TiaraLPink; } }
    protected static AccessoryDefinition __trim2TiaraLPurple;
    public static AccessoryDefinition Trim2TiaraLPurple { get { if (__trim2TiaraLPurple == null) { __trim2TiaraLPurple = GetValue<AccessoryDefinition>("Trim 2 Tiara L Purple"); } return __trim2TiaraLPurple; } }
    protected static AccessoryDefinition __trim2TiaraLYellow;
    public static AccessoryDefinition Trim2TiaraLYellow { get { if (__trim2TiaraLYellow == null) { __trim2TiaraLYellow = GetValue<AccessoryDefinition>("Trim 2 Tiara L Yellow"); } return __trim2TiaraLYellow; } }
    protected static AccessoryDefinition __trim2Wisteria;
    public static AccessoryDefinition Trim2Wisteria { get { if (__trim2Wisteria == null) { __trim2Wisteria = GetValue<AccessoryDefinition>("Trim 2 Wisteria"); } return __trim2Wisteria; } }
    /// <summary>
    /// The "Trim 3" entries start here and run through Trim3ViridianGreen.
    /// </summary>
    protected static AccessoryDefinition __trim3MerlotRed;
    public static AccessoryDefinition Trim3MerlotRed { get { if (__trim3MerlotRed == null) { __trim3MerlotRed = GetValue<AccessoryDefinition>("Trim 3 Merlot Red"); } return __trim3MerlotRed; } }
    protected static AccessoryDefinition __trim3MeshBlue;
    public static AccessoryDefinition Trim3MeshBlue { get { if (__trim3MeshBlue == null) { __trim3MeshBlue = GetValue<AccessoryDefinition>("Trim 3 Mesh Blue"); } return __trim3MeshBlue; } }
    protected static AccessoryDefinition __trim3MeshWhite;
    public static AccessoryDefinition Trim3MeshWhite { get { if (__trim3MeshWhite == null) { __trim3MeshWhite = GetValue<AccessoryDefinition>("Trim 3 Mesh White"); } return __trim3MeshWhite; } }
    protected static AccessoryDefinition __trim3MidnightBlue;
    public static AccessoryDefinition Trim3MidnightBlue { get { if (__trim3MidnightBlue == null) { __trim3MidnightBlue = GetValue<AccessoryDefinition>("Trim 3 Midnight Blue"); } return __trim3MidnightBlue; } }
    protected static AccessoryDefinition __trim3OrchidPink;
    public static AccessoryDefinition Trim3OrchidPink { get { if (__trim3OrchidPink == null) { __trim3OrchidPink = GetValue<AccessoryDefinition>("Trim 3 Orchid Pink"); } return __trim3OrchidPink; } }
    protected static AccessoryDefinition __trim3Pink;
    public static AccessoryDefinition Trim3Pink { get { if (__trim3Pink == null) { __trim3Pink = GetValue<AccessoryDefinition>("Trim 3 Pink"); } return __trim3Pink; } }
    protected static AccessoryDefinition __trim3ViridianGreen;
    public static AccessoryDefinition Trim3ViridianGreen { get { if (__trim3ViridianGreen == null) { __trim3ViridianGreen = GetValue<AccessoryDefinition>("Trim 3 Viridian Green"); } return __trim3ViridianGreen; } }
    /// <summary>
    /// The "Trim 4" entries are the Daisy set. "Trim 4 Daisy" on its own is followed by four
    /// coloured variants, each keyed with the colour after "Daisy".
    /// </summary>
    protected static AccessoryDefinition __trim4Daisy;
    public static AccessoryDefinition Trim4Daisy { get { if (__trim4Daisy == null) { __trim4Daisy = GetValue<AccessoryDefinition>("Trim 4 Daisy"); } return __trim4Daisy; } }
    protected static AccessoryDefinition __trim4DaisyArcticBlue;
    public static AccessoryDefinition Trim4DaisyArcticBlue { get { if (__trim4DaisyArcticBlue == null) { __trim4DaisyArcticBlue = GetValue<AccessoryDefinition>("Trim 4 Daisy Arctic Blue"); } return __trim4DaisyArcticBlue; } }
    protected static AccessoryDefinition __trim4DaisyHoneyYellow;
    public static AccessoryDefinition Trim4DaisyHoneyYellow { get { if (__trim4DaisyHoneyYellow == null) { __trim4DaisyHoneyYellow = GetValue<AccessoryDefinition>("Trim 4 Daisy Honey Yellow"); } return __trim4DaisyHoneyYellow; } }
    protected static AccessoryDefinition __trim4DaisyPink;
    public static AccessoryDefinition Trim4DaisyPink { get { if (__trim4DaisyPink == null) { __trim4DaisyPink = GetValue<AccessoryDefinition>("Trim 4 Daisy Pink"); } return __trim4DaisyPink; } }
    protected static AccessoryDefinition __trim4DaisySageGreen;
    public static AccessoryDefinition Trim4DaisySageGreen { get { if (__trim4DaisySageGreen == null) { __trim4DaisySageGreen = GetValue<AccessoryDefinition>("Trim 4 Daisy Sage Green"); } return __trim4DaisySageGreen; } }
    /// <summary>
    /// The "Trim 5" entries start here. Three single entries, Clementine, Sienna and Sunshine, come
    /// before the "Trim 5 Sunshine" colour variants that run to Trim5SunshineYellow.
    /// </summary>
    protected static AccessoryDefinition __trim5Clementine;
    public static AccessoryDefinition Trim5Clementine { get { if (__trim5Clementine == null) { __trim5Clementine = GetValue<AccessoryDefinition>("Trim 5 Clementine"); } return __trim5Clementine; } }
    protected static AccessoryDefinition __trim5Sienna;
    public static AccessoryDefinition Trim5Sienna { get { if (__trim5Sienna == null) { __trim5Sienna = GetValue<AccessoryDefinition>("Trim 5 Sienna"); } return __trim5Sienna; } }
    protected static AccessoryDefinition __trim5Sunshine;
    public static AccessoryDefinition Trim5Sunshine { get { if (__trim5Sunshine == null) { __trim5Sunshine = GetValue<AccessoryDefinition>("Trim 5 Sunshine"); } return __trim5Sunshine; } }
    protected static AccessoryDefinition __trim5SunshineBlack;
    public static AccessoryDefinition Trim5SunshineBlack { get { if (__trim5SunshineBlack == null) { __trim5SunshineBlack = GetValue<AccessoryDefinition>("Trim 5 Sunshine Black"); } return __trim5SunshineBlack; } }
    protected static AccessoryDefinition __trim5SunshineBlue;
    public static AccessoryDefinition Trim5SunshineBlue { get { if (__trim5SunshineBlue == null) { __trim5SunshineBlue = GetValue<AccessoryDefinition>("Trim 5 Sunshine Blue"); } return __trim5SunshineBlue; } }
    protected static AccessoryDefinition __trim5SunshineGreen;
    public static AccessoryDefinition Trim5SunshineGreen { get { if (__trim5SunshineGreen == null) { __trim5SunshineGreen = GetValue<AccessoryDefinition>("Trim 5 Sunshine Green"); } return __trim5SunshineGreen; } }
    protected static AccessoryDefinition __trim5SunshinePink;
    public static AccessoryDefinition Trim5SunshinePink { get { if (__trim5SunshinePink == null) { __trim5SunshinePink = GetValue<AccessoryDefinition>("Trim 5 Sunshine Pink"); } return __trim5SunshinePink; } }
    protected static AccessoryDefinition __trim5SunshinePurple;
    public static AccessoryDefinition Trim5SunshinePurple { get { if (__trim5SunshinePurple == null) { __trim5SunshinePurple = GetValue<AccessoryDefinition>("Trim 5 Sunshine Purple"); } return __trim5SunshinePurple; } }
    protected static AccessoryDefinition __trim5SunshineSilver;
    public static AccessoryDefinition Trim5SunshineSilver { get { if (__trim5SunshineSilver == null) { __trim5SunshineSilver = GetValue<AccessoryDefinition>("Trim 5 Sunshine Silver"); } return __trim5SunshineSilver; } }
    protected static AccessoryDefinition __trim5SunshineTeal;
    public static AccessoryDefinition Trim5SunshineTeal { get { if (__trim5SunshineTeal == null) { __trim5SunshineTeal = GetValue<AccessoryDefinition>("Trim 5 Sunshine Teal"); } return __trim5SunshineTeal; } }
    protected static AccessoryDefinition __trim5SunshineYellow;
    public static AccessoryDefinition Trim5SunshineYellow { get { if (__trim5SunshineYellow == null) { __trim5SunshineYellow = GetValue<AccessoryDefinition>("Trim 5 Sunshine Yellow"); } return __trim5SunshineYellow; } }
    /// <summary>
    /// The "Trim 6" entries start here and run through Trim6SeaMistBlue.
    /// </summary>
    protected static AccessoryDefinition __trim6BordeauxRed;
    public static AccessoryDefinition Trim6BordeauxRed { get { if (__trim6BordeauxRed == null) { __trim6BordeauxRed = GetValue<AccessoryDefinition>("Trim 6 Bordeaux Red"); } return __trim6BordeauxRed; } }
    protected static AccessoryDefinition __trim6CeruleanBlue;
    public static AccessoryDefinition Trim6CeruleanBlue { get { if (__trim6CeruleanBlue == null) { __trim6CeruleanBlue = GetValue<AccessoryDefinition>("Trim 6 Cerulean Blue"); } return __trim6CeruleanBlue; } }
    protected static AccessoryDefinition __trim6JadeGreen;
    public static AccessoryDefinition Trim6JadeGreen { get { if (__trim6JadeGreen == null) { __trim6JadeGreen = GetValue<AccessoryDefinition>("Trim 6 Jade Green"); } return __trim6JadeGreen; } }
    protected static AccessoryDefinition __trim6Looping;
    public static AccessoryDefinition Trim6Looping { get { if (__trim6Looping == null) { __trim6Looping = GetValue<AccessoryDefinition>("Trim 6 Looping"); } return __trim6Looping; } }
    protected static AccessoryDefinition __trim6MidnightBlue;
    public static AccessoryDefinition Trim6MidnightBlue { get { if (__trim6MidnightBlue == null) { __trim6MidnightBlue = GetValue<AccessoryDefinition>("Trim 6 Midnight Blue"); } return __trim6MidnightBlue; } }
    protected static AccessoryDefinition __trim6PoppyRed;
    public static AccessoryDefinition Trim6PoppyRed { get { if (__trim6PoppyRed == null) { __trim6PoppyRed = GetValue<AccessoryDefinition>("Trim 6 Poppy Red"); } return __trim6PoppyRed; } }
    protected static AccessoryDefinition __trim6Prosecco;
    public static AccessoryDefinition Trim6Prosecco { get { if (__trim6Prosecco == null) { __trim6Prosecco = GetValue<AccessoryDefinition>("Trim 6 Prosecco"); } return __trim6Prosecco; } }
    protected static AccessoryDefinition __trim6RosePink;
    public static AccessoryDefinition Trim6RosePink { get { if (__trim6RosePink == null) { __trim6RosePink = GetValue<AccessoryDefinition>("Trim 6 Rose Pink"); } return __trim6RosePink; } }
    protected static AccessoryDefinition __trim6RoyalPurple;
    public static AccessoryDefinition Trim6RoyalPurple { get { if (__trim6RoyalPurple == null) { __trim6RoyalPurple = GetValue<AccessoryDefinition>("Trim 6 Royal Purple"); } return __trim6RoyalPurple; } }
    protected static AccessoryDefinition __trim6SeaMistBlue;
    public static AccessoryDefinition Trim6SeaMistBlue { get { if (__trim6SeaMistBlue == null) { __trim6SeaMistBlue = GetValue<AccessoryDefinition>("Trim 6 Sea Mist Blue"); } return __trim6SeaMistBlue; } }
    /// <summary>
    /// The "Trim 7" entries start here. There are eight of them, each keyed by a single colour word
    /// or two words such as "Mint Green".
    /// </summary>
    protected static AccessoryDefinition __trim7Azure;
    public static AccessoryDefinition Trim7Azure { get { if (__trim7Azure == null) { __trim7Azure = GetValue<AccessoryDefinition>("Trim 7 Azure"); } return __trim7Azure; } }
    protected static AccessoryDefinition __trim7Green;
    public static AccessoryDefinition Trim7Green { get { if (__trim7Green == null) { __trim7Green = GetValue<AccessoryDefinition>("Trim 7 Green"); } return __trim7Green; } }
    protected static AccessoryDefinition __trim7Marigold;
    public static AccessoryDefinition Trim7Marigold { get { if (__trim7Marigold == null) { __trim7Marigold = GetValue<AccessoryDefinition>("Trim 7 Marigold"); } return __trim7Marigold; } }
    protected static AccessoryDefinition __trim7Mauve;
    public static AccessoryDefinition Trim7Mauve { get { if (__trim7Mauve == null) { __trim7Mauve = GetValue<AccessoryDefinition>("Trim 7 Mauve"); } return __trim7Mauve; } }
    protected static AccessoryDefinition __trim7MintGreen;
    public static AccessoryDefinition Trim7MintGreen { get { if (__trim7MintGreen == null) { __trim7MintGreen = GetValue<AccessoryDefinition>("Trim 7 Mint Green"); } return __trim7MintGreen; } }
    protected static AccessoryDefinition __trim7Red;
    public static AccessoryDefinition Trim7Red { get { if (__trim7Red == null) { __trim7Red = GetValue<AccessoryDefinition>("Trim 7 Red"); } return __trim7Red; } }
    protected static AccessoryDefinition __trim7Taupe;
    public static AccessoryDefinition Trim7Taupe { get { if (__trim7Taupe == null) { __trim7Taupe = GetValue<AccessoryDefinition>("Trim 7 Taupe"); } return __trim7Taupe; } }
    protected static AccessoryDefinition __trim7White;
    public static AccessoryDefinition Trim7White { get { if (__trim7White == null) { __trim7White = GetValue<AccessoryDefinition>("Trim 7 White"); } return __trim7White; } }
    /// <summary>
    /// The "Trim 8" group has two entries, Black and Laurel Green.
    /// </summary>
    protected static AccessoryDefinition __trim8Black;
    public static AccessoryDefinition Trim8Black { get { if (__trim8Black == null) { __trim8Black = GetValue<AccessoryDefinition>("Trim 8 Black"); } return __trim8Black; } }
    protected static AccessoryDefinition __trim8LaurelGreen;
    public static AccessoryDefinition Trim8LaurelGreen { get { if (__trim8LaurelGreen == null) { __trim8LaurelGreen = GetValue<AccessoryDefinition>("Trim 8 Laurel Green"); } return __trim8LaurelGreen; } }
    /// <summary>
    /// The "Trim 9 Piping" entries start here and run through Trim9PipingYellow. This first key has
    /// two spaces between "Piping" and "Lime", and GetValue receives it with both. The entry sorts
    /// ahead of Amethyst in ordinal order because the second space sorts before any letter. The
    /// property name Trim9PipingLimeGreen shows none of the spacing.
    /// </summary>
    protected static AccessoryDefinition __trim9PipingLimeGreen;
    public static AccessoryDefinition Trim9PipingLimeGreen { get { if (__trim9PipingLimeGreen == null) { __trim9PipingLimeGreen = GetValue<AccessoryDefinition>("Trim 9 Piping  Lime Green"); } return __trim9PipingLimeGreen; } }
    /// <summary>
    /// From here on, the piping keys use one space after "Piping", as in "Trim 9 Piping Amethyst".
    /// </summary>
    protected static AccessoryDefinition __trim9PipingAmethyst;
    public static AccessoryDefinition Trim9PipingAmethyst { get { if (__trim9PipingAmethyst == null) { __trim9PipingAmethyst = GetValue<AccessoryDefinition>("Trim 9 Piping Amethyst"); } return __trim9PipingAmethyst; } }
    protected static AccessoryDefinition __trim9PipingBlack;
    public static AccessoryDefinition Trim9PipingBlack { get { if (__trim9PipingBlack == null) { __trim9PipingBlack = GetValue<AccessoryDefinition>("Trim 9 Piping Black"); } return __trim9PipingBlack; } }
    protected static AccessoryDefinition __trim9PipingBlue;
    public static AccessoryDefinition Trim9PipingBlue { get { if (__trim9PipingBlue == null) { __trim9PipingBlue = GetValue<AccessoryDefinition>("Trim 9 Piping Blue"); } return __trim9PipingBlue; } }
    /// <summary>
    /// Some piping keys add a second colour word after a base colour, as in "Trim 9 Piping Blue
    /// Azure", "Blue Sea Mist" and "Blue Turquoise". Each is a separate entry from plain "Trim 9
    /// Piping Blue".
    /// </summary>
    protected static AccessoryDefinition __trim9PipingBlueAzure;
    public static AccessoryDefinition Trim9PipingBlueAzure { get { if (__trim9PipingBlueAzure == null) { __trim9PipingBlueAzure = GetValue<AccessoryDefinition>("Trim 9 Piping Blue Azure"); } return __trim9PipingBlueAzure; } }
    protected static AccessoryDefinition __trim9PipingBlueSeaMist;
    public static AccessoryDefinition Trim9PipingBlueSeaMist { get { if (__trim9PipingBlueSeaMist == null) { __trim9PipingBlueSeaMist = GetValue<AccessoryDefinition>("Trim 9 Piping Blue Sea Mist"); } return __trim9PipingBlueSeaMist; } }
    protected static AccessoryDefinition __trim9PipingBlueTurquoise;
    public static AccessoryDefinition Trim9PipingBlueTurquoise { get { if (__trim9PipingBlueTurquoise == null) { __trim9PipingBlueTurquoise = GetValue<AccessoryDefinition>("Trim 9 Piping Blue Turquoise"); } return __trim9PipingBlueTurquoise; } }
    protected static AccessoryDefinition __trim9PipingBrown;
    public static AccessoryDefinition Trim9PipingBrown { get { if (__trim9PipingBrown == null) { __trim9PipingBrown = GetValue<AccessoryDefinition>("Trim 9 Piping Brown"); } return __trim9PipingBrown; } }
    protected static AccessoryDefinition __trim9PipingBrownAmber;
    public static AccessoryDefinition Trim9PipingBrownAmber { get { if (__trim9PipingBrownAmber == null) { __trim9PipingBrownAmber = GetValue<AccessoryDefinition>("Trim 9 Piping Brown Amber"); } return __trim9PipingBrownAmber; } }
    protected static AccessoryDefinition __trim9PipingCeladonGreen;
    public static AccessoryDefinition Trim9PipingCeladonGreen { get { if (__trim9PipingCeladonGreen == null) { __trim9PipingCeladonGreen = GetValue<AccessoryDefinition>("Trim 9 Piping Celadon Green"); } return __trim9PipingCeladonGreen; } }
    protected static AccessoryDefinition __trim9PipingCrimsonBlack;
    public static AccessoryDefinition Trim9PipingCrimsonBlack { get { if (__trim9PipingCrimsonBlack == null) { __trim9PipingCrimsonBlack = GetValue<AccessoryDefinition>("Trim 9 Piping Crimson Black"); } return __trim9PipingCrimsonBlack; } }
    protected static AccessoryDefinition __trim9PipingDaffodil;
    public static AccessoryDefinition Trim9PipingDaffodil { get { if (__trim9PipingDaffodil == null) { __trim9PipingDaffodil = GetValue<AccessoryDefinition>("Trim 9 Piping Daffodil"); } return __trim9PipingDaffodil; } }
    /// <summary>
    /// This key is spelled "Fuchsia", unlike the "Fuschia" silk flower above. Both getters pass
    /// their own literal unchanged.
    /// </summary>
    protected static AccessoryDefinition __trim9PipingFuchsia;
    public static AccessoryDefinition Trim9PipingFuchsia { get { if (__trim9PipingFuchsia == null) { __trim9PipingFuchsia = GetValue<AccessoryDefinition>("Trim 9 Piping Fuchsia"); } return __trim9PipingFuchsia; } }
    protected static AccessoryDefinition __trim9PipingHoneyYellow;
    public static AccessoryDefinition Trim9PipingHoneyYellow { get { if (__trim9PipingHoneyYellow == null) { __trim9PipingHoneyYellow = GetValue<AccessoryDefinition>("Trim 9 Piping Honey Yellow"); } return __trim9PipingHoneyYellow; } }
    protected static AccessoryDefinition __trim9PipingLaurelGreen;
    public static AccessoryDefinition Trim9PipingLaurelGreen { get { if (__trim9PipingLaurelGreen == null) { __trim9PipingLaurelGreen = GetValue<AccessoryDefinition>("Trim 9 Piping Laurel Green"); } return __trim9PipingLaurelGreen; } }
    protected static AccessoryDefinition __trim9PipingLilac;
    public static AccessoryDefinition Trim9PipingLilac { get { if (__trim9PipingLilac == null) { __trim9PipingLilac = GetValue<AccessoryDefinition>("Trim 9 Piping Lilac"); } return __trim9PipingLilac; } }
    protected static AccessoryDefinition __trim9PipingMarigold;
    public static AccessoryDefinition Trim9PipingMarigold { get { if (__trim9PipingMarigold == null) { __trim9PipingMarigold = GetValue<AccessoryDefinition>("Trim 9 Piping Marigold"); } return __trim9PipingMarigold; } }
    protected static AccessoryDefinition __trim9PipingMauve;
    public static AccessoryDefinition Trim9PipingMauve { get { if (__trim9PipingMauve == null) { __trim9PipingMauve = GetValue<AccessoryDefinition>("Trim 9 Piping Mauve"); } return __trim9PipingMauve; } }
    protected static AccessoryDefinition __trim9PipingMintGreen;
    public static AccessoryDefinition Trim9PipingMintGreen { get { if (__trim9PipingMintGreen == null) { __trim9PipingMintGreen = GetValue<AccessoryDefinition>("Trim 9 Piping Mint Green"); } return __trim9PipingMintGreen; } }
    protected static AccessoryDefinition __trim9PipingOliveGreen;
    public static AccessoryDefinition Trim9PipingOliveGreen { get { if (__trim9PipingOliveGreen == null) { __trim9PipingOliveGreen = GetValue<AccessoryDefinition>("Trim 9 Piping Olive Green"); } return __trim9PipingOliveGreen; } }
    protected static AccessoryDefinition __trim9PipingOrange;
    public static AccessoryDefinition Trim9PipingOrange { get { if (__trim9PipingOrange == null) { __trim9PipingOrange = GetValue<AccessoryDefinition>("Trim 9 Piping Orange"); } return __trim9PipingOrange; } }
    /// <summary>
    /// "Trim 9 Piping Orange", "Orange Clementine" and "Orange Terracotta" are three independent
    /// keys. Reading one leaves the other two caches untouched.
    /// </summary>
    protected static AccessoryDefinition __trim9PipingOrangeClementine;
    public static AccessoryDefinition Trim9PipingOrangeClementine { get { if (__trim9PipingOrangeClementine == null) { __trim9PipingOrangeClementine = GetValue<AccessoryDefinition>("Trim 9 Piping Orange Clementine"); } return __trim9PipingOrangeClementine; } }
    protected static AccessoryDefinition __trim9PipingOrangeTerracotta;
    public static AccessoryDefinition Trim9PipingOrangeTerracotta { get { if (__trim9PipingOrangeTerracotta == null) { __trim9PipingOrangeTerracotta = GetValue<AccessoryDefinition>("Trim 9 Piping Orange Terracotta"); } return __trim9PipingOrangeTerracotta; } }
    protected static AccessoryDefinition __trim9PipingPeriwinkle;
    public static AccessoryDefinition Trim9PipingPeriwinkle { get { if (__trim9PipingPeriwinkle == null) { __trim9PipingPeriwinkle = GetValue<AccessoryDefinition>("Trim 9 Piping Periwinkle"); } return __trim9PipingPeriwinkle; } }
    protected static AccessoryDefinition __trim9PipingPink;
    public static AccessoryDefinition Trim9PipingPink { get { if (__trim9PipingPink == null) { __trim9PipingPink = GetValue<AccessoryDefinition>("Trim 9 Piping Pink"); } return __trim9PipingPink; } }
    protected static AccessoryDefinition __trim9PipingPlum;
    public static AccessoryDefinition Trim9PipingPlum { get { if (__trim9PipingPlum == null) { __trim9PipingPlum = GetValue<AccessoryDefinition>("Trim 9 Piping Plum"); } return __trim9PipingPlum; } }
    protected static AccessoryDefinition __trim9PipingProsecco;
    public static AccessoryDefinition Trim9PipingProsecco { get { if (__trim9PipingProsecco == null) { __trim9PipingProsecco = GetValue<AccessoryDefinition>("Trim 9 Piping Prosecco"); } return __trim9PipingProsecco; } }
    protected static AccessoryDefinition __trim9PipingPurple;
    public static AccessoryDefinition Trim9PipingPurple { get { if (__trim9PipingPurple == null) { __trim9PipingPurple = GetValue<AccessoryDefinition>("Trim 9 Piping Purple"); } return __trim9PipingPurple; } }
    protected static AccessoryDefinition __trim9PipingRaspberry;
    public static AccessoryDefinition Trim9PipingRaspberry { get { if (__trim9PipingRaspberry == null) { __trim9PipingRaspberry = GetValue<AccessoryDefinition>("Trim 9 Piping Raspberry"); } return __trim9PipingRaspberry; } }
    protected static AccessoryDefinition __trim9PipingRed;
    public static AccessoryDefinition Trim9PipingRed { get { if (__trim9PipingRed == null) { __trim9PipingRed = GetValue<AccessoryDefinition>("Trim 9 Piping Red"); } return __trim9PipingRed; } }
    /// <summary>
    /// The red piping has three entries here: plain Red, then "Red Bordeaux" and "Red Poppy". Each
    /// has its own key and field.
    /// </summary>
    protected static AccessoryDefinition __trim9PipingRedBordeaux;
    public static AccessoryDefinition Trim9PipingRedBordeaux { get { if (__trim9PipingRedBordeaux == null) { __trim9PipingRedBordeaux = GetValue<AccessoryDefinition>("Trim 9 Piping Red Bordeaux"); } return __trim9PipingRedBordeaux; } }
    protected static AccessoryDefinition __trim9PipingRedPoppy;
    public static AccessoryDefinition Trim9PipingRedPoppy { get { if (__trim9PipingRedPoppy == null) { __trim9PipingRedPoppy = GetValue<AccessoryDefinition>("Trim 9 Piping Red Poppy"); } return __trim9PipingRedPoppy; } }
    protected static AccessoryDefinition __trim9PipingSalmon;
    public static AccessoryDefinition Trim9PipingSalmon { get { if (__trim9PipingSalmon == null) { __trim9PipingSalmon = GetValue<AccessoryDefinition>("Trim 9 Piping Salmon"); } return __trim9PipingSalmon; } }
    protected static AccessoryDefinition __trim9PipingSienna;
    public static AccessoryDefinition Trim9PipingSienna { get { if (__trim9PipingSienna == null) { __trim9PipingSienna = GetValue<AccessoryDefinition>("Trim 9 Piping Sienna"); } return __trim9PipingSienna; } }
    protected static AccessoryDefinition __trim9PipingTaupe;
    public static AccessoryDefinition Trim9PipingTaupe { get { if (__trim9PipingTaupe == null) { __trim9PipingTaupe = GetValue<AccessoryDefinition>("Trim 9 Piping Taupe"); } return __trim9PipingTaupe; } }
    protected static AccessoryDefinition __trim9PipingViridianGreen;
    public static AccessoryDefinition Trim9PipingViridianGreen { get { if (__trim9PipingViridianGreen == null) { __trim9PipingViridianGreen = GetValue<AccessoryDefinition>("Trim 9 Piping Viridian Green"); } return __trim9PipingViridianGreen; } }
    protected static AccessoryDefinition __trim9PipingWhite;
    public static AccessoryDefinition Trim9PipingWhite { get { if (__trim9PipingWhite == null) { __trim9PipingWhite = GetValue<AccessoryDefinition>("Trim 9 Piping White"); } return __trim9PipingWhite; } }
    protected static AccessoryDefinition __trim9PipingWisteria;
    public static AccessoryDefinition Trim9PipingWisteria { get { if (__trim9PipingWisteria == null) { __trim9PipingWisteria = GetValue<AccessoryDefinition>("Trim 9 Piping Wisteria"); } return __trim9PipingWisteria; } }
    protected static AccessoryDefinition __trim9PipingYellow;
    public static AccessoryDefinition Trim9PipingYellow { get { if (__trim9PipingYellow == null) { __trim9PipingYellow = GetValue<AccessoryDefinition>("Trim 9 Piping Yellow"); } return __trim9PipingYellow; } }
    /// <summary>
    /// The named, unnumbered trims start here and run to the end of the list. They come after all
    /// numbered trims because digits sort before letters. Keys are "Trim " plus descriptive words,
    /// for example "Trim Beaded Black Daggers".
    /// </summary>
    protected static AccessoryDefinition __trimBeadedBlackDaggers;
    public static AccessoryDefinition TrimBeadedBlackDaggers { get { if (__trimBeadedBlackDaggers == null) { __trimBeadedBlackDaggers = GetValue<AccessoryDefinition>("Trim Beaded Black Daggers"); } return __trimBeadedBlackDaggers; } }
    protected static AccessoryDefinition __trimBeadedDrippingRuby;
    public static AccessoryDefinition TrimBeadedDrippingRuby { get { if (__trimBeadedDrippingRuby == null) { __trimBeadedDrippingRuby = GetValue<AccessoryDefinition>("Trim Beaded Dripping Ruby"); } return __trimBeadedDrippingRuby; } }
    protected static AccessoryDefinition __trimBeadsAmethyst;
    public static AccessoryDefinition TrimBeadsAmethyst { get { if (__trimBeadsAmethyst == null) { __trimBeadsAmethyst = GetValue<AccessoryDefinition>("Trim Beads Amethyst"); } return __trimBeadsAmethyst; } }
    protected static AccessoryDefinition __trimBeadsJade;
    public static AccessoryDefinition TrimBeadsJade { get { if (__trimBeadsJade == null) { __trimBeadsJade = GetValue<AccessoryDefinition>("Trim Beads Jade"); } return __trimBeadsJade; } }
    protected static AccessoryDefinition __trimBeadsRuby;
    public static AccessoryDefinition TrimBeadsRuby { get { if (__trimBeadsRuby == null) { __trimBeadsRuby = GetValue<AccessoryDefinition>("Trim Beads Ruby"); } return __trimBeadsRuby; } }
    protected static AccessoryDefinition __trimBlackGingham;
    public static AccessoryDefinition TrimBlackGingham { get { if (__trimBlackGingham == null) { __trimBlackGingham = GetValue<AccessoryDefinition>("Trim Black Gingham"); } return __trimBlackGingham; } }
    protected static AccessoryDefinition __trimBlueGingham;
    public static AccessoryDefinition TrimBlueGingham { get { if (__trimBlueGingham == null) { __trimBlueGingham = GetValue<AccessoryDefinition>("Trim Blue Gingham"); } return __trimBlueGingham; } }
    protected static AccessoryDefinition __trimBoldFeuille;
    public static AccessoryDefinition TrimBoldFeuille { get { if (__trimBoldFeuille == null) { __trimBoldFeuille = GetValue<AccessoryDefinition>("Trim Bold Feuille"); } return __trimBoldFeuille; } }
    protected static AccessoryDefinition __trimBroderieAnglaisePink;
    public static AccessoryDefinition TrimBroderieAnglaisePink { get { if (__trimBroderieAnglaisePink == null) { __trimBroderieAnglaisePink = GetValue<AccessoryDefinition>("Trim Broderie Anglaise Pink"); } return __trimBroderieAnglaisePink; } }
    protected static AccessoryDefinition __trimBroderieAnglaiseWhite;
    public static AccessoryDefinition TrimBroderieAnglaiseWhite { get { if (__trimBroderieAnglaiseWhite == null) { __trimBroderieAnglaiseWhite = GetValue<AccessoryDefinition>("Trim Broderie Anglaise White"); } return __trimBroderieAnglaiseWhite; } }
    /// <summary>
    /// The "Trim Chain" entries start here and run through TrimChainTwinSoulsSilver.
    /// </summary>
    protected static AccessoryDefinition __trimChainAmethyst;
    public static AccessoryDefinition TrimChainAmethyst { get { if (__trimChainAmethyst == null) { __trimChainAmethyst = GetValue<AccessoryDefinition>("Trim Chain Amethyst"); } return __trimChainAmethyst; } }
    protected static AccessoryDefinition __trimChainBeadedNile;
    public static AccessoryDefinition TrimChainBeadedNile { get { if (__trimChainBeadedNile == null) { __trimChainBeadedNile = GetValue<AccessoryDefinition>("Trim Chain Beaded Nile"); } return __trimChainBeadedNile; } }
    protected static AccessoryDefinition __trimChainDeco;
    public static AccessoryDefinition TrimChainDeco { get { if (__trimChainDeco == null) { __trimChainDeco = GetValue<AccessoryDefinition>("Trim Chain Deco"); } return __trimChainDeco; } }
    /// <summary>
    /// Several chain trims come as a base key plus a metal variant, such as "Trim Chain Deco" and
    /// "Trim Chain Deco Gold". Other pairs are "Esoteric Sol" with Copper and "Papillion" with
    /// Silver. Each variant is a separate entry.
    /// </summary>
    protected static AccessoryDefinition __trimChainDecoGold;
    public static AccessoryDefinition TrimChainDecoGold { get { if (__trimChainDecoGold == null) { __trimChainDecoGold = GetValue<AccessoryDefinition>("Trim Chain Deco Gold"); } return __trimChainDecoGold; } }
    protected static AccessoryDefinition __trimChainEmeraldLink;
    public static AccessoryDefinition TrimChainEmeraldLink { get { if (__trimChainEmeraldLink == null) { __trimChainEmeraldLink = GetValue<AccessoryDefinition>("Trim Chain Emerald Link"); } return __trimChainEmeraldLink; } }
    protected static AccessoryDefinition __trimChainEsotericSol;
    public static AccessoryDefinition TrimChainEsotericSol { get { if (__trimChainEsotericSol == null) { __trimChainEsotericSol = GetValue<AccessoryDefinition>("Trim Chain Esoteric Sol"); } return __trimChainEsotericSol; } }
    protected static AccessoryDefinition __trimChainEsotericSolCopper;
    public static AccessoryDefinition TrimChainEsotericSolCopper { get { if (__trimChainEsotericSolCopper == null) { __trimChainEsotericSolCopper = GetValue<AccessoryDefinition>("Trim Chain Esoteric Sol Copper"); } return __trimChainEsotericSolCopper; } }
    protected static AccessoryDefinition __trimChainExcalibur;
    public static AccessoryDefinition TrimChainExcalibur { get { if (__trimChainExcalibur == null) { __trimChainExcalibur = GetValue<AccessoryDefinition>("Trim Chain Excalibur"); } return __trimChainExcalibur; } }
    protected static AccessoryDefinition __trimChainGarnet;
    public static AccessoryDefinition TrimChainGarnet { get { if (__trimChainGarnet == null) { __trimChainGarnet = GetValue<AccessoryDefinition>("Trim Chain Garnet"); } return __trimChainGarnet; } }
    protected static AccessoryDefinition __trimChainJasper;
    public static AccessoryDefinition TrimChainJasper { get { if (__trimChainJasper == null) { __trimChainJasper = GetValue<AccessoryDefinition>("Trim Chain Jasper"); } return __trimChainJasper; } }
    protected static AccessoryDefinition __trimChainJetBeaded;
    public static AccessoryDefinition TrimChainJetBeaded { get { if (__trimChainJetBeaded == null) { __trimChainJetBeaded = GetValue<AccessoryDefinition>("Trim Chain Jet Beaded"); } return __trimChainJetBeaded; } }
    /// <summary>
    /// The Narcissus chain has only Gold and Silver keys; there is no plain "Trim Chain Narcissus"
    /// entry here.
    /// </summary>
    protected static AccessoryDefinition __trimChainNarcissusGold;
    public static AccessoryDefinition TrimChainNarcissusGold { get { if (__trimChainNarcissusGold == null) { __trimChainNarcissusGold = GetValue<AccessoryDefinition>("Trim Chain Narcissus Gold"); } return __trimChainNarcissusGold; } }
    protected static AccessoryDefinition __trimChainNarcissusSilver;
    public static AccessoryDefinition TrimChainNarcissusSilver { get { if (__trimChainNarcissusSilver == null) { __trimChainNarcissusSilver = GetValue<AccessoryDefinition>("Trim Chain Narcissus Silver"); } return __trimChainNarcissusSilver; } }
    protected static AccessoryDefinition __trimChainPapillion;
    public static AccessoryDefinition TrimChainPapillion { get { if (__trimChainPapillion == null) { __trimChainPapillion = GetValue<AccessoryDefinition>("Trim Chain Papillion"); } return __trimChainPapillion; } }
    protected static AccessoryDefinition __trimChainPapillionSilver;
    public static AccessoryDefinition TrimChainPapillionSilver { get { if (__trimChainPapillionSilver == null) { __trimChainPapillionSilver = GetValue<AccessoryDefinition>("Trim Chain Papillion Silver"); } return __trimChainPapillionSilver; } }
    protected static AccessoryDefinition __trimChainScale;
    public static AccessoryDefinition TrimChainScale { get { if (__trimChainScale == null) { __trimChainScale = GetValue<AccessoryDefinition>("Trim Chain Scale"); } return __trimChainScale; } }
    protected static AccessoryDefinition __trimChainTiffany;
    public static AccessoryDefinition TrimChainTiffany { get { if (__trimChainTiffany == null) { __trimChainTiffany = GetValue<AccessoryDefinition>("Trim Chain Tiffany"); } return __trimChainTiffany; } }
    protected static AccessoryDefinition __trimChainTwinSouls;
    public static AccessoryDefinition TrimChainTwinSouls { get { if (__trimChainTwinSouls == null) { __trimChainTwinSouls = GetValue<AccessoryDefinition>("Trim Chain Twin Souls"); } return __trimChainTwinSouls; } }
    protected static AccessoryDefinition __trimChainTwinSoulsSilver;
    public static AccessoryDefinition TrimChainTwinSoulsSilver { get { if (__trimChainTwinSoulsSilver == null) { __trimChainTwinSoulsSilver = GetValue<AccessoryDefinition>("Trim Chain Twin Souls Silver"); } return __trimChainTwinSoulsSilver; } }
    protected static AccessoryDefinition __trimChameleonSequin;
    public static AccessoryDefinition TrimChameleonSequin { get { if (__trimChameleonSequin == null) { __trimChameleonSequin = GetValue<AccessoryDefinition>("Trim Chameleon Sequin"); } return __trimChameleonSequin; } }
    protected static AccessoryDefinition __trimChandelier;
    public static AccessoryDefinition TrimChandelier { get { if (__trimChandelier == null) { __trimChandelier = GetValue<AccessoryDefinition>("Trim Chandelier"); } return __trimChandelier; } }
    /// <summary>
    /// The "Trim Corduroy" colours start here and run through TrimCorduroyThistle.
    /// </summary>
    protected static AccessoryDefinition __trimCorduroyBordeaux;
    public static AccessoryDefinition TrimCorduroyBordeaux { get { if (__trimCorduroyBordeaux == null) { __trimCorduroyBordeaux = GetValue<AccessoryDefinition>("Trim Corduroy Bordeaux"); } return __trimCorduroyBordeaux; } }
    protected static AccessoryDefinition __trimCorduroyCerulean;
    public static AccessoryDefinition TrimCorduroyCerulean { get { if (__trimCorduroyCerulean == null) { __trimCorduroyCerulean = GetValue<AccessoryDefinition>("Trim Corduroy Cerulean"); } return __trimCorduroyCerulean; } }
    protected static AccessoryDefinition __trimCorduroyDarkBlush;
    public static AccessoryDefinition TrimCorduroyDarkBlush { get { if (__trimCorduroyDarkBlush == null) { __trimCorduroyDarkBlush = GetValue<AccessoryDefinition>("Trim Corduroy Dark Blush"); } return __trimCorduroyDarkBlush; } }
    protected static AccessoryDefinition __trimCorduroyEcruWool;
    public static AccessoryDefinition TrimCorduroyEcruWool { get { if (__trimCorduroyEcruWool == null) { __trimCorduroyEcruWool = GetValue<AccessoryDefinition>("Trim Corduroy Ecru Wool"); } return __trimCorduroyEcruWool; } }
    protected static AccessoryDefinition __trimCorduroyMossGreen;
    public static AccessoryDefinition TrimCorduroyMossGreen { get { if (__trimCorduroyMossGreen == null) { __trimCorduroyMossGreen = GetValue<AccessoryDefinition>("Trim Corduroy Moss Green"); } return __trimCorduroyMossGreen; } }
    protected static AccessoryDefinition __trimCorduroyOliveGreen;
    public static AccessoryDefinition TrimCorduroyOliveGreen { get { if (__trimCorduroyOliveGreen == null) { __trimCorduroyOliveGreen = GetValue<AccessoryDefinition>("Trim Corduroy Olive Green"); } return __trimCorduroyOliveGreen; } }
    protected static AccessoryDefinition __trimCorduroyRussetBrown;
    public static AccessoryDefinition TrimCorduroyRussetBrown { get { if (__trimCorduroyRussetBrown == null) { __trimCorduroyRussetBrown = GetValue<AccessoryDefinition>("Trim Corduroy Russet Brown"); } return __trimCorduroyRussetBrown; } }
    protected static AccessoryDefinition __trimCorduroySienna;
    public static AccessoryDefinition TrimCorduroySienna { get { if (__trimCorduroySienna == null) { __trimCorduroySienna = GetValue<AccessoryDefinition>("Trim Corduroy Sienna"); } return __trimCorduroySienna; } }
    protected static AccessoryDefinition __trimCorduroySlateGrey;
    public static AccessoryDefinition TrimCorduroySlateGrey { get { if (__trimCorduroySlateGrey == null) { __trimCorduroySlateGrey = GetValue<AccessoryDefinition>("Trim Corduroy Slate Grey"); } return __trimCorduroySlateGrey; } }
    protected static AccessoryDefinition __trimCorduroyThistle;
    public static AccessoryDefinition TrimCorduroyThistle { get { if (__trimCorduroyThistle == null) { __trimCorduroyThistle = GetValue<AccessoryDefinition>("Trim Corduroy Thistle"); } return __trimCorduroyThistle; } }
    protected static AccessoryDefinition __trimDaisyChain;
    public static AccessoryDefinition TrimDaisyChain { get { if (__trimDaisyChain == null) { __trimDaisyChain = GetValue<AccessoryDefinition>("Trim Daisy Chain"); } return __trimDaisyChain; } }
    protected static AccessoryDefinition __trimDewdropLace;
    public static AccessoryDefinition TrimDewdropLace { get { if (__trimDewdropLace == null) { __trimDewdropLace = GetValue<AccessoryDefinition>("Trim Dewdrop Lace"); } return __trimDewdropLace; } }
    protected static AccessoryDefinition __trimDiamondBeads;
    public static AccessoryDefinition TrimDiamondBeads { get { if (__trimDiamondBeads == null) { __trimDiamondBeads = GetValue<AccessoryDefinition>("Trim Diamond Beads"); } return __trimDiamondBeads; } }
    /// <summary>
    /// The "Trim Double Ruffle" colours start here. They are separate from the "Trim Ruffle" and
    /// "Trim Ruffle Pressed" entries further down, and each has its own key.
    /// </summary>
    protected static AccessoryDefinition __trimDoubleRuffleGreen;
    public static AccessoryDefinition TrimDoubleRuffleGreen { get { if (__trimDoubleRuffleGreen == null) { __trimDoubleRuffleGreen = GetValue<AccessoryDefinition>("Trim Double Ruffle Green"); } return __trimDoubleRuffleGreen; } }
    protected static AccessoryDefinition __trimDoubleRuffleIvory;
    public static AccessoryDefinition TrimDoubleRuffleIvory { get { if (__trimDoubleRuffleIvory == null) { __trimDoubleRuffleIvory = GetValue<AccessoryDefinition>("Trim Double Ruffle Ivory"); } return __trimDoubleRuffleIvory; } }
    protected static AccessoryDefinition __trimDoubleRufflePink;
    public static AccessoryDefinition TrimDoubleRufflePink { get { if (__trimDoubleRufflePink == null) { __trimDoubleRufflePink = GetValue<AccessoryDefinition>("Trim Double Ruffle Pink"); } return __trimDoubleRufflePink; } }
    protected static AccessoryDefinition __trimDoubleRufflePlum;
    public static AccessoryDefinition TrimDoubleRufflePlum { get { if (__trimDoubleRufflePlum == null) { __trimDoubleRufflePlum = GetValue<AccessoryDefinition>("Trim Double Ruffle Plum"); } return __trimDoubleRufflePlum; } }
    protected static AccessoryDefinition __trimDoubleRuffleRed;
    public static AccessoryDefinition TrimDoubleRuffleRed { get { if (__trimDoubleRuffleRed == null) { __trimDoubleRuffleRed = GetValue<AccessoryDefinition>("Trim Double Ruffle Red"); } return __trimDoubleRuffleRed; } }
    protected static AccessoryDefinition __trimDragonScale;
    public static AccessoryDefinition TrimDragonScale { get { if (__trimDragonScale == null) { __trimDragonScale = GetValue<AccessoryDefinition>("Trim Dragon Scale"); } return __trimDragonScale; } }
    /// <summary>
    /// The "Trim Embellished" entries start here. "Trim Embellished Georgia" has a plain entry plus
    /// four colour variants after it.
    /// </summary>
    protected static AccessoryDefinition __trimEmbellishedChessboard;
    public static AccessoryDefinition TrimEmbellishedChessboard { get { if (__trimEmbellishedChessboard == null) { __trimEmbellishedChessboard = GetValue<AccessoryDefinition>("Trim Embellished Chessboard"); } return __trimEmbellishedChessboard; } }
    protected static AccessoryDefinition __trimEmbellishedCleopatra;
    public static AccessoryDefinition TrimEmbellishedCleopatra { get { if (__trimEmbellishedCleopatra == null) { __trimEmbellishedCleopatra = GetValue<AccessoryDefinition>("Trim Embellished Cleopatra"); } return __trimEmbellishedCleopatra; } }
    protected static AccessoryDefinition __trimEmbellishedGeorgia;
    public static AccessoryDefinition TrimEmbellishedGeorgia { get { if (__trimEmbellishedGeorgia == null) { __trimEmbellishedGeorgia = GetValue<AccessoryDefinition>("Trim Embellished Georgia"); } return __trimEmbellishedGeorgia; } }
    protected static AccessoryDefinition __trimEmbellishedGeorgiaBlue;
    public static AccessoryDefinition TrimEmbellishedGeorgiaBlue { get { if (__trimEmbellishedGeorgiaBlue == null) { __trimEmbellishedGeorgiaBlue = GetValue<AccessoryDefinition>("Trim Embellished Georgia Blue"); } return __trimEmbellishedGeorgiaBlue; } }
    protected static AccessoryDefinition __trimEmbellishedGeorgiaGreen;
    public static AccessoryDefinition TrimEmbellishedGeorgiaGreen { get { if (__trimEmbellishedGeorgiaGreen == null) { __trimEmbellishedGeorgiaGreen = GetValue<AccessoryDefinition>("Trim Embellished Georgia Green"); } return __trimEmbellishedGeorgiaGreen; } }
    protected static AccessoryDefinition __trimEmbellishedGeorgiaGrey;
    public static AccessoryDefinition TrimEmbellishedGeorgiaGrey { get { if (__trimEmbellishedGeorgiaGrey == null) { __trimEmbellishedGeorgiaGrey = GetValue<AccessoryDefinition>("Trim Embellished Georgia Grey"); } return __trimEmbellishedGeorgiaGrey; } }
    protected static AccessoryDefinition __trimEmbellishedGeorgiaPurple;
    public static AccessoryDefinition TrimEmbellishedGeorgiaPurple { get { if (__trimEmbellishedGeorgiaPurple == null) { __trimEmbellishedGeorgiaPurple = GetValue<AccessoryDefinition>("Trim Embellished Georgia Purple"); } return __trimEmbellishedGeorgiaPurple; } }
    /// <summary>
    /// The "Trim Embroidered" entries start here and run through TrimEmbroideredRainbowScallop.
    /// </summary>
    protected static AccessoryDefinition __trimEmbroideredCobalt;
    public static AccessoryDefinition TrimEmbroideredCobalt { get { if (__trimEmbroideredCobalt == null) { __trimEmbroideredCobalt = GetValue<AccessoryDefinition>("Trim Embroidered Cobalt"); } return __trimEmbroideredCobalt; } }
    protected static AccessoryDefinition __trimEmbroideredFleur;
    public static AccessoryDefinition TrimEmbroideredFleur { get { if (__trimEmbroideredFleur == null) { __trimEmbroideredFleur = GetValue<AccessoryDefinition>("Trim Embroidered Fleur"); } return __trimEmbroideredFleur; } }
    protected static AccessoryDefinition __trimEmbroideredMidnightSun;
    public static AccessoryDefinition TrimEmbroideredMidnightSun { get { if (__trimEmbroideredMidnightSun == null) { __trimEmbroideredMidnightSun = GetValue<AccessoryDefinition>("Trim Embroidered Midnight Sun"); } return __trimEmbroideredMidnightSun; } }
    protected static AccessoryDefinition __trimEmbroideredPallasaide;
    public static AccessoryDefinition TrimEmbroideredPallasaide { get { if (__trimEmbroideredPallasaide == null) { __trimEmbroideredPallasaide = GetValue<AccessoryDefinition>("Trim Embroidered Pallasaide"); } return __trimEmbroideredPallasaide; } }
    protected static AccessoryDefinition __trimEmbroideredPianoWave;
    public static AccessoryDefinition TrimEmbroideredPianoWave { get { if (__trimEmbroideredPianoWave == null) { __trimEmbroideredPianoWave = GetValue<AccessoryDefinition>("Trim Embroidered Piano Wave"); } return __trimEmbroideredPianoWave; } }
    protected static AccessoryDefinition __trimEmbroideredRainbowScallop;
    public static AccessoryDefinition TrimEmbroideredRainbowScallop { get { if (__trimEmbroideredRainbowScallop == null) { __trimEmbroideredRainbowScallop = GetValue<AccessoryDefinition>("Trim Embroidered Rainbow Scallop"); } return __trimEmbroideredRainbowScallop; } }
    /// <summary>
    /// The three "Trim Fanfare" colours start here: Black, Blue and Yellow.
    /// </summary>
    protected static AccessoryDefinition __trimFanfareBlack;
    public static AccessoryDefinition TrimFanfareBlack { get { if (__trimFanfareBlack == null) { __trimFanfareBlack = GetValue<AccessoryDefinition>("Trim Fanfare Black"); } return __trimFanfareBlack; } }
    protected static AccessoryDefinition __trimFanfareBlue;
    public static AccessoryDefinition TrimFanfareBlue { get { if (__trimFanfareBlue == null) { __trimFanfareBlue = GetValue<AccessoryDefinition>("Trim Fanfare Blue"); } return __trimFanfareBlue; } }
    protected static AccessoryDefinition __trimFanfareYellow;
    public static AccessoryDefinition TrimFanfareYellow { get { if (__trimFanfareYellow == null) { __trimFanfareYellow = GetValue<AccessoryDefinition>("Trim Fanfare Yellow"); } return __trimFanfareYellow; } }
    /// <summary>
    /// These two "Trim Flared Bell" keys are separate entries from the "Flared Bell Gold" and
    /// "Flared Bell Silver" keys near the top. Reading one does not fill the other's cache.
    /// </summary>
    protected static AccessoryDefinition __trimFlaredBellGold;
    public static AccessoryDefinition TrimFlaredBellGold { get { if (__trimFlaredBellGold == null) { __trimFlaredBellGold = GetValue<AccessoryDefinition>("Trim Flared Bell Gold"); } return __trimFlaredBellGold; } }
    protected static AccessoryDefinition __trimFlaredBellSilver;
    public static AccessoryDefinition TrimFlaredBellSilver { get { if (__trimFlaredBellSilver == null) { __trimFlaredBellSilver = GetValue<AccessoryDefinition>("Trim Flared Bell Silver"); } return __trimFlaredBellSilver; } }
    protected static AccessoryDefinition __trimFrostedTealSequin;
    public static AccessoryDefinition TrimFrostedTealSequin { get { if (__trimFrostedTealSequin == null) { __trimFrostedTealSequin = GetValue<AccessoryDefinition>("Trim Frosted Teal Sequin"); } return __trimFrostedTealSequin; } }
    protected static AccessoryDefinition __trimGoldenEye;
    public static AccessoryDefinition TrimGoldenEye { get { if (__trimGoldenEye == null) { __trimGoldenEye = GetValue<AccessoryDefinition>("Trim Golden Eye"); } return __trimGoldenEye; } }
    protected static AccessoryDefinition __trimGreenGingham;
    public static AccessoryDefinition TrimGreenGingham { get { if (__trimGreenGingham == null) { __trimGreenGingham = GetValue<AccessoryDefinition>("Trim Green Gingham"); } return __trimGreenGingham; } }
    protected static AccessoryDefinition __trimHarlequin;
    public static AccessoryDefinition TrimHarlequin { get { if (__trimHarlequin == null) { __trimHarlequin = GetValue<AccessoryDefinition>("Trim Harlequin"); } return __trimHarlequin; } }
    protected static AccessoryDefinition __trimHibiscus;
    public static AccessoryDefinition TrimHibiscus { get { if (__trimHibiscus == null) { __trimHibiscus = GetValue<AccessoryDefinition>("Trim Hibiscus"); } return __trimHibiscus; } }
    /// <summary>
    /// These two "Trim Jingle Bell" keys are likewise separate from the plain "Jingle Bell" entries
    /// above.
    /// </summary>
    protected static AccessoryDefinition __trimJingleBellGold;
    public static AccessoryDefinition TrimJingleBellGold { get { if (__trimJingleBellGold == null) { __trimJingleBellGold = GetValue<AccessoryDefinition>("Trim Jingle Bell Gold"); } return __trimJingleBellGold; } }
    protected static AccessoryDefinition __trimJingleBellSilver;
    public static AccessoryDefinition TrimJingleBellSilver { get { if (__trimJingleBellSilver == null) { __trimJingleBellSilver = GetValue<AccessoryDefinition>("Trim Jingle Bell Silver"); } return __trimJingleBellSilver; } }
    protected static AccessoryDefinition __trimLittleSueEmbroidered;
    public static AccessoryDefinition TrimLittleSueEmbroidered { get { if (__trimLittleSueEmbroidered == null) { __trimLittleSueEmbroidered = GetValue<AccessoryDefinition>("Trim Little Sue Embroidered"); } return __trimLittleSueEmbroidered; } }
    protected static AccessoryDefinition __trimMerlotSequin;
    public static AccessoryDefinition TrimMerlotSequin { get { if (__trimMerlotSequin == null) { __trimMerlotSequin = GetValue<AccessoryDefinition>("Trim Merlot Sequin"); } return __trimMerlotSequin; } }
    protected static AccessoryDefinition __trimMosaic;
    public static AccessoryDefinition TrimMosaic { get { if (__trimMosaic == null) { __trimMosaic = GetValue<AccessoryDefinition>("Trim Mosaic"); } return __trimMosaic; } }
    protected static AccessoryDefinition __trimOliveSilk;
    public static AccessoryDefinition TrimOliveSilk { get { if (__trimOliveSilk == null) { __trimOliveSilk = GetValue<AccessoryDefinition>("Trim Olive Silk"); } return __trimOliveSilk; } }
    protected static AccessoryDefinition __trimPearlBeads;
    public static AccessoryDefinition TrimPearlBeads { get { if (__trimPearlBeads == null) { __trimPearlBeads = GetValue<AccessoryDefinition>("Trim Pearl Beads"); } return __trimPearlBeads; } }
    protected static AccessoryDefinition __trimPinkGingham;
    public static AccessoryDefinition TrimPinkGingham { get { if (__trimPinkGingham == null) { __trimPinkGingham = GetValue<AccessoryDefinition>("Trim Pink Gingham"); } return __trimPinkGingham; } }
    protected static AccessoryDefinition __trimRazzmatazzSequin;
    public static AccessoryDefinition TrimRazzmatazzSequin { get { if (__trimRazzmatazzSequin == null) { __trimRazzmatazzSequin = GetValue<AccessoryDefinition>("Trim Razzmatazz Sequin"); } return __trimRazzmatazzSequin; } }
    protected static AccessoryDefinition __trimRedGingham;
    public static AccessoryDefinition TrimRedGingham { get { if (__trimRedGingham == null) { __trimRedGingham = GetValue<AccessoryDefinition>("Trim Red Gingham"); } return __trimRedGingham; } }
    protected static AccessoryDefinition __trimRepeatingBouquets;
    public static AccessoryDefinition TrimRepeatingBouquets { get { if (__trimRepeatingBouquets == null) { __trimRepeatingBouquets = GetValue<AccessoryDefinition>("Trim Repeating Bouquets"); } return __trimRepeatingBouquets; } }
    protected static AccessoryDefinition __trimRuchedScallops;
    public static AccessoryDefinition TrimRuchedScallops { get { if (__trimRuchedScallops == null) { __trimRuchedScallops = GetValue<AccessoryDefinition>("Trim Ruched Scallops"); } return __trimRuchedScallops; } }
    /// <summary>
    /// The "Trim Ruffle" entries start here. "Trim Ruffle Pressed ..." entries are interleaved with
    /// them in key order, and they run through TrimRuffleYellow.
    /// </summary>
    protected static AccessoryDefinition __trimRuffleGreen;
    public static AccessoryDefinition TrimRuffleGreen { get { if (__trimRuffleGreen == null) { __trimRuffleGreen = GetValue<AccessoryDefinition>("Trim Ruffle Green"); } return __trimRuffleGreen; } }
    protected static AccessoryDefinition __trimRuffleGreenCeladon;
    public static AccessoryDefinition TrimRuffleGreenCeladon { get { if (__trimRuffleGreenCeladon == null) { __trimRuffleGreenCeladon = GetValue<AccessoryDefinition>("Trim Ruffle Green Celadon"); } return __trimRuffleGreenCeladon; } }
    protected static AccessoryDefinition __trimRuffleLightPink;
    public static AccessoryDefinition TrimRuffleLightPink { get { if (__trimRuffleLightPink == null) { __trimRuffleLightPink = GetValue<AccessoryDefinition>("Trim Ruffle Light Pink"); } return __trimRuffleLightPink; } }
    /// <summary>
    /// This key has a size word after the colour, "Trim Ruffle Pressed Blue Large". The other
    /// pressed ruffles have only a colour.
    /// </summary>
    protected static AccessoryDefinition __trimRufflePressedBlueLarge;
    public static AccessoryDefinition TrimRufflePressedBlueLarge { get { if (__trimRufflePressedBlueLarge == null) { __trimRufflePressedBlueLarge = GetValue<AccessoryDefinition>("Trim Ruffle Pressed Blue Large"); } return __trimRufflePressedBlueLarge; } }
    protected static AccessoryDefinition __trimRufflePressedGold;
    public static AccessoryDefinition TrimRufflePressedGold { get { if (__trimRufflePressedGold == null) { __trimRufflePressedGold = GetValue<AccessoryDefinition>("Trim Ruffle Pressed Gold"); } return __trimRufflePressedGold; } }
    protected static AccessoryDefinition __trimRufflePressedMintGreen;
    public static AccessoryDefinition TrimRufflePressedMintGreen { get { if (__trimRufflePressedMintGreen == null) { __trimRufflePressedMintGreen = GetValue<AccessoryDefinition>("Trim Ruffle Pressed Mint Green"); } return __trimRufflePressedMintGreen; } }
    protected static AccessoryDefinition __trimRufflePressedPlum;
    public static AccessoryDefinition TrimRufflePressedPlum { get { if (__trimRufflePressedPlum == null) { __trimRufflePressedPlum = GetValue<AccessoryDefinition>("Trim Ruffle Pressed Plum"); } return __trimRufflePressedPlum; } }
    protected static AccessoryDefinition __trimRufflePressedPurple;
    public static AccessoryDefinition TrimRufflePressedPurple { get { if (__trimRufflePressedPurple == null) { __trimRufflePressedPurple = GetValue<AccessoryDefinition>("Trim Ruffle Pressed Purple"); } return __trimRufflePressedPurple; } }
    protected static AccessoryDefinition __trimRufflePressedYellow;
    public static AccessoryDefinition TrimRufflePressedYellow { get { if (__trimRufflePressedYellow == null) { __trimRufflePressedYellow = GetValue<AccessoryDefinition>("Trim Ruffle Pressed Yellow"); } return __trimRufflePressedYellow; } }
    protected static AccessoryDefinition __trimRufflePurple;
    public static AccessoryDefinition TrimRufflePurple { get { if (__trimRufflePurple == null) { __trimRufflePurple = GetValue<AccessoryDefinition>("Trim Ruffle Purple"); } return __trimRufflePurple; } }
    protected static AccessoryDefinition __trimRuffleRed;
    public static AccessoryDefinition TrimRuffleRed { get { if (__trimRuffleRed == null) { __trimRuffleRed = GetValue<AccessoryDefinition>("Trim Ruffle Red"); } return __trimRuffleRed; } }
    protected static AccessoryDefinition __trimRuffleRoyalBlue;
    public static AccessoryDefinition TrimRuffleRoyalBlue { get { if (__trimRuffleRoyalBlue == null) { __trimRuffleRoyalBlue = GetValue<AccessoryDefinition>("Trim Ruffle Royal Blue"); } return __trimRuffleRoyalBlue; } }
    protected static AccessoryDefinition __trimRuffleSeaMist;
    public static AccessoryDefinition TrimRuffleSeaMist { get { if (__trimRuffleSeaMist == null) { __trimRuffleSeaMist = GetValue<AccessoryDefinition>("Trim Ruffle Sea Mist"); } return __trimRuffleSeaMist; } }
    protected static AccessoryDefinition __trimRuffleWhite;
    public static AccessoryDefinition TrimRuffleWhite { get { if (__trimRuffleWhite == null) { __trimRuffleWhite = GetValue<AccessoryDefinition>("Trim Ruffle White"); } return __trimRuffleWhite; } }
    protected static AccessoryDefinition __trimRuffleYellow;
    public static AccessoryDefinition TrimRuffleYellow { get { if (__trimRuffleYellow == null) { __trimRuffleYellow = GetValue<AccessoryDefinition>("Trim Ruffle Yellow"); } return __trimRuffleYellow; } }
    /// <summary>
    /// "Trim Ruffled Madness Black" follows all the "Trim Ruffle ..." keys. In ordinal comparison
    /// the space after "Ruffle" sorts before the "d" of "Ruffled".
    /// </summary>
    protected static AccessoryDefinition __trimRuffledMadnessBlack;
    public static AccessoryDefinition TrimRuffledMadnessBlack { get { if (__trimRuffledMadnessBlack == null) { __trimRuffledMadnessBlack = GetValue<AccessoryDefinition>("Trim Ruffled Madness Black"); } return __trimRuffledMadnessBlack; } }
    protected static AccessoryDefinition __trimSalmonCotton;
    public static AccessoryDefinition TrimSalmonCotton { get { if (__trimSalmonCotton == null) { __trimSalmonCotton = GetValue<AccessoryDefinition>("Trim Salmon Cotton"); } return __trimSalmonCotton; } }
    protected static AccessoryDefinition __trimSapphireBeads;
    public static AccessoryDefinition TrimSapphireBeads { get { if (__trimSapphireBeads == null) { __trimSapphireBeads = GetValue<AccessoryDefinition>("Trim Sapphire Beads"); } return __trimSapphireBeads; } }
    protected static AccessoryDefinition __trimScandiDaisy;
    public static AccessoryDefinition TrimScandiDaisy { get { if (__trimScandiDaisy == null) { __trimScandiDaisy = GetValue<AccessoryDefinition>("Trim Scandi Daisy"); } return __trimScandiDaisy; } }
    /// <summary>
    /// The "Trim Sequin Clover" pair, Gold and Silver, is separate from the single sequin trims
    /// such as "Trim Merlot Sequin", whose keys put "Sequin" last.
    /// </summary>
    protected static AccessoryDefinition __trimSequinCloverGold;
    public static AccessoryDefinition TrimSequinCloverGold { get { if (__trimSequinCloverGold == null) { __trimSequinCloverGold = GetValue<AccessoryDefinition>("Trim Sequin Clover Gold"); } return __trimSequinCloverGold; } }
    protected static AccessoryDefinition __trimSequinCloverSilver;
    public static AccessoryDefinition TrimSequinCloverSilver { get { if (__trimSequinCloverSilver == null) { __trimSequinCloverSilver = GetValue<AccessoryDefinition>("Trim Sequin Clover Silver"); } return __trimSequinCloverSilver; } }
    protected static AccessoryDefinition __trimSilverEye;
    public static AccessoryDefinition TrimSilverEye { get { if (__trimSilverEye == null) { __trimSilverEye = GetValue<AccessoryDefinition>("Trim Silver Eye"); } return __trimSilverEye; } }
    /// <summary>
    /// The key "Trim Tassel 2D" has a plain entry plus coloured variants through
    /// TrimTassel2DViridianGreen. These come before the plain "Trim Tassel" colours because the
    /// digit 2 sorts before any letter.
    /// </summary>
    protected static AccessoryDefinition __trimTassel2D;
    public static AccessoryDefinition TrimTassel2D { get { if (__trimTassel2D == null) { __trimTassel2D = GetValue<AccessoryDefinition>("Trim Tassel 2D"); } return __trimTassel2D; } }
    protected static AccessoryDefinition __trimTassel2DDeepRed;
    public static AccessoryDefinition TrimTassel2DDeepRed { get { if (__trimTassel2DDeepRed == null) { __trimTassel2DDeepRed = GetValue<AccessoryDefinition>("Trim Tassel 2D Deep Red"); } return __trimTassel2DDeepRed; } }
    protected static AccessoryDefinition __trimTassel2DPlum;
    public static AccessoryDefinition TrimTassel2DPlum { get { if (__trimTassel2DPlum == null) { __trimTassel2DPlum = GetValue<AccessoryDefinition>("Trim Tassel 2D Plum"); } return __trimTassel2DPlum; } }
    protected static AccessoryDefinition __trimTassel2DPrussianBlue;
    public static AccessoryDefinition TrimTassel2DPrussianBlue { get { if (__trimTassel2DPrussianBlue == null) { __trimTassel2DPrussianBlue = GetValue<AccessoryDefinition>("Trim Tassel 2D Prussian Blue"); } return __trimTassel2DPrussianBlue; } }
    protected static AccessoryDefinition __trimTassel2DRaspberry;
    public static AccessoryDefinition TrimTassel2DRaspberry { get { if (__trimTassel2DRaspberry == null) { __trimTassel2DRaspberry = GetValue<AccessoryDefinition>("Trim Tassel 2D Raspberry"); } return __trimTassel2DRaspberry; } }
    protected static AccessoryDefinition __trimTassel2DViridianGreen;
    public static AccessoryDefinition TrimTassel2DViridianGreen { get { if (__trimTassel2DViridianGreen == null) { __trimTassel2DViridianGreen = GetValue<AccessoryDefinition>("Trim Tassel 2D Viridian Green"); } return __trimTassel2DViridianGreen; } }
    /// <summary>
    /// The plain "Trim Tassel" colours are Brown, Gold, Purple and Red.
    /// </summary>
    protected static AccessoryDefinition __trimTasselBrown;
    public static AccessoryDefinition TrimTasselBrown { get { if (__trimTasselBrown == null) { __trimTasselBrown = GetValue<AccessoryDefinition>("Trim Tassel Brown"); } return __trimTasselBrown; } }
    protected static AccessoryDefinition __trimTasselGold;
    public static AccessoryDefinition TrimTasselGold { get { if (__trimTasselGold == null) { __trimTasselGold = GetValue<AccessoryDefinition>("Trim Tassel Gold"); } return __trimTasselGold; } }
    protected static AccessoryDefinition __trimTasselPurple;
    public static AccessoryDefinition TrimTasselPurple { get { if (__trimTasselPurple == null) { __trimTasselPurple = GetValue<AccessoryDefinition>("Trim Tassel Purple"); } return __trimTasselPurple; } }
    protected static AccessoryDefinition __trimTasselRed;
    public static AccessoryDefinition TrimTasselRed { get { if (__trimTasselRed == null) { __trimTasselRed = GetValue<AccessoryDefinition>("Trim Tassel Red"); } return __trimTasselRed; } }
    protected static AccessoryDefinition __trimVelvetBurnoutSanguine;
    public static AccessoryDefinition TrimVelvetBurnoutSanguine { get { if (__trimVelvetBurnoutSanguine == null) { __trimVelvetBurnoutSanguine = GetValue<AccessoryDefinition>("Trim Velvet Burnout Sanguine"); } return __trimVelvetBurnoutSanguine; } }
    protected static AccessoryDefinition __trimVelvetPleatedBlack;
    public static AccessoryDefinition TrimVelvetPleatedBlack { get { if (__trimVelvetPleatedBlack == null) { __trimVelvetPleatedBlack = GetValue<AccessoryDefinition>("Trim Velvet Pleated Black"); } return __trimVelvetPleatedBlack; } }
    protected static AccessoryDefinition __trimVerdantCotton;
    public static AccessoryDefinition TrimVerdantCotton { get { if (__trimVerdantCotton == null) { __trimVerdantCotton = GetValue<AccessoryDefinition>("Trim Verdant Cotton"); } return __trimVerdantCotton; } }
    /// <summary>
    /// This key contains an apostrophe, "Trim Widow's Lace", which the property name TrimWidowsLace
    /// drops. The literal passed to GetValue includes the apostrophe, so an edit that removes it
    /// changes which key is looked up.
    /// </summary>
    protected static AccessoryDefinition __trimWidowsLace;
    public static AccessoryDefinition TrimWidowsLace { get { if (__trimWidowsLace == null) { __trimWidowsLace = GetValue<AccessoryDefinition>("Trim Widow's Lace"); } return __trimWidowsLace; } }

    /// <summary>
    /// Serialized although private, so it can be set on the asset while staying hidden from other
    /// code. When it is null or empty, both name properties below fall back to the asset's own
    /// name.
    /// </summary>
    [SerializeField]
    string prettyName;
    /// <summary>
    /// Accessory prefab reference set on the asset. Nothing in this class reads it, so whether it
    /// may be left unset depends on the code that uses it.
    /// </summary>
    public AccessoryItem prefab;
    /// <summary>
    /// Sprite returned unchanged by the Icon property. If it is left unassigned, Icon returns null.
    /// </summary>
    public Sprite icon;
    /// <summary>
    /// Stored as a plain int with no range check here. Zero or a negative value is accepted by this
    /// class as is.
    /// </summary>
    public int cost;
    /// <summary>
    /// Read by no member of this class and not range-checked, so any int value set on the asset is
    /// kept as is.
    /// </summary>
    public int prestigeUnlockLevel;
    /// <summary>
    /// This class stores the value only and never reads or checks it.
    /// </summary>
    public AccessoryType accessoryType;
    /// <summary>
    /// Kept as a list set on the asset. This class never reads it, so it does not check for
    /// duplicate tags, empty lists or any limit on the weights.
    /// </summary>
    public List<TagWeight> tagWeights;
    /// <summary>
    /// A second AccessoryType, separate from accessoryType above. This class does not require the
    /// two to agree or differ, and it reads neither.
    /// </summary>
    public AccessoryType beadAccessoryType;

    /// <summary>
    /// Free text stored on the asset. No member here reads it, so it has no effect on lookup,
    /// naming or localisation.
    /// </summary>
    public string notes;

    #endregion

    #region IUnlockableItem Implementation

    /// <summary>
    /// Returns the icon field directly each time, so a sprite changed on the asset is seen on the
    /// next read.
    /// </summary>
    public Sprite Icon { get { return icon; } }
    /// <summary>
    /// Builds the localisation term from the asset's own name, not from prettyName. An asset named
    /// "Clasp" gives "Accessory/Clasp". Renaming the asset changes the term passed to
    /// LocalizedContent.Get, while changing prettyName does not. A new string is concatenated on
    /// every read.
    /// </summary>
    public string termName { get { return "Accessory/" + base.name; } }

    /// <summary>
    /// Gives the display name without localisation. It returns prettyName when that has text; when
    /// prettyName is null or empty it returns the asset's name.
    /// </summary>
    public string PrettyNameUnlocalizedEnglishDefault {
        get {
            // For example, with prettyName empty on an asset named "Bow Lace", this returns "Bow
            // Lace". With prettyName set to "Lace Bow", it returns "Lace Bow" whatever the asset
            // is called.
            return string.IsNullOrEmpty(prettyName) ? base.name : prettyName;
        }
    }

    /// <summary>
    /// Gives the display name through the localisation lookup. Unlike the property above, its
    /// result also depends on what LocalizedContent.Get returns for this accessory's term.
    /// </summary>
    public string PrettyName {
        get {
            // Passes "Content", the termName built from the asset name, and the same fallback
            // string that PrettyNameUnlocalizedEnglishDefault computes. The fallback expression is
            // written out twice rather than shared, so a change to the fallback rule has to be
            // made in both properties to keep them matching.
            return LocalizedContent.Get("Content", termName, string.IsNullOrEmpty(prettyName) ? base.name : prettyName);
        }
    }

    #endregion
}
