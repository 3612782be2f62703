/*
 * Defines the set of sleeve styles as GarmentComponent assets made from the Unity asset menu. They
 * are exposed through one lazily cached static property per style plus one for the whole set. Each
 * property looks up its value by a string key on first read and keeps it in a protected static
 * field; a null result is not cached, so the lookup repeats. The class reports its component kind
 * as Sleeve, gives a localized type name shared by every sleeve, and adds a serialized detached
 * flag to each asset.
 */
using UnityEngine;
using Framework;
using System;

/// <summary>
/// Sleeve assets created through this menu entry get no named accessor below unless a property with
/// their key string is added; AllSleeveDefinitions is the route to whatever GetValues returns.
/// </summary>
[CreateAssetMenu (fileName = "Sleeve Definition", menuName = "Scriptable Enum/Sleeve Definition")]
public class SleeveDefinition : GarmentComponent {
    /// <summary>
    /// Shared cache for AllSleeveDefinitions, filled by the first read.
    /// </summary>
    protected static SleeveDefinition[] __allSleeveDefinitions;
    public static SleeveDefinition[] AllSleeveDefinitions {
        get {
            // After the first non-null result, every read returns the same array instance. Writing
            // into it changes the array for all callers, including later reads of this property.
            if (__allSleeveDefinitions == null) {
                __allSleeveDefinitions = ScriptableEnum.GetValues<SleeveDefinition> ();
            }
            return __allSleeveDefinitions;
        }
    }

