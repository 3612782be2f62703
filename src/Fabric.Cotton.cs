/*
 * Exposes a set of cotton Fabric values as static properties. Each property resolves its value on
 * first read by passing a fixed string key to GetValue<Fabric> and storing the result in a
 * matching static field. Every getter follows the same three steps: test the field for null, look
 * up and store if it is null, then return the field. Callers therefore pay for the lookup once,
 * and later reads return the stored reference. No getter depends on another, so they can be read
 * in any order. The only requirement is that each key is a name GetValue can resolve, so keys are
 * written out literally rather than built from property names.
 */
using UnityEngine;
using Framework;

public partial class Fabric : ScriptableEnum, IUnlockableItem
{
	
	/// <summary>
	/// Key "Cotton Block Print Agave" separates its words with spaces, which the identifier cannot
	/// do, so the key has to be written out and cannot be derived from the property name.
	/// </summary>
	public static Fabric CottonBlockPrintAgave
	{
		get
		{
			// Trace: on the first read the field is null, so GetValue runs with this key and its
			// result is stored. On the second read the condition fails, and the stored value comes
			// back with no lookup.
			if (__cottonBlockPrintAgave == null) __cottonBlockPrintAgave = GetValue<Fabric>("Cotton Block Print Agave");
			// If GetValue returned null, null is returned here and the field stays null, so the
			// next read repeats the lookup instead of remembering the miss.
			return __cottonBlockPrintAgave;
		}
	}

	public static Fabric CottonBusyLizzy
	{
		get
		{
			// Each property pairs with its own field, so resolving this value leaves every other
			// property unresolved until that property is read.
			if (__cottonBusyLizzy == null) __cottonBusyLizzy = GetValue<Fabric>("Cotton Busy Lizzy");
			return __cottonBusyLizzy;
		}
	}

	public static Fabric CottonCeleste
	{
		get
		{
			if (__cottonCeleste == null) __cottonCeleste = GetValue<Fabric>("Cotton Celeste");
			return __cottonCeleste;
		}
	}

	public static Fabric CottonCheckOchre
	{
		get
		{
			// The first group of keys, through the winter vine border print, uses words separated
			// by single spaces. Changing the spacing or the case passes a different string to
			// GetValue.
			if (__cottonCheckOchre == null) __cottonCheckOchre = GetValue<Fabric>("Cotton Check Ochre");
			return __cottonCheckOchre;
		}
	}

	public static Fabric CottonCheckRainbowMagic
	{
		get
		{
			if (__cottonCheckRainbowMagic == null) __cottonCheckRainbowMagic = GetValue<Fabric>("Cotton Check Rainbow Magic");
			return __cottonCheckRainbowMagic;
		}
	}

	public static Fabric CottonCheckRhubarbCustard
	{
		get
		{
			// This key holds "Rhubarb & Custard" with an ampersand, which has no counterpart in
			// the identifier, so the property name and the key differ by more than spacing.
			if (__cottonCheckRhubarbCustard == null) __cottonCheckRhubarbCustard = GetValue<Fabric>("Cotton Check Rhubarb & Custard");
			return __cottonCheckRhubarbCustard;
		}
	}

	public static Fabric CottonCrossPattyEmbroideredGreen
	{
		get
		{
			// The green and yellow embroidered variants use separate keys and separate fields, so
			// each colour is looked up and cached on its own.
			if (__cottonCrossPattyEmbroideredGreen == null) __cottonCrossPattyEmbroideredGreen = GetValue<Fabric>("Cotton Cross Patty Embroidered Green");
			return __cottonCrossPattyEmbroideredGreen;
		}
	}

	public static Fabric CottonCrossPattyEmbroideredYellow
	{
		get
		{
			if (__cottonCrossPattyEmbroideredYellow == null) __cottonCrossPattyEmbroideredYellow = GetValue<Fabric>("Cotton Cross Patty Embroidered Yellow");
			return __cottonCrossPattyEmbroideredYellow;
		}
	}

	public static Fabric CottonEmbroideredDiamondRed
	{
		get
		{
			if (__cottonEmbroideredDiamondRed == null) __cottonEmbroideredDiamondRed = GetValue<Fabric>("Cotton Embroidered Diamond Red");
			return __cottonEmbroideredDiamondRed;
		}
	}

