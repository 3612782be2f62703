/*
 * Exposes named Fabric values as static properties, each of which fetches its instance by a string
 * key through GetValue<Fabric> on first read and keeps it in a matching static field, so later
 * reads skip the lookup. No property reads another, so they can be touched in any order and none
 * needs a setup call first. The string passed to GetValue is the only link to the stored value;
 * the property name plays no part in the lookup. Keys come in three spellings here: fully spaced,
 * run together, and partly spaced.
 */
using UnityEngine;
using Framework;

public partial class Fabric : ScriptableEnum, IUnlockableItem
{
    /// <summary>
    /// Lazily cached accessor: the first read pays for the lookup and every later read returns the
    /// stored reference. Each property below repeats this exact shape with its own backing field
    /// and key. Adding a fabric therefore means adding a field, a property and a key string that
    /// GetValue can resolve, with all three kept in step.
    /// </summary>
    public static Fabric SilkGradientFairyFloss
    {
        // Only a getter is defined, so callers can read the cached value but cannot replace it
        // through this property.
        get
        {
            // The backing field doubles as the "already loaded" flag. If GetValue hands back null,
            // the field stays null and the next read runs the lookup again instead of remembering
            // the miss. An entry that cannot be found therefore costs a lookup on every access and
            // yields null each time, until a lookup succeeds.
            if (__silkGradientFairyFloss == null)
            {
                // The key is passed exactly as written, here as spaced words. Renaming the
                // property without touching this string leaves the lookup unchanged, and editing
                // only this string changes which entry is loaded.
                __silkGradientFairyFloss = GetValue<Fabric>("Silk Gradient Fairy Floss");
            }
            // After a successful lookup, the same reference comes back on every read because
            // nothing in this code clears the field. Callers comparing fabrics with == or using
            // them as dictionary keys therefore see consistent results.
            return __silkGradientFairyFloss;
        }
    }

    public static Fabric SilkGradientFrangipani
    {
        get
        {
            // Trace: the first read finds __silkGradientFrangipani null, fetches "Silk Gradient
            // Frangipani" and stores the result. A second read finds the field set and goes
            // straight to the return with no lookup.
            if (__silkGradientFrangipani == null)
            {
                __silkGradientFrangipani = GetValue<Fabric>("Silk Gradient Frangipani");
            }
            return __silkGradientFrangipani;
        }
    }

    public static Fabric SilkGradientGoldenDawn
    {
        get
        {
            if (__silkGradientGoldenDawn == null)
            {
                __silkGradientGoldenDawn = GetValue<Fabric>("Silk Gradient Golden Dawn");
            }
            return __silkGradientGoldenDawn;
        }
    }

    public static Fabric SilkGradientGreydient
    {
        get
        {
            if (__silkGradientGreydient == null)
            {
                // The key reads "Grey-dient" with a hyphen, while the property and field names
                // drop it. The hyphenated string is what reaches GetValue, so it must stay as
                // written for the lookup to keep finding the same entry.
                __silkGradientGreydient = GetValue<Fabric>("Silk Gradient Grey-dient");
            }
            return __silkGradientGreydient;
        }
    }

    public static Fabric SilkGradientLavenderField
    {
        get
        {
            if (__silkGradientLavenderField == null)
            {
                __silkGradientLavenderField = GetValue<Fabric>("Silk Gradient Lavender Field");
            }
            return __silkGradientLavenderField;
        }
    }

    public static Fabric SilkGradientMeadowFlower
    {
        get
        {
            if (__silkGradientMeadowFlower == null)
            {
                __silkGradientMeadowFlower = GetValue<Fabric>("Silk Gradient Meadow Flower");
            }
            return __silkGradientMeadowFlower;
        }
    }