    /// <summary>
    /// Each named style repeats this pattern: a protected static cache and a getter that resolves a
    /// fixed string key once and keeps the result.
    /// </summary>
    protected static SleeveDefinition __angelSleeve;
    public static SleeveDefinition AngelSleeve {
        get {
            // A null lookup result leaves the field null, so a missing key costs a fresh GetValue
            // call on every read rather than a single one.
            if (__angelSleeve == null) {
                // The key "Angel Sleeve" becomes the property AngelSleeve by dropping the space;
                // the properties below follow this rule except where noted.
                __angelSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Angel Sleeve");
            }
            return __angelSleeve;
        }
    }
    protected static SleeveDefinition __angelsTrumpetSleeve;
    public static SleeveDefinition AngelsTrumpetSleeve {
        get {
            if (__angelsTrumpetSleeve == null) {
                // The key keeps an apostrophe ("Angel's Trumpet Sleeve") that the property name
                // drops, so this key cannot be rebuilt from the property name alone.
                __angelsTrumpetSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Angel's Trumpet Sleeve");
            }
            return __angelsTrumpetSleeve;
        }
    }
    protected static SleeveDefinition __arwenSleeve;
    public static SleeveDefinition ArwenSleeve {
        get {
            if (__arwenSleeve == null) {
                __arwenSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Arwen Sleeve");
            }
            return __arwenSleeve;
        }
    }
    protected static SleeveDefinition __bellSleeve;
    public static SleeveDefinition BellSleeve {
        get {
            if (__bellSleeve == null) {
                __bellSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Bell Sleeve");
            }
            return __bellSleeve;
        }
    }
    protected static SleeveDefinition __braceletSleeve;
    public static SleeveDefinition BraceletSleeve {
        get {
            if (__braceletSleeve == null) {
                __braceletSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Bracelet Sleeve");
            }
            return __braceletSleeve;
        }
    }
    protected static SleeveDefinition __butterflySleeve;
    public static SleeveDefinition ButterflySleeve {
        get {
            if (__butterflySleeve == null) {
                __butterflySleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Butterfly Sleeve");
            }
            return __butterflySleeve;
        }
    }
    protected static SleeveDefinition __capSleeve;
    public static SleeveDefinition CapSleeve {
        get {
            if (__capSleeve == null) {
                __capSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Cap Sleeve");
            }
            return __capSleeve;
        }
    }
    protected static SleeveDefinition __capuletSleeve;
    public static SleeveDefinition CapuletSleeve {
        get {
            if (__capuletSleeve == null) {
                __capuletSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Capulet Sleeve");
            }
            return __capuletSleeve;
        }
    }
    protected static SleeveDefinition __chanterelleSleeve;
    public static SleeveDefinition ChanterelleSleeve {
        get {
            if (__chanterelleSleeve == null) {
                __chanterelleSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Chanterelle Sleeve");
            }
            return __chanterelleSleeve;
        }
    }
    protected static SleeveDefinition __doveSleeve;
    public static SleeveDefinition DoveSleeve {
        get {
            if (__doveSleeve == null) {
                __doveSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Dove Sleeve");
            }
            return __doveSleeve;
        }
    }
    protected static SleeveDefinition __elbowLengthJulietSleeve;
    public static SleeveDefinition ElbowLengthJulietSleeve {
        get {
            if (__elbowLengthJulietSleeve == null) {
                // This key spells Juliet, while JulietteSleeve and JulietteBishopSleeve use
                // Juliette; they are separate keys and resolve independently.
                __elbowLengthJulietSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Elbow Length Juliet Sleeve");
            }
            return __elbowLengthJulietSleeve;
        }
    }
    protected static SleeveDefinition __faeSleeve;
    public static SleeveDefinition FaeSleeve {
        get {
            if (__faeSleeve == null) {
                __faeSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Fae Sleeve");
            }
            return __faeSleeve;
        }
    }
    protected static SleeveDefinition __flounceSleeve;
    public static SleeveDefinition FlounceSleeve {
        get {
            if (__flounceSleeve == null) {
                __flounceSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Flounce Sleeve");
            }
            return __flounceSleeve;
        }
    }
    protected static SleeveDefinition __flutterSleeve;
    public static SleeveDefinition FlutterSleeve {
        get {
            if (__flutterSleeve == null) {
                __flutterSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Flutter Sleeve");
            }
            return __flutterSleeve;
        }
    }
    protected static SleeveDefinition __gabrielSleeve;
    public static SleeveDefinition GabrielSleeve {
        get {
            if (__gabrielSleeve == null) {
                __gabrielSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Gabriel Sleeve");
            }
            return __gabrielSleeve;
        }
    }
    protected static SleeveDefinition __galadrielSleeve;
    public static SleeveDefinition GaladrielSleeve {
        get {
            if (__galadrielSleeve == null) {
                __galadrielSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Galadriel Sleeve");
            }
            return __galadrielSleeve;
        }
    }
    protected static SleeveDefinition __godivaSleeve;
    public static SleeveDefinition GodivaSleeve {
        get {
            if (__godivaSleeve == null) {
                __godivaSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Godiva Sleeve");
            }
            return __godivaSleeve;
        }
    }
    protected static SleeveDefinition __halfBishopSleeve;
    public static SleeveDefinition HalfBishopSleeve {
        get {
            if (__halfBishopSleeve == null) {
                __halfBishopSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Half Bishop Sleeve");
            }
            return __halfBishopSleeve;
        }
    }
    protected static SleeveDefinition __hecateSleeve;
    public static SleeveDefinition HecateSleeve {
        get {
            if (__hecateSleeve == null) {
                __hecateSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Hecate Sleeve");
            }
            return __hecateSleeve;
        }
    }
    protected static SleeveDefinition __julietteSleeve;  
    public static SleeveDefinition JulietteSleeve {
        get {
            if (__julietteSleeve == null) {
                __julietteSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Juliette Sleeve");
            }
            return __julietteSleeve;
        }
    }
    protected static SleeveDefinition __julietteBishopSleeve;
    public static SleeveDefinition JulietteBishopSleeve {
        get {
            if (__julietteBishopSleeve == null) {
                // The key contains a hyphen ("Juliette-Bishop Sleeve") that the property name
                // omits, the second exception to the drop-the-spaces rule.
                __julietteBishopSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Juliette-Bishop Sleeve");
            }
            return __julietteBishopSleeve;
        }
    }
    protected static SleeveDefinition __longCuffedSleeve;
    public static SleeveDefinition LongCuffedSleeve {
        get {
            if (__longCuffedSleeve == null) {
                __longCuffedSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Long Cuffed Sleeve");
            }
            return __longCuffedSleeve;
        }
    }
    protected static SleeveDefinition __longSleeve;
    public static SleeveDefinition LongSleeve {
        get {
            if (__longSleeve == null) {
                __longSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Long Sleeve");
            }
            return __longSleeve;
        }
    }
    protected static SleeveDefinition __muttonSleeve;
    public static SleeveDefinition MuttonSleeve {
        get {
            if (__muttonSleeve == null) {
                __muttonSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Mutton Sleeve");
            }
            return __muttonSleeve;
        }
    }
    protected static SleeveDefinition __noSleeves;
    public static SleeveDefinition NoSleeves {
        get {
            if (__noSleeves == null) {
                // NoSleeves is resolved like any other style, so once its key resolves, code
                // comparing against it gets a SleeveDefinition reference, not null.
                __noSleeves = ScriptableEnum.GetValue<SleeveDefinition> ("No Sleeves");
            }
            return __noSleeves;
        }
    }
    protected static SleeveDefinition __peasantSleeve;
    public static SleeveDefinition PeasantSleeve {
        get {
            if (__peasantSleeve == null) {
                __peasantSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Peasant Sleeve");
            }
            return __peasantSleeve;
        }
    }
    protected static SleeveDefinition __peasantSleevewithRuffleCuff;
    public static SleeveDefinition PeasantSleevewithRuffleCuff {
        get {
            if (__peasantSleevewithRuffleCuff == null) {
                // The property keeps the lowercase "with" from the key "Peasant Sleeve with Ruffle
                // Cuff", because only the spaces are removed.
                __peasantSleevewithRuffleCuff = ScriptableEnum.GetValue<SleeveDefinition> ("Peasant Sleeve with Ruffle Cuff");
            }
            return __peasantSleevewithRuffleCuff;
        }
    }
    protected static SleeveDefinition __petalSleeve;
    public static SleeveDefinition PetalSleeve {
        get {
            if (__petalSleeve == null) {
                __petalSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Petal Sleeve");
            }
            return __petalSleeve;
        }
    }
    protected static SleeveDefinition __pleatedDropSleeve;
    public static SleeveDefinition PleatedDropSleeve {
        get {
            if (__pleatedDropSleeve == null) {
                __pleatedDropSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Pleated Drop Sleeve");
            }
            return __pleatedDropSleeve;
        }
    }
    protected static SleeveDefinition __shortPuffedSleeve;
    public static SleeveDefinition ShortPuffedSleeve {
        get {
            if (__shortPuffedSleeve == null) {
                __shortPuffedSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Short Puffed Sleeve");
            }
            return __shortPuffedSleeve;
        }
    }
    protected static SleeveDefinition __shortSleeve;
    public static SleeveDefinition ShortSleeve {
        get {
            if (__shortSleeve == null) {
                // ShortSleeve and ShortPuffedSleeve, like LongSleeve and LongCuffedSleeve, have
                // separate keys and separate caches, and each resolves on its own.
                __shortSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Short Sleeve");
            }
            return __shortSleeve;
        }
    }
    protected static SleeveDefinition __slitSleeve;
    public static SleeveDefinition SlitSleeve {
        get {
            if (__slitSleeve == null) {
                __slitSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Slit Sleeve");
            }
            return __slitSleeve;
        }
    }
    protected static SleeveDefinition __threeQuarterPoetSleeve;
    public static SleeveDefinition ThreeQuarterPoetSleeve {
        get {
            if (__threeQuarterPoetSleeve == null) {
                __threeQuarterPoetSleeve = ScriptableEnum.GetValue<SleeveDefinition> ("Three Quarter Poet Sleeve");
            }
            return __threeQuarterPoetSleeve;
        }
    }
    protected static SleeveDefinition __tieredSleeves;
    public static SleeveDefinition TieredSleeves {
        get {
            if (__tieredSleeves == null) {
                // This key and "No Sleeves" are plural, unlike the other keys; a singular spelling
                // would be a different key.
                __tieredSleeves = ScriptableEnum.GetValue<SleeveDefinition> ("Tiered Sleeves");
            }
            return __tieredSleeves;
        }
    }


    /// <summary>
    /// Fixes the component kind at GarmentComponent.Type.Sleeve for every sleeve asset; no
    /// per-asset data can change it.
    /// </summary>
    public override GarmentComponent.Type type  {
		get {
			return GarmentComponent.Type.Sleeve;
		}
	}
    /// <summary>
    /// Unlike ItemTag.PrettyName, the key here is the constant "GarmentType/Sleeve", not one built
    /// from the asset name, so all sleeves share one type name. "Sleeve" is passed as the third
    /// argument.
    /// </summary>
    public override string GarmentComponentTypeName {
		get {
			return LocalizedContent.Get("Content", "GarmentType/Sleeve", "Sleeve");
		}
	}


	/// <summary>
	/// Public, so Unity serializes it for each asset and shows it in the Inspector; assets start
	/// with false until it is set.
	/// </summary>
	public bool detached = false;
}