	public static Fabric CottonEmbroideredDiamondTeal
	{
		get
		{
			if (__cottonEmbroideredDiamondTeal == null) __cottonEmbroideredDiamondTeal = GetValue<Fabric>("Cotton Embroidered Diamond Teal");
			return __cottonEmbroideredDiamondTeal;
		}
	}

	public static Fabric CottonEmbroideredEclecticScallopedWinter
	{
		get
		{
			if (__cottonEmbroideredEclecticScallopedWinter == null) __cottonEmbroideredEclecticScallopedWinter = GetValue<Fabric>("Cotton Embroidered Eclectic Scalloped Winter");
			return __cottonEmbroideredEclecticScallopedWinter;
		}
	}

	/// <summary>
	/// The spaced key "Cotton Forget Me Not Red" is distinct from the unspaced "CottonForgetMeNots"
	/// further down. The two properties resolve different keys and cache into different fields.
	/// </summary>
	public static Fabric CottonForgetMeNotRed
	{
		get
		{
			if (__cottonForgetMeNotRed == null) __cottonForgetMeNotRed = GetValue<Fabric>("Cotton Forget Me Not Red");
			return __cottonForgetMeNotRed;
		}
	}

	public static Fabric CottonFriendsofaFeather
	{
		get
		{
			// The key spells "of a" in lower case with spaces, whereas the identifier runs them
			// together as "Friendsofa". Copying the identifier's spelling would not reproduce this
			// key.
			if (__cottonFriendsofaFeather == null) __cottonFriendsofaFeather = GetValue<Fabric>("Cotton Friends of a Feather");
			return __cottonFriendsofaFeather;
		}
	}

	/// <summary>
	/// Gingham values in this group use spaced keys such as "Cotton Gingham Dijon". In contrast,
	/// the keys for CottonGinghamBlue, CottonGinghamGreen and CottonGinghamWarmBlack have no
	/// spaces.
	/// </summary>
	public static Fabric CottonGinghamDijon
	{
		get
		{
			if (__cottonGinghamDijon == null) __cottonGinghamDijon = GetValue<Fabric>("Cotton Gingham Dijon");
			return __cottonGinghamDijon;
		}
	}

	public static Fabric CottonGinghamMeadow
	{
		get
		{
			if (__cottonGinghamMeadow == null) __cottonGinghamMeadow = GetValue<Fabric>("Cotton Gingham Meadow");
			return __cottonGinghamMeadow;
		}
	}

	public static Fabric CottonGinghamSky
	{
		get
		{
			if (__cottonGinghamSky == null) __cottonGinghamSky = GetValue<Fabric>("Cotton Gingham Sky");
			return __cottonGinghamSky;
		}
	}

	public static Fabric CottonHeronMigration
	{
		get
		{
			if (__cottonHeronMigration == null) __cottonHeronMigration = GetValue<Fabric>("Cotton Heron Migration");
			return __cottonHeronMigration;
		}
	}

	public static Fabric CottonLibriumPink
	{
		get
		{
			if (__cottonLibriumPink == null) __cottonLibriumPink = GetValue<Fabric>("Cotton Librium Pink");
			return __cottonLibriumPink;
		}
	}

	public static Fabric CottonLuckyDay
	{
		get
		{
			if (__cottonLuckyDay == null) __cottonLuckyDay = GetValue<Fabric>("Cotton Lucky Day");
			return __cottonLuckyDay;
		}
	}

	public static Fabric CottonMagentaFloralBlockPrint
	{
		get
		{
			// Word order in this key matches the identifier, so the only difference between the
			// two is the spacing.
			if (__cottonMagentaFloralBlockPrint == null) __cottonMagentaFloralBlockPrint = GetValue<Fabric>("Cotton Magenta Floral Block Print");
			return __cottonMagentaFloralBlockPrint;
		}
	}

	public static Fabric CottonMassRomantique
	{
		get
		{
			if (__cottonMassRomantique == null) __cottonMassRomantique = GetValue<Fabric>("Cotton Mass Romantique");
			return __cottonMassRomantique;
		}
	}