    public static Fabric SilkGradientParrotFIsh
    {
        get
        {
            if (__silkGradientParrotFIsh == null)
            {
                // The key and the property both spell "FIsh" with a capital I. Keep the key
                // exactly as written, since the lookup is driven by this string and not by the
                // property name.
                __silkGradientParrotFIsh = GetValue<Fabric>("Silk Gradient Parrot FIsh");
            }
            return __silkGradientParrotFIsh;
        }
    }

    public static Fabric SilkGradientPastelSunrise
    {
        get
        {
            if (__silkGradientPastelSunrise == null)
            {
                __silkGradientPastelSunrise = GetValue<Fabric>("Silk Gradient Pastel Sunrise");
            }
            return __silkGradientPastelSunrise;
        }
    }

    public static Fabric SilkGradientPelagic
    {
        get
        {
            if (__silkGradientPelagic == null)
            {
                __silkGradientPelagic = GetValue<Fabric>("Silk Gradient Pelagic");
            }
            return __silkGradientPelagic;
        }
    }

    public static Fabric SilkGradientRadioactive
    {
        get
        {
            if (__silkGradientRadioactive == null)
            {
                // The fields are static, so one cached value is shared by every caller and every
                // Fabric instance rather than being held per object.
                __silkGradientRadioactive = GetValue<Fabric>("Silk Gradient Radioactive");
            }
            return __silkGradientRadioactive;
        }
    }

    public static Fabric SilkGradientSanguineSmoke
    {
        get
        {
            if (__silkGradientSanguineSmoke == null)
            {
                __silkGradientSanguineSmoke = GetValue<Fabric>("Silk Gradient Sanguine Smoke");
            }
            return __silkGradientSanguineSmoke;
        }
    }

    public static Fabric SilkGradientSeaWitch
    {
        get
        {
            if (__silkGradientSeaWitch == null)
            {
                __silkGradientSeaWitch = GetValue<Fabric>("Silk Gradient Sea Witch");
            }
            return __silkGradientSeaWitch;
        }
    }

    public static Fabric SilkGradientSnowflake
    {
        get
        {
            if (__silkGradientSnowflake == null)
            {
                __silkGradientSnowflake = GetValue<Fabric>("Silk Gradient Snowflake");
            }
            return __silkGradientSnowflake;
        }
    }

    public static Fabric SilkGradientSunset
    {
        get
        {
            if (__silkGradientSunset == null)
            {
                __silkGradientSunset = GetValue<Fabric>("Silk Gradient Sunset");
            }
            return __silkGradientSunset;
        }
    }

    public static Fabric SilkGradientUnicorn
    {
        get
        {
            if (__silkGradientUnicorn == null)
            {
                __silkGradientUnicorn = GetValue<Fabric>("Silk Gradient Unicorn");
            }
            return __silkGradientUnicorn;
        }
    }

    public static Fabric SilkGradientWaterLily
    {
        get
        {
            if (__silkGradientWaterLily == null)
            {
                __silkGradientWaterLily = GetValue<Fabric>("Silk Gradient Water Lily");
            }
            return __silkGradientWaterLily;
        }
    }

    public static Fabric SilkGranite
    {
        get
        {
            if (__silkGranite == null)
            {
                // The "Silk Gradient" prefix ends above this point, but nothing in the code groups
                // the keys. Each property stands alone, and its key is simply "Silk Granite".
                __silkGranite = GetValue<Fabric>("Silk Granite");
            }
            return __silkGranite;
        }
    }

    public static Fabric SilkLeafPrintBlack
    {
        get
        {
            if (__silkLeafPrintBlack == null)
            {
                __silkLeafPrintBlack = GetValue<Fabric>("Silk Leaf Print Black");
            }
            return __silkLeafPrintBlack;
        }
    }

    public static Fabric SilkLeafPrintGreen
    {
        get
        {
            if (__silkLeafPrintGreen == null)
            {
                __silkLeafPrintGreen = GetValue<Fabric>("Silk Leaf Print Green");
            }
            return __silkLeafPrintGreen;
        }
    }