	public static Fabric CottonMidnightGardenPrint
	{
		get
		{
			if (__cottonMidnightGardenPrint == null) __cottonMidnightGardenPrint = GetValue<Fabric>("Cotton Midnight Garden Print");
			return __cottonMidnightGardenPrint;
		}
	}

	public static Fabric CottonRadishingPrint
	{
		get
		{
			if (__cottonRadishingPrint == null) __cottonRadishingPrint = GetValue<Fabric>("Cotton Radishing Print");
			return __cottonRadishingPrint;
		}
	}

	public static Fabric CottonRepeatingMarigolds
	{
		get
		{
			if (__cottonRepeatingMarigolds == null) __cottonRepeatingMarigolds = GetValue<Fabric>("Cotton Repeating Marigolds");
			return __cottonRepeatingMarigolds;
		}
	}

	public static Fabric CottonRusticDiamondEmbroidered
	{
		get
		{
			if (__cottonRusticDiamondEmbroidered == null) __cottonRusticDiamondEmbroidered = GetValue<Fabric>("Cotton Rustic Diamond Embroidered");
			return __cottonRusticDiamondEmbroidered;
		}
	}

	public static Fabric CottonSangria
	{
		get
		{
			// Even single-word names keep the space after "Cotton" in this group, so "Cotton
			// Sangria" and "CottonSangria" are different keys.
			if (__cottonSangria == null) __cottonSangria = GetValue<Fabric>("Cotton Sangria");
			return __cottonSangria;
		}
	}

	public static Fabric CottonSpringBouquet
	{
		get
		{
			if (__cottonSpringBouquet == null) __cottonSpringBouquet = GetValue<Fabric>("Cotton Spring Bouquet");
			return __cottonSpringBouquet;
		}
	}

	public static Fabric CottonSpringMeadowPrint
	{
		get
		{
			if (__cottonSpringMeadowPrint == null) __cottonSpringMeadowPrint = GetValue<Fabric>("Cotton Spring Meadow Print");
			return __cottonSpringMeadowPrint;
		}
	}

	public static Fabric CottonSpringVineBorderPrint
	{
		get
		{
			if (__cottonSpringVineBorderPrint == null) __cottonSpringVineBorderPrint = GetValue<Fabric>("Cotton Spring Vine Border Print");
			return __cottonSpringVineBorderPrint;
		}
	}

	public static Fabric CottonStrawberryThief
	{
		get
		{
			if (__cottonStrawberryThief == null) __cottonStrawberryThief = GetValue<Fabric>("Cotton Strawberry Thief");
			return __cottonStrawberryThief;
		}
	}

	public static Fabric CottonSunnyDays
	{
		get
		{
			if (__cottonSunnyDays == null) __cottonSunnyDays = GetValue<Fabric>("Cotton Sunny Days");
			return __cottonSunnyDays;
		}
	}

	public static Fabric CottonSunsetBotanicals
	{
		get
		{
			if (__cottonSunsetBotanicals == null) __cottonSunsetBotanicals = GetValue<Fabric>("Cotton Sunset Botanicals");
			return __cottonSunsetBotanicals;
		}
	}

	public static Fabric CottonTaurusBorderPrint
	{
		get
		{
			if (__cottonTaurusBorderPrint == null) __cottonTaurusBorderPrint = GetValue<Fabric>("Cotton Taurus Border Print");
			return __cottonTaurusBorderPrint;
		}
	}

	public static Fabric CottonTurquoiseTile
	{
		get
		{
			if (__cottonTurquoiseTile == null) __cottonTurquoiseTile = GetValue<Fabric>("Cotton Turquoise Tile");
			return __cottonTurquoiseTile;
		}
	}

	public static Fabric CottonWhimsyDitsy
	{
		get
		{
			if (__cottonWhimsyDitsy == null) __cottonWhimsyDitsy = GetValue<Fabric>("Cotton Whimsy Ditsy");
			return __cottonWhimsyDitsy;
		}
	}

	public static Fabric CottonWinterVineBorderPrint
	{
		get
		{
			// This is the last key in the spaced group; the keys that follow use a different
			// spelling style.
			if (__cottonWinterVineBorderPrint == null) __cottonWinterVineBorderPrint = GetValue<Fabric>("Cotton Winter Vine Border Print");
			return __cottonWinterVineBorderPrint;
		}
	}

	/// <summary>
	/// From here most keys match the identifier exactly, with no spaces, as in
	/// "CottonAbstractPastelSplashes". A spaced form such as "Cotton Abstract Pastel Splashes"
	/// would be a different string.
	/// </summary>
	public static Fabric CottonAbstractPastelSplashes
	{
		get
		{
			if (__cottonAbstractPastelSplashes == null) __cottonAbstractPastelSplashes = GetValue<Fabric>("CottonAbstractPastelSplashes");
			return __cottonAbstractPastelSplashes;
		}
	}

	public static Fabric CottonAmethyst
	{
		get
		{
			if (__cottonAmethyst == null) __cottonAmethyst = GetValue<Fabric>("CottonAmethyst");
			return __cottonAmethyst;
		}
	}

	public static Fabric CottonAquaBlue
	{
		get
		{
			if (__cottonAquaBlue == null) __cottonAquaBlue = GetValue<Fabric>("CottonAquaBlue");
			return __cottonAquaBlue;
		}
	}

	public static Fabric CottonAshGrey
	{
		get
		{
			if (__cottonAshGrey == null) __cottonAshGrey = GetValue<Fabric>("CottonAshGrey");
			return __cottonAshGrey;
		}
	}

	public static Fabric CottonBlackFloral
	{
		get
		{
			if (__cottonBlackFloral == null) __cottonBlackFloral = GetValue<Fabric>("CottonBlackFloral");
			return __cottonBlackFloral;
		}
	}

	public static Fabric CottonBlackFloralCrimson
	{
		get
		{
			// This key has one space before the colour word, "CottonBlackFloral Crimson", while
			// the base CottonBlackFloral key has none. The midnight variant below uses the same
			// form.
			if (__cottonBlackFloralCrimson == null) __cottonBlackFloralCrimson = GetValue<Fabric>("CottonBlackFloral Crimson");
			return __cottonBlackFloralCrimson;
		}
	}

	public static Fabric CottonBlackFloralMidnight
	{
		get
		{
			if (__cottonBlackFloralMidnight == null) __cottonBlackFloralMidnight = GetValue<Fabric>("CottonBlackFloral Midnight");
			return __cottonBlackFloralMidnight;
		}
	}

	public static Fabric CottonBlossomsOnMidnightEmbroidered
	{
		get
		{
			if (__cottonBlossomsOnMidnightEmbroidered == null) __cottonBlossomsOnMidnightEmbroidered = GetValue<Fabric>("CottonBlossomsOnMidnightEmbroidered");
			return __cottonBlossomsOnMidnightEmbroidered;
		}
	}

	public static Fabric CottonBlue
	{
		get
		{
			if (__cottonBlue == null) __cottonBlue = GetValue<Fabric>("CottonBlue");
			return __cottonBlue;
		}
	}

	public static Fabric CottonCloveBrown
	{
		get
		{
			// The key "CottonClove Brown" has a single space between its two words, unlike the
			// unspaced key used by CottonFudgeBrown further down.
			if (__cottonCloveBrown == null) __cottonCloveBrown = GetValue<Fabric>("CottonClove Brown");
			return __cottonCloveBrown;
		}
	}

	public static Fabric CottonCoconut
	{
		get
		{
			if (__cottonCoconut == null) __cottonCoconut = GetValue<Fabric>("CottonCoconut");
			return __cottonCoconut;
		}
	}

	public static Fabric CottonCoral
	{
		get
		{
			if (__cottonCoral == null) __cottonCoral = GetValue<Fabric>("CottonCoral");
			return __cottonCoral;
		}
	}

	public static Fabric CottonDaisyDitsyPrint
	{
		get
		{
			if (__cottonDaisyDitsyPrint == null) __cottonDaisyDitsyPrint = GetValue<Fabric>("CottonDaisyDitsyPrint");
			return __cottonDaisyDitsyPrint;
		}
	}