    public static Fabric SilkLeafPrintTeal
    {
        get
        {
            if (__silkLeafPrintTeal == null)
            {
                __silkLeafPrintTeal = GetValue<Fabric>("Silk Leaf Print Teal");
            }
            return __silkLeafPrintTeal;
        }
    }

    public static Fabric SilkMarigoldPolka
    {
        get
        {
            if (__silkMarigoldPolka == null)
            {
                __silkMarigoldPolka = GetValue<Fabric>("Silk Marigold Polka");
            }
            return __silkMarigoldPolka;
        }
    }

    public static Fabric SilkMercury
    {
        get
        {
            if (__silkMercury == null)
            {
                __silkMercury = GetValue<Fabric>("Silk Mercury");
            }
            return __silkMercury;
        }
    }

    public static Fabric SilkMummyBrown
    {
        get
        {
            if (__silkMummyBrown == null)
            {
                __silkMummyBrown = GetValue<Fabric>("Silk Mummy Brown");
            }
            return __silkMummyBrown;
        }
    }

    public static Fabric SilkPacifcSunset
    {
        get
        {
            if (__silkPacifcSunset == null)
            {
                // The key keeps the spelling "Pacifc" used by the property name. Any change to one
                // spelling has to be matched by whichever entry GetValue resolves, or the property
                // returns null.
                __silkPacifcSunset = GetValue<Fabric>("Silk Pacifc Sunset");
            }
            return __silkPacifcSunset;
        }
    }

    public static Fabric SilkPaisleyEmeraldBrocade
    {
        get
        {
            if (__silkPaisleyEmeraldBrocade == null)
            {
                __silkPaisleyEmeraldBrocade = GetValue<Fabric>("Silk Paisley Emerald Brocade");
            }
            return __silkPaisleyEmeraldBrocade;
        }
    }

    public static Fabric SilkPaisleyPlumBrocade
    {
        get
        {
            if (__silkPaisleyPlumBrocade == null)
            {
                __silkPaisleyPlumBrocade = GetValue<Fabric>("Silk Paisley Plum Brocade");
            }
            return __silkPaisleyPlumBrocade;
        }
    }

    public static Fabric SilkPaisleyPurple
    {
        get
        {
            if (__silkPaisleyPurple == null)
            {
                __silkPaisleyPurple = GetValue<Fabric>("Silk Paisley Purple");
            }
            return __silkPaisleyPurple;
        }
    }

    public static Fabric SilkPaisleyRed
    {
        get
        {
            if (__silkPaisleyRed == null)
            {
                __silkPaisleyRed = GetValue<Fabric>("Silk Paisley Red");
            }
            return __silkPaisleyRed;
        }
    }

    public static Fabric SilkPaisleyYellow
    {
        get
        {
            if (__silkPaisleyYellow == null)
            {
                __silkPaisleyYellow = GetValue<Fabric>("Silk Paisley Yellow");
            }
            return __silkPaisleyYellow;
        }
    }

    public static Fabric SilkPeacockMarble
    {
        get
        {
            if (__silkPeacockMarble == null)
            {
                __silkPeacockMarble = GetValue<Fabric>("Silk Peacock Marble");
            }
            return __silkPeacockMarble;
        }
    }

    public static Fabric SilkPersimmonStriped
    {
        get
        {
            if (__silkPersimmonStriped == null)
            {
                // The shape is unchanged from the first accessor. Only the field name and the key
                // string differ, and they must name the same pair throughout the getter.
                __silkPersimmonStriped = GetValue<Fabric>("Silk Persimmon Striped");
            }
            return __silkPersimmonStriped;
        }
    }

    public static Fabric SilkPinkCarnationPrint
    {
        get
        {
            if (__silkPinkCarnationPrint == null)
            {
                __silkPinkCarnationPrint = GetValue<Fabric>("Silk Pink Carnation Print");
            }
            return __silkPinkCarnationPrint;
        }
    }