	public static Fabric CottonDarkGrey
	{
		get
		{
			if (__cottonDarkGrey == null) __cottonDarkGrey = GetValue<Fabric>("CottonDarkGrey");
			return __cottonDarkGrey;
		}
	}

	public static Fabric CottonDarkPink
	{
		get
		{
			if (__cottonDarkPink == null) __cottonDarkPink = GetValue<Fabric>("CottonDarkPink");
			return __cottonDarkPink;
		}
	}

	public static Fabric CottonDarkPurpleFloral
	{
		get
		{
			if (__cottonDarkPurpleFloral == null) __cottonDarkPurpleFloral = GetValue<Fabric>("CottonDarkPurpleFloral");
			return __cottonDarkPurpleFloral;
		}
	}

	public static Fabric CottonDiamondPrint
	{
		get
		{
			if (__cottonDiamondPrint == null) __cottonDiamondPrint = GetValue<Fabric>("CottonDiamondPrint");
			return __cottonDiamondPrint;
		}
	}

	public static Fabric CottonDiamondPrintPurple
	{
		get
		{
			// The purple key has a space, "CottonDiamondPrint Purple", but the yellow variant's
			// key "CottonDiamondPrintYellow" has none. A new variant of this print cannot assume
			// either pattern.
			if (__cottonDiamondPrintPurple == null) __cottonDiamondPrintPurple = GetValue<Fabric>("CottonDiamondPrint Purple");
			return __cottonDiamondPrintPurple;
		}
	}

	public static Fabric CottonDiamondPrintYellow
	{
		get
		{
			if (__cottonDiamondPrintYellow == null) __cottonDiamondPrintYellow = GetValue<Fabric>("CottonDiamondPrintYellow");
			return __cottonDiamondPrintYellow;
		}
	}

	public static Fabric CottonDotDesignBlue
	{
		get
		{
			// All four DotDesign keys put one space between the design and the colour, as in
			// "CottonDotDesign Blue".
			if (__cottonDotDesignBlue == null) __cottonDotDesignBlue = GetValue<Fabric>("CottonDotDesign Blue");
			return __cottonDotDesignBlue;
		}
	}

	public static Fabric CottonDotDesignBrown
	{
		get
		{
			if (__cottonDotDesignBrown == null) __cottonDotDesignBrown = GetValue<Fabric>("CottonDotDesign Brown");
			return __cottonDotDesignBrown;
		}
	}

	public static Fabric CottonDotDesignPink
	{
		get
		{
			if (__cottonDotDesignPink == null) __cottonDotDesignPink = GetValue<Fabric>("CottonDotDesign Pink");
			return __cottonDotDesignPink;
		}
	}

	public static Fabric CottonDotDesignRed
	{
		get
		{
			if (__cottonDotDesignRed == null) __cottonDotDesignRed = GetValue<Fabric>("CottonDotDesign Red");
			return __cottonDotDesignRed;
		}
	}

	public static Fabric CottonDustyGrey
	{
		get
		{
			if (__cottonDustyGrey == null) __cottonDustyGrey = GetValue<Fabric>("CottonDustyGrey");
			return __cottonDustyGrey;
		}
	}

	public static Fabric CottonElegantPlumFoliage
	{
		get
		{
			if (__cottonElegantPlumFoliage == null) __cottonElegantPlumFoliage = GetValue<Fabric>("CottonElegantPlumFoliage");
			return __cottonElegantPlumFoliage;
		}
	}

	public static Fabric CottonFloralEmbroidered
	{
		get
		{
			// The plain embroidered key has no suffix and no space. Its pink, purple and yellow
			// variants below add a space and then the colour word.
			if (__cottonFloralEmbroidered == null) __cottonFloralEmbroidered = GetValue<Fabric>("CottonFloralEmbroidered");
			return __cottonFloralEmbroidered;
		}
	}

	public static Fabric CottonFloralEmbroideredPink
	{
		get
		{
			if (__cottonFloralEmbroideredPink == null) __cottonFloralEmbroideredPink = GetValue<Fabric>("CottonFloralEmbroidered Pink");
			return __cottonFloralEmbroideredPink;
		}
	}

	public static Fabric CottonFloralEmbroideredPurple
	{
		get
		{
			if (__cottonFloralEmbroideredPurple == null) __cottonFloralEmbroideredPurple = GetValue<Fabric>("CottonFloralEmbroidered Purple");
			return __cottonFloralEmbroideredPurple;
		}
	}

	public static Fabric CottonFloralEmbroideredYellow
	{
		get
		{
			if (__cottonFloralEmbroideredYellow == null) __cottonFloralEmbroideredYellow = GetValue<Fabric>("CottonFloralEmbroidered Yellow");
			return __cottonFloralEmbroideredYellow;
		}
	}

	public static Fabric CottonFloralLibertyGrey
	{
		get
		{
			// The Liberty keys attach the colour with no space, unlike the silhouette keys that
			// follow.
			if (__cottonFloralLibertyGrey == null) __cottonFloralLibertyGrey = GetValue<Fabric>("CottonFloralLibertyGrey");
			return __cottonFloralLibertyGrey;
		}
	}

	public static Fabric CottonFloralLibertyOrange
	{
		get
		{
			if (__cottonFloralLibertyOrange == null) __cottonFloralLibertyOrange = GetValue<Fabric>("CottonFloralLibertyOrange");
			return __cottonFloralLibertyOrange;
		}
	}

	public static Fabric CottonFloralPainterly
	{
		get
		{
			if (__cottonFloralPainterly == null) __cottonFloralPainterly = GetValue<Fabric>("CottonFloralPainterly");
			return __cottonFloralPainterly;
		}
	}

	public static Fabric CottonFloralSilhouetteBlue
	{
		get
		{
			// The silhouette keys separate the colour with a space, as in "CottonFloralSilhouette
			// Blue". The blue, orange and purple properties each cache their own result.
			if (__cottonFloralSilhouetteBlue == null) __cottonFloralSilhouetteBlue = GetValue<Fabric>("CottonFloralSilhouette Blue");
			return __cottonFloralSilhouetteBlue;
		}
	}

	public static Fabric CottonFloralSilhouetteOrange
	{
		get
		{
			if (__cottonFloralSilhouetteOrange == null) __cottonFloralSilhouetteOrange = GetValue<Fabric>("CottonFloralSilhouette Orange");
			return __cottonFloralSilhouetteOrange;
		}
	}

	public static Fabric CottonFloralSilhouettePurple
	{
		get
		{
			if (__cottonFloralSilhouettePurple == null) __cottonFloralSilhouettePurple = GetValue<Fabric>("CottonFloralSilhouette Purple");
			return __cottonFloralSilhouettePurple;
		}
	}

	public static Fabric CottonForgetMeNots
	{
		get
		{
			// The unspaced key "CottonForgetMeNots" differs from the spaced "Cotton Forget Me Not
			// Red" key above, so the two never share a cached value.
			if (__cottonForgetMeNots == null) __cottonForgetMeNots = GetValue<Fabric>("CottonForgetMeNots");
			return __cottonForgetMeNots;
		}
	}

	public static Fabric CottonFossil
	{
		get
		{
			if (__cottonFossil == null) __cottonFossil = GetValue<Fabric>("CottonFossil");
			return __cottonFossil;
		}
	}

	public static Fabric CottonFudgeBrown
	{
		get
		{
			if (__cottonFudgeBrown == null) __cottonFudgeBrown = GetValue<Fabric>("CottonFudgeBrown");
			return __cottonFudgeBrown;
		}
	}

	public static Fabric CottonGinghamBlue
	{
		get
		{
			// This key has no spaces, unlike the spaced gingham keys in the first group, so the
			// two gingham sets are looked up with different spellings.
			if (__cottonGinghamBlue == null) __cottonGinghamBlue = GetValue<Fabric>("CottonGinghamBlue");
			return __cottonGinghamBlue;
		}
	}

	public static Fabric CottonGinghamGreen
	{
		get
		{
			if (__cottonGinghamGreen == null) __cottonGinghamGreen = GetValue<Fabric>("CottonGinghamGreen");
			return __cottonGinghamGreen;
		}
	}

	public static Fabric CottonGinghamWarmBlack
	{
		get
		{
			if (__cottonGinghamWarmBlack == null) __cottonGinghamWarmBlack = GetValue<Fabric>("CottonGinghamWarmBlack");
			return __cottonGinghamWarmBlack;
		}
	}