    public static Fabric SilkPrintAnointedVisions
    {
        get
        {
            if (__silkPrintAnointedVisions == null)
            {
                __silkPrintAnointedVisions = GetValue<Fabric>("Silk Print Anointed Visions");
            }
            return __silkPrintAnointedVisions;
        }
    }

    public static Fabric SilkPrintHellebore
    {
        get
        {
            if (__silkPrintHellebore == null)
            {
                __silkPrintHellebore = GetValue<Fabric>("Silk Print Hellebore");
            }
            return __silkPrintHellebore;
        }
    }

    public static Fabric SilkPrintMidnightFiligree
    {
        get
        {
            if (__silkPrintMidnightFiligree == null)
            {
                __silkPrintMidnightFiligree = GetValue<Fabric>("Silk Print Midnight Filigree");
            }
            return __silkPrintMidnightFiligree;
        }
    }

    public static Fabric SilkPrintNightshade
    {
        get
        {
            if (__silkPrintNightshade == null)
            {
                __silkPrintNightshade = GetValue<Fabric>("Silk Print Nightshade");
            }
            return __silkPrintNightshade;
        }
    }

    public static Fabric SilkPrintSanguineChinoserie
    {
        get
        {
            if (__silkPrintSanguineChinoserie == null)
            {
                // The key is spelled "Chinoserie", the same as the property name. The string is
                // the lookup key, so it is left exactly as written.
                __silkPrintSanguineChinoserie = GetValue<Fabric>("Silk Print Sanguine Chinoserie");
            }
            return __silkPrintSanguineChinoserie;
        }
    }

    public static Fabric SilkPrintSanguineVisions
    {
        get
        {
            if (__silkPrintSanguineVisions == null)
            {
                __silkPrintSanguineVisions = GetValue<Fabric>("Silk Print Sanguine Visions");
            }
            return __silkPrintSanguineVisions;
        }
    }

    public static Fabric SilkRazzmatazz
    {
        get
        {
            if (__silkRazzmatazz == null)
            {
                __silkRazzmatazz = GetValue<Fabric>("Silk Razzmatazz");
            }
            return __silkRazzmatazz;
        }
    }

    public static Fabric SilkRoseGoldPaisley
    {
        get
        {
            if (__silkRoseGoldPaisley == null)
            {
                __silkRoseGoldPaisley = GetValue<Fabric>("Silk Rose Gold Paisley");
            }
            return __silkRoseGoldPaisley;
        }
    }

    public static Fabric SilkSeaCave
    {
        get
        {
            if (__silkSeaCave == null)
            {
                __silkSeaCave = GetValue<Fabric>("Silk Sea Cave");
            }
            return __silkSeaCave;
        }
    }

    public static Fabric SilkSealGrey
    {
        get
        {
            if (__silkSealGrey == null)
            {
                __silkSealGrey = GetValue<Fabric>("Silk Seal Grey");
            }
            return __silkSealGrey;
        }
    }

    public static Fabric SilkSepia
    {
        get
        {
            if (__silkSepia == null)
            {
                __silkSepia = GetValue<Fabric>("Silk Sepia");
            }
            return __silkSepia;
        }
    }

    public static Fabric SilkSharkGrey
    {
        get
        {
            if (__silkSharkGrey == null)
            {
                __silkSharkGrey = GetValue<Fabric>("Silk Shark Grey");
            }
            return __silkSharkGrey;
        }
    }

    public static Fabric SilkShego
    {
        get
        {
            if (__silkShego == null)
            {
                __silkShego = GetValue<Fabric>("Silk Shego");
            }
            return __silkShego;
        }
    }

    public static Fabric SilkShimmeringCoralBorderPrint
    {
        get
        {
            if (__silkShimmeringCoralBorderPrint == null)
            {
                // Long keys behave the same as short ones. The whole string "Silk Shimmering Coral
                // Border Print" is passed in a single call, and no part of it is split or trimmed
                // here.
                __silkShimmeringCoralBorderPrint = GetValue<Fabric>("Silk Shimmering Coral Border Print");
            }
            return __silkShimmeringCoralBorderPrint;
        }
    }