	public static Fabric CottonGreen
	{
		get
		{
			// Single-colour keys such as "CottonGreen" and "CottonBlue" are just the identifier
			// text, so for these the key and the property name are the same.
			if (__cottonGreen == null) __cottonGreen = GetValue<Fabric>("CottonGreen");
			return __cottonGreen;
		}
	}

	public static Fabric CottonHailstorm
	{
		get
		{
			if (__cottonHailstorm == null) __cottonHailstorm = GetValue<Fabric>("CottonHailstorm");
			return __cottonHailstorm;
		}
	}

	public static Fabric CottonHoneyYellow
	{
		get
		{
			if (__cottonHoneyYellow == null) __cottonHoneyYellow = GetValue<Fabric>("CottonHoneyYellow");
			return __cottonHoneyYellow;
		}
	}

	public static Fabric CottonKaleidoscopeBlue
	{
		get
		{
			// The four Kaleidoscope keys are the identifier text exactly, with the colour appended
			// and no space.
			if (__cottonKaleidoscopeBlue == null) __cottonKaleidoscopeBlue = GetValue<Fabric>("CottonKaleidoscopeBlue");
			return __cottonKaleidoscopeBlue;
		}
	}

	public static Fabric CottonKaleidoscopeGreen
	{
		get
		{
			if (__cottonKaleidoscopeGreen == null) __cottonKaleidoscopeGreen = GetValue<Fabric>("CottonKaleidoscopeGreen");
			return __cottonKaleidoscopeGreen;
		}
	}

	public static Fabric CottonKaleidoscopePink
	{
		get
		{
			if (__cottonKaleidoscopePink == null) __cottonKaleidoscopePink = GetValue<Fabric>("CottonKaleidoscopePink");
			return __cottonKaleidoscopePink;
		}
	}

	public static Fabric CottonKaleidoscopeRed
	{
		get
		{
			if (__cottonKaleidoscopeRed == null) __cottonKaleidoscopeRed = GetValue<Fabric>("CottonKaleidoscopeRed");
			return __cottonKaleidoscopeRed;
		}
	}

	public static Fabric CottonMulticolouredFloral
	{
		get
		{
			if (__cottonMulticolouredFloral == null) __cottonMulticolouredFloral = GetValue<Fabric>("CottonMulticolouredFloral");
			return __cottonMulticolouredFloral;
		}
	}

	public static Fabric CottonNadineFloralDiamondBlue
	{
		get
		{
			// The Nadine floral diamond keys follow the same unspaced form, one per colour, and
			// each has its own field.
			if (__cottonNadineFloralDiamondBlue == null) __cottonNadineFloralDiamondBlue = GetValue<Fabric>("CottonNadineFloralDiamondBlue");
			return __cottonNadineFloralDiamondBlue;
		}
	}

	public static Fabric CottonNadineFloralDiamondPink
	{
		get
		{
			if (__cottonNadineFloralDiamondPink == null) __cottonNadineFloralDiamondPink = GetValue<Fabric>("CottonNadineFloralDiamondPink");
			return __cottonNadineFloralDiamondPink;
		}
	}

	public static Fabric CottonNadineFloralDiamondRed
	{
		get
		{
			if (__cottonNadineFloralDiamondRed == null) __cottonNadineFloralDiamondRed = GetValue<Fabric>("CottonNadineFloralDiamondRed");
			return __cottonNadineFloralDiamondRed;
		}
	}

	public static Fabric CottonNadineFloralDiamondYellow
	{
		get
		{
			if (__cottonNadineFloralDiamondYellow == null) __cottonNadineFloralDiamondYellow = GetValue<Fabric>("CottonNadineFloralDiamondYellow");
			return __cottonNadineFloralDiamondYellow;
		}
	}

	public static Fabric CottonOliveGreen
	{
		get
		{
			// This is the last value in the group. Adding another means repeating the same
			// three-step getter with its own field and an exactly spelled key.
			if (__cottonOliveGreen == null) __cottonOliveGreen = GetValue<Fabric>("CottonOliveGreen");
			return __cottonOliveGreen;
		}
	}


}