    public static Fabric SilkSmokeGrey
    {
        get
        {
            if (__silkSmokeGrey == null)
            {
                __silkSmokeGrey = GetValue<Fabric>("Silk Smoke Grey");
            }
            return __silkSmokeGrey;
        }
    }

    public static Fabric SilkUrsula
    {
        get
        {
            if (__silkUrsula == null)
            {
                __silkUrsula = GetValue<Fabric>("Silk Ursula");
            }
            return __silkUrsula;
        }
    }

    public static Fabric SilkVanDykeBrown
    {
        get
        {
            if (__silkVanDykeBrown == null)
            {
                __silkVanDykeBrown = GetValue<Fabric>("Silk Van Dyke Brown");
            }
            return __silkVanDykeBrown;
        }
    }

    public static Fabric SilkVioletPaisleyOmbre
    {
        get
        {
            if (__silkVioletPaisleyOmbre == null)
            {
                __silkVioletPaisleyOmbre = GetValue<Fabric>("Silk Violet Paisley Ombre");
            }
            return __silkVioletPaisleyOmbre;
        }
    }

    public static Fabric SilkVioletCrownedWoodnymph
    {
        get
        {
            if (__silkVioletCrownedWoodnymph == null)
            {
                // As with "Grey-dient", the key contains a hyphen ("Violet-Crowned") that the
                // property name omits. The string is what GetValue receives.
                __silkVioletCrownedWoodnymph = GetValue<Fabric>("Silk Violet-Crowned Woodnymph");
            }
            return __silkVioletCrownedWoodnymph;
        }
    }

    /// <summary>
    /// From here the keys are written with no spaces and match the property name. "Silk Aged
    /// Copper" would be a different string from "SilkAgedCopper" and is not what GetValue receives.
    /// </summary>
    public static Fabric SilkAgedCopper
    {
        get
        {
            if (__silkAgedCopper == null)
            {
                __silkAgedCopper = GetValue<Fabric>("SilkAgedCopper");
            }
            return __silkAgedCopper;
        }
    }

    public static Fabric SilkAmber
    {
        get
        {
            if (__silkAmber == null)
            {
                // Trace: on the first read of SilkAmber, __silkAmber is null, so
                // GetValue<Fabric>("SilkAmber") runs and its result is stored. On the second read
                // the field is set, the if is skipped, and the stored reference is returned.
                __silkAmber = GetValue<Fabric>("SilkAmber");
            }
            return __silkAmber;
        }
    }

    public static Fabric SilkAzure
    {
        get
        {
            if (__silkAzure == null)
            {
                __silkAzure = GetValue<Fabric>("SilkAzure");
            }
            return __silkAzure;
        }
    }

    public static Fabric SilkBarbaraPink
    {
        get
        {
            if (__silkBarbaraPink == null)
            {
                __silkBarbaraPink = GetValue<Fabric>("SilkBarbaraPink");
            }
            return __silkBarbaraPink;
        }
    }

    public static Fabric SilkBicolourPurple
    {
        get
        {
            if (__silkBicolourPurple == null)
            {
                __silkBicolourPurple = GetValue<Fabric>("SilkBicolourPurple");
            }
            return __silkBicolourPurple;
        }
    }

    public static Fabric SilkBlack
    {
        get
        {
            if (__silkBlack == null)
            {
                __silkBlack = GetValue<Fabric>("SilkBlack");
            }
            return __silkBlack;
        }
    }

    public static Fabric SilkBlockPrintDiamond
    {
        get
        {
            if (__silkBlockPrintDiamond == null)
            {
                __silkBlockPrintDiamond = GetValue<Fabric>("SilkBlockPrintDiamond");
            }
            return __silkBlockPrintDiamond;
        }
    }

    public static Fabric SilkBlockPrintDiamondGreen
    {
        get
        {
            if (__silkBlockPrintDiamondGreen == null)
            {
                // This key has a space before "Green" ("SilkBlockPrintDiamond Green"), while the
                // sibling keys on either side have none. Each key must be kept in its own form,
                // because the spacing is part of the string GetValue is given.
                __silkBlockPrintDiamondGreen = GetValue<Fabric>("SilkBlockPrintDiamond Green");
            }
            return __silkBlockPrintDiamondGreen;
        }
    }

    public static Fabric SilkBlockPrintDiamondYellow
    {
        get
        {
            if (__silkBlockPrintDiamondYellow == null)
            {
                // This key has no space ("SilkBlockPrintDiamondYellow"), unlike the Green variant
                // just above. Two sibling keys can therefore differ in spacing even though their
                // property names follow one pattern.
                __silkBlockPrintDiamondYellow = GetValue<Fabric>("SilkBlockPrintDiamondYellow");
            }
            return __silkBlockPrintDiamondYellow;
        }
    }

    public static Fabric SilkBlueBird
    {
        get
        {
            if (__silkBlueBird == null)
            {
                __silkBlueBird = GetValue<Fabric>("SilkBlueBird");
            }
            return __silkBlueBird;
        }
    }

    public static Fabric SilkBordeaux
    {
        get
        {
            if (__silkBordeaux == null)
            {
                __silkBordeaux = GetValue<Fabric>("SilkBordeaux");
            }
            return __silkBordeaux;
        }
    }

    public static Fabric SilkBridgetSilkBrocade
    {
        get
        {
            if (__silkBridgetSilkBrocade == null)
            {
                // The key repeats "Silk" inside the name, and the property name does the same.
                // Both are kept character for character.
                __silkBridgetSilkBrocade = GetValue<Fabric>("SilkBridgetSilkBrocade");
            }
            return __silkBridgetSilkBrocade;
        }
    }

    public static Fabric SilkButterscotch
    {
        get
        {
            if (__silkButterscotch == null)
            {
                __silkButterscotch = GetValue<Fabric>("SilkButterscotch");
            }
            return __silkButterscotch;
        }
    }

    public static Fabric SilkCacao
    {
        get
        {
            if (__silkCacao == null)
            {
                __silkCacao = GetValue<Fabric>("SilkCacao");
            }
            return __silkCacao;
        }
    }

    public static Fabric SilkCeladon
    {
        get
        {
            if (__silkCeladon == null)
            {
                __silkCeladon = GetValue<Fabric>("SilkCeladon");
            }
            return __silkCeladon;
        }
    }

    public static Fabric SilkChampagneWhite
    {
        get
        {
            if (__silkChampagneWhite == null)
            {
                __silkChampagneWhite = GetValue<Fabric>("SilkChampagneWhite");
            }
            return __silkChampagneWhite;
        }
    }

    public static Fabric SilkClementine
    {
        get
        {
            if (__silkClementine == null)
            {
                __silkClementine = GetValue<Fabric>("SilkClementine");
            }
            return __silkClementine;
        }
    }

    public static Fabric SilkContinuousFloralDaintyBeige
    {
        get
        {
            if (__silkContinuousFloralDaintyBeige == null)
            {
                __silkContinuousFloralDaintyBeige = GetValue<Fabric>("SilkContinuousFloralDaintyBeige");
            }
            return __silkContinuousFloralDaintyBeige;
        }
    }

    public static Fabric SilkContinuousFloralDaintyBlue
    {
        get
        {
            if (__silkContinuousFloralDaintyBlue == null)
            {
                __silkContinuousFloralDaintyBlue = GetValue<Fabric>("SilkContinuousFloralDaintyBlue");
            }
            return __silkContinuousFloralDaintyBlue;
        }
    }

    public static Fabric SilkContinuousFloralDaintyPink
    {
        get
        {
            if (__silkContinuousFloralDaintyPink == null)
            {
                __silkContinuousFloralDaintyPink = GetValue<Fabric>("SilkContinuousFloralDaintyPink");
            }
            return __silkContinuousFloralDaintyPink;
        }
    }

    public static Fabric SilkContinuousFloralDaintyPurple
    {
        get
        {
            if (__silkContinuousFloralDaintyPurple == null)
            {
                __silkContinuousFloralDaintyPurple = GetValue<Fabric>("SilkContinuousFloralDaintyPurple");
            }
            return __silkContinuousFloralDaintyPurple;
        }
    }

    public static Fabric SilkContinuousRoseBrocade
    {
        get
        {
            if (__silkContinuousRoseBrocade == null)
            {
                // The base key "SilkContinuousRoseBrocade" is a distinct string from its Blush and
                // Lilac variants below. Each of the three gets its own field and its own first
                // lookup, and reading one never fills another.
                __silkContinuousRoseBrocade = GetValue<Fabric>("SilkContinuousRoseBrocade");
            }
            return __silkContinuousRoseBrocade;
        }
    }

    public static Fabric SilkContinuousRoseBrocadeBlush
    {
        get
        {
            if (__silkContinuousRoseBrocadeBlush == null)
            {
                // This variant puts a space before the last word ("SilkContinuousRoseBrocade
                // Blush"), while its base key has none. The property name drops that space.
                __silkContinuousRoseBrocadeBlush = GetValue<Fabric>("SilkContinuousRoseBrocade Blush");
            }
            return __silkContinuousRoseBrocadeBlush;
        }
    }

    public static Fabric SilkContinuousRoseBrocadeLilac
    {
        get
        {
            if (__silkContinuousRoseBrocadeLilac == null)
            {
                __silkContinuousRoseBrocadeLilac = GetValue<Fabric>("SilkContinuousRoseBrocade Lilac");
            }
            return __silkContinuousRoseBrocadeLilac;
        }
    }

    public static Fabric SilkCoolBlush
    {
        get
        {
            if (__silkCoolBlush == null)
            {
                __silkCoolBlush = GetValue<Fabric>("SilkCoolBlush");
            }
            return __silkCoolBlush;
        }
    }

    public static Fabric SilkCornflower
    {
        get
        {
            if (__silkCornflower == null)
            {
                __silkCornflower = GetValue<Fabric>("SilkCornflower");
            }
            return __silkCornflower;
        }
    }

    public static Fabric SilkDaffodil
    {
        get
        {
            if (__silkDaffodil == null)
            {
                __silkDaffodil = GetValue<Fabric>("SilkDaffodil");
            }
            return __silkDaffodil;
        }
    }

    public static Fabric SilkDesertRain
    {
        get
        {
            if (__silkDesertRain == null)
            {
                __silkDesertRain = GetValue<Fabric>("SilkDesertRain");
            }
            return __silkDesertRain;
        }
    }

    public static Fabric SilkDustyPink
    {
        get
        {
            if (__silkDustyPink == null)
            {
                __silkDustyPink = GetValue<Fabric>("SilkDustyPink");
            }
            return __silkDustyPink;
        }
    }

    public static Fabric SilkEmbellishedGeometricGold
    {
        get
        {
            if (__silkEmbellishedGeometricGold == null)
            {
                // The Embellished keys are partly spaced. "SilkEmbellished" is joined, but
                // "Geometric Gold" is separated, so the key has two spaces that the property name
                // lacks.
                __silkEmbellishedGeometricGold = GetValue<Fabric>("SilkEmbellished Geometric Gold");
            }
            return __silkEmbellishedGeometricGold;
        }
    }

    public static Fabric SilkEmbellishedGeometricGreen
    {
        get
        {
            if (__silkEmbellishedGeometricGreen == null)
            {
                __silkEmbellishedGeometricGreen = GetValue<Fabric>("SilkEmbellished Geometric Green");
            }
            return __silkEmbellishedGeometricGreen;
        }
    }

    public static Fabric SilkEmbellishedGeometricPurple
    {
        get
        {
            if (__silkEmbellishedGeometricPurple == null)
            {
                __silkEmbellishedGeometricPurple = GetValue<Fabric>("SilkEmbellished Geometric Purple");
            }
            return __silkEmbellishedGeometricPurple;
        }
    }

    public static Fabric SilkEmbellishedSwirlingCitrine
    {
        get
        {
            if (__silkEmbellishedSwirlingCitrine == null)
            {
                // This key follows the same partly spaced form as the Geometric keys above:
                // "SilkEmbellished" joined, then "Swirling Citrine" spaced.
                __silkEmbellishedSwirlingCitrine = GetValue<Fabric>("SilkEmbellished Swirling Citrine");
            }
            return __silkEmbellishedSwirlingCitrine;
        }
    }

    public static Fabric SilkFloralBrocade
    {
        get
        {
            if (__silkFloralBrocade == null)
            {
                __silkFloralBrocade = GetValue<Fabric>("SilkFloralBrocade");
            }
            return __silkFloralBrocade;
        }
    }

    public static Fabric SilkFloralEmbroideredBlack
    {
        get
        {
            if (__silkFloralEmbroideredBlack == null)
            {
                // Only the last word is spaced here ("SilkFloralEmbroidered Black"). The Yellow
                // variant below uses the same form, unlike the fully joined "SilkFloralPurple".
                __silkFloralEmbroideredBlack = GetValue<Fabric>("SilkFloralEmbroidered Black");
            }
            return __silkFloralEmbroideredBlack;
        }
    }

    public static Fabric SilkFloralEmbroideredYellow
    {
        get
        {
            if (__silkFloralEmbroideredYellow == null)
            {
                __silkFloralEmbroideredYellow = GetValue<Fabric>("SilkFloralEmbroidered Yellow");
            }
            return __silkFloralEmbroideredYellow;
        }
    }

    public static Fabric SilkFloralPurple
    {
        get
        {
            if (__silkFloralPurple == null)
            {
                __silkFloralPurple = GetValue<Fabric>("SilkFloralPurple");
            }
            return __silkFloralPurple;
        }
    }

    public static Fabric SilkFloralScrollClassicDark
    {
        get
        {
            if (__silkFloralScrollClassicDark == null)
            {
                // The Dark and Light scroll keys are fully joined, so their property names and
                // keys are identical strings.
                __silkFloralScrollClassicDark = GetValue<Fabric>("SilkFloralScrollClassicDark");
            }
            return __silkFloralScrollClassicDark;
        }
    }

    public static Fabric SilkFloralScrollClassicLight
    {
        get
        {
            if (__silkFloralScrollClassicLight == null)
            {
                __silkFloralScrollClassicLight = GetValue<Fabric>("SilkFloralScrollClassicLight");
            }
            return __silkFloralScrollClassicLight;
        }
    }

    public static Fabric SilkFrostedBlush
    {
        get
        {
            if (__silkFrostedBlush == null)
            {
                __silkFrostedBlush = GetValue<Fabric>("SilkFrostedBlush");
            }
            return __silkFrostedBlush;
        }
    }

    public static Fabric SilkFrostedClover
    {
        get
        {
            if (__silkFrostedClover == null)
            {
                __silkFrostedClover = GetValue<Fabric>("SilkFrostedClover");
            }
            return __silkFrostedClover;
        }
    }

    public static Fabric SilkFrostedTeal
    {
        get
        {
            if (__silkFrostedTeal == null)
            {
                // Reading SilkFrostedTeal loads only its own value. It does not fill the cache for
                // SilkFrostedBlush or SilkFrostedClover, each of which performs its own first
                // lookup when it is read.
                __silkFrostedTeal = GetValue<Fabric>("SilkFrostedTeal");
            }
            return __silkFrostedTeal;
        }
    }
}
