/*
 * Exposes named Fabric values as static read-only properties, each resolved on first read by
 * passing a fixed name string to GetValue<Fabric> and keeping the result in a matching static
 * field. Every getter uses the same check-then-assign pattern: while its field is null it calls
 * the lookup, and once the field holds a value it returns that stored reference with no further
 * lookup. The properties share no state with each other, so they can be read in any order, and
 * reading one never resolves another. The entries cover names that begin with Cotton, Denim, Lace
 * and Linen.
 */
using Framework;
using UnityEngine;

public partial class Fabric : ScriptableEnum, IUnlockableItem
{
	/// <summary>
	/// First read of CottonOrange: the field is null, so GetValue&lt;Fabric&gt;("CottonOrange")
	/// runs and its result is stored. A second read finds the field non-null and returns the same
	/// reference without calling GetValue again. Because of this, two reads of one property compare
	/// equal by reference once a non-null value has been stored.
	/// </summary>
	public static Fabric CottonOrange
	{
		get
		{
			// The null test is the only guard for the cache, and no separate flag records that a
			// lookup was attempted. If GetValue returns null for this name, the field stays null
			// and every later read repeats the lookup.
			if (__cottonOrange == null) {
			    __cottonOrange = GetValue<Fabric>("CottonOrange");
			}
			// The property has only a getter, so callers cannot replace the stored instance
			// through it. The only write to the field is the assignment inside the null branch.
			return __cottonOrange;
		}
	}
	/// <summary>
	/// Works the same way as CottonOrange. Only the field and the name literal differ, and those
	/// two must be changed together when the entry is edited.
	/// </summary>
	public static Fabric CottonPastelFloral
	{
		get
		{
			// The field tested here must be the same one assigned and returned below. If a getter
			// is copied and only part of it is renamed, it would cache one field while returning
			// another.
			if (__cottonPastelFloral == null) {
			    __cottonPastelFloral = GetValue<Fabric>("CottonPastelFloral");
			}
			return __cottonPastelFloral;
		}
	}
	public static Fabric CottonPastelPurple
	{
		get
		{
			if (__cottonPastelPurple == null) {
			    __cottonPastelPurple = GetValue<Fabric>("CottonPastelPurple");
			}
			return __cottonPastelPurple;
		}
	}
	public static Fabric CottonPastelYellow
	{
		get
		{
			if (__cottonPastelYellow == null) {
			    __cottonPastelYellow = GetValue<Fabric>("CottonPastelYellow");
			}
			return __cottonPastelYellow;
		}
	}
	public static Fabric CottonPeonyRows
	{
		get
		{
			if (__cottonPeonyRows == null) {
			    __cottonPeonyRows = GetValue<Fabric>("CottonPeonyRows");
			}
			return __cottonPeonyRows;
		}
	}
	/// <summary>
	/// The lookup key "CottonPeonyRows Purple" has a space that the property name lacks. GetValue
	/// receives the string literal, not the property name. Renaming the property leaves the lookup
	/// unchanged, but editing the literal changes which entry is fetched.
	/// </summary>
	public static Fabric CottonPeonyRowsPurple
	{
		get
		{
			if (__cottonPeonyRowsPurple == null) {
			    // Keep the embedded space when touching this literal. "CottonPeonyRows Purple" and
			    // "CottonPeonyRowsPurple" are different strings.
			    __cottonPeonyRowsPurple = GetValue<Fabric>("CottonPeonyRows Purple");
			}
			return __cottonPeonyRowsPurple;
		}
	}
	public static Fabric CottonPink
	{
		get
		{
			if (__cottonPink == null) {
			    __cottonPink = GetValue<Fabric>("CottonPink");
			}
			return __cottonPink;
		}
	}
	public static Fabric CottonPlaidPink
	{
		get
		{
			if (__cottonPlaidPink == null) {
			    __cottonPlaidPink = GetValue<Fabric>("CottonPlaidPink");
			}
			return __cottonPlaidPink;
		}
	}
	public static Fabric CottonPurple
	{
		get
		{
			if (__cottonPurple == null) {
			    __cottonPurple = GetValue<Fabric>("CottonPurple");
			}
			return __cottonPurple;
		}
	}
	/// <summary>
	/// As with the purple peony entry, the key "CottonRectanglePattern Olive" splits off its last
	/// word with a space. Because of that, it differs from the property name as a string.
	/// </summary>
	public static Fabric CottonRectanglePatternOlive
	{
		get
		{
			// Same lazy check as every other getter. The spacing of the key does not affect the
			// caching, only which name is passed to the lookup.
			if (__cottonRectanglePatternOlive == null) {
			    __cottonRectanglePatternOlive = GetValue<Fabric>("CottonRectanglePattern Olive");
			}
			return __cottonRectanglePatternOlive;
		}
	}
	public static Fabric CottonSalmon
	{
		get
		{
			if (__cottonSalmon == null) {
			    __cottonSalmon = GetValue<Fabric>("CottonSalmon");
			}
			return __cottonSalmon;
		}
	}
	public static Fabric CottonSand
	{
		get
		{
			if (__cottonSand == null) {
			    __cottonSand = GetValue<Fabric>("CottonSand");
			}
			return __cottonSand;
		}
	}
	public static Fabric CottonScandiFlowers
	{
		get
		{
			if (__cottonScandiFlowers == null) {
			    __cottonScandiFlowers = GetValue<Fabric>("CottonScandiFlowers");
			}
			return __cottonScandiFlowers;
		}
	}
	public static Fabric CottonSerpentPrintGreen
	{
		get
		{
			if (__cottonSerpentPrintGreen == null) {
			    __cottonSerpentPrintGreen = GetValue<Fabric>("CottonSerpentPrintGreen");
			}
			return __cottonSerpentPrintGreen;
		}
	}
	public static Fabric CottonSerpentPrintRed
	{
		get
		{
			if (__cottonSerpentPrintRed == null) {
			    __cottonSerpentPrintRed = GetValue<Fabric>("CottonSerpentPrintRed");
			}
			return __cottonSerpentPrintRed;
		}
	}
	/// <summary>
	/// The base hydrangea key "CottonStemmedHydrangea" has no space. The Pink and White variants
	/// below add a space before the colour word, so the three keys cannot be derived from their
	/// property names by one rule.
	/// </summary>
	public static Fabric CottonStemmedHydrangea
	{
		get
		{
			if (__cottonStemmedHydrangea == null) {
			    __cottonStemmedHydrangea = GetValue<Fabric>("CottonStemmedHydrangea");
			}
			return __cottonStemmedHydrangea;
		}
	}
	public static Fabric CottonStemmedHydrangeaPink
	{
		get
		{
			if (__cottonStemmedHydrangeaPink == null) {
			    // The key is "CottonStemmedHydrangea Pink", with a space before Pink. The property
			    // name has no space.
			    __cottonStemmedHydrangeaPink = GetValue<Fabric>("CottonStemmedHydrangea Pink");
			}
			return __cottonStemmedHydrangeaPink;
		}
	}
	public static Fabric CottonStemmedHydrangeaWhite
	{
		get
		{
			if (__cottonStemmedHydrangeaWhite == null) {
			    // The key is "CottonStemmedHydrangea White", spaced the same way as the Pink
			    // variant.
			    __cottonStemmedHydrangeaWhite = GetValue<Fabric>("CottonStemmedHydrangea White");
			}
			return __cottonStemmedHydrangeaWhite;
		}
	}
	/// <summary>
	/// Unlike the hydrangea variants, both strawberry keys are written without spaces. Each one
	/// matches its property name character for character.
	/// </summary>
	public static Fabric CottonStrawberryFieldsMonochrome
	{
		get
		{
			if (__cottonStrawberryFieldsMonochrome == null) {
			    __cottonStrawberryFieldsMonochrome = GetValue<Fabric>("CottonStrawberryFieldsMonochrome");
			}
			return __cottonStrawberryFieldsMonochrome;
		}
	}
	public static Fabric CottonStrawberryFieldsPrint
	{
		get
		{
			if (__cottonStrawberryFieldsPrint == null) {
			    __cottonStrawberryFieldsPrint = GetValue<Fabric>("CottonStrawberryFieldsPrint");
			}
			return __cottonStrawberryFieldsPrint;
		}
	}
	public static Fabric CottonTaupe
	{
		get
		{
			if (__cottonTaupe == null) {
			    __cottonTaupe = GetValue<Fabric>("CottonTaupe");
			}
			return __cottonTaupe;
		}
	}
	public static Fabric CottonUmber
	{
		get
		{
			if (__cottonUmber == null) {
			    __cottonUmber = GetValue<Fabric>("CottonUmber");
			}
			return __cottonUmber;
		}
	}
	public static Fabric CottonVermilion
	{
		get
		{
			if (__cottonVermilion == null) {
			    __cottonVermilion = GetValue<Fabric>("CottonVermilion");
			}
			return __cottonVermilion;
		}
	}
	public static Fabric CottonWhite
	{
		get
		{
			if (__cottonWhite == null) {
			    __cottonWhite = GetValue<Fabric>("CottonWhite");
			}
			return __cottonWhite;
		}
	}
	public static Fabric CottonYellow
	{
		get
		{
			if (__cottonYellow == null) {
			    __cottonYellow = GetValue<Fabric>("CottonYellow");
			}
			return __cottonYellow;
		}
	}
	/// <summary>
	/// The three denim keys separate every word, as in "Denim Dark". So the property name DenimDark
	/// and its key differ by one space.
	/// </summary>
	public static Fabric DenimDark
	{
		get
		{
			if (__denimDark == null) {
			    // Each denim property caches its own field. Reading DenimDark does not resolve
			    // DenimLight or DenimMedium.
			    __denimDark = GetValue<Fabric>("Denim Dark");
			}
			return __denimDark;
		}
	}
	public static Fabric DenimLight
	{
		get
		{
			if (__denimLight == null) {
			    __denimLight = GetValue<Fabric>("Denim Light");
			}
			return __denimLight;
		}
	}
	public static Fabric DenimMedium
	{
		get
		{
			if (__denimMedium == null) {
			    __denimMedium = GetValue<Fabric>("Denim Medium");
			}
			return __denimMedium;
		}
	}
	/// <summary>
	/// Most lace keys put a space between every word, as in "Lace Absynthe". The literal keeps its
	/// spelling exactly as written, because that text is the name looked up.
	/// </summary>
	public static Fabric LaceAbsynthe
	{
		get
		{
			if (__laceAbsynthe == null) {
			    __laceAbsynthe = GetValue<Fabric>("Lace Absynthe");
			}
			return __laceAbsynthe;
		}
	}
	public static Fabric LaceBeadedBlackWidow
	{
		get
		{
			if (__laceBeadedBlackWidow == null) {
			    // Multi-word lace names follow the same rule, with a space between each word. For
			    // example, LaceBeadedBlackWidow becomes "Lace Beaded Black Widow", which has three
			    // spaces.
			    __laceBeadedBlackWidow = GetValue<Fabric>("Lace Beaded Black Widow");
			}
			return __laceBeadedBlackWidow;
		}
	}
	public static Fabric LaceBeadedGoldenLeaf
	{
		get
		{
			if (__laceBeadedGoldenLeaf == null) {
			    __laceBeadedGoldenLeaf = GetValue<Fabric>("Lace Beaded Golden Leaf");
			}
			return __laceBeadedGoldenLeaf;
		}
	}
	public static Fabric LaceBeadedPomegranate
	{
		get
		{
			if (__laceBeadedPomegranate == null) {
			    __laceBeadedPomegranate = GetValue<Fabric>("Lace Beaded Pomegranate");
			}
			return __laceBeadedPomegranate;
		}
	}
	public static Fabric LaceBeadedRavenStriation
	{
		get
		{
			if (__laceBeadedRavenStriation == null) {
			    __laceBeadedRavenStriation = GetValue<Fabric>("Lace Beaded Raven Striation");
			}
			return __laceBeadedRavenStriation;
		}
	}
	public static Fabric LaceBlack
	{
		get
		{
			if (__laceBlack == null) {
			    __laceBlack = GetValue<Fabric>("Lace Black");
			}
			return __laceBlack;
		}
	}
	public static Fabric LaceBrilliantPink
	{
		get
		{
			if (__laceBrilliantPink == null) {
			    __laceBrilliantPink = GetValue<Fabric>("Lace Brilliant Pink");
			}
			return __laceBrilliantPink;
		}
	}
	public static Fabric LaceBrilliantRed
	{
		get
		{
			if (__laceBrilliantRed == null) {
			    __laceBrilliantRed = GetValue<Fabric>("Lace Brilliant Red");
			}
			return __laceBrilliantRed;
		}
	}
	public static Fabric LaceBronze
	{
		get
		{
			if (__laceBronze == null) {
			    __laceBronze = GetValue<Fabric>("Lace Bronze");
			}
			return __laceBronze;
		}
	}
	public static Fabric LaceChamomileBroderieAnglaise
	{
		get
		{
			if (__laceChamomileBroderieAnglaise == null) {
			    // The key "Lace Chamomile Broderie Anglaise" has four words, each separated by a
			    // space, matching the spaced lace pattern.
			    __laceChamomileBroderieAnglaise = GetValue<Fabric>("Lace Chamomile Broderie Anglaise");
			}
			return __laceChamomileBroderieAnglaise;
		}
	}
	public static Fabric LaceDaisyBroderieAnglaise
	{
		get
		{
			if (__laceDaisyBroderieAnglaise == null) {
			    __laceDaisyBroderieAnglaise = GetValue<Fabric>("Lace Daisy Broderie Anglaise");
			}
			return __laceDaisyBroderieAnglaise;
		}
	}
	public static Fabric LaceDaydreamBeaded
	{
		get
		{
			if (__laceDaydreamBeaded == null) {
			    __laceDaydreamBeaded = GetValue<Fabric>("Lace Daydream Beaded");
			}
			return __laceDaydreamBeaded;
		}
	}
	public static Fabric LaceDustyPink
	{
		get
		{
			if (__laceDustyPink == null) {
			    __laceDustyPink = GetValue<Fabric>("Lace Dusty Pink");
			}
			return __laceDustyPink;
		}
	}
	public static Fabric LaceFloralFrenchBlack
	{
		get
		{
			if (__laceFloralFrenchBlack == null) {
			    __laceFloralFrenchBlack = GetValue<Fabric>("Lace Floral French Black");
			}
			return __laceFloralFrenchBlack;
		}
	}
	public static Fabric LaceForestGreen
	{
		get
		{
			if (__laceForestGreen == null) {
			    __laceForestGreen = GetValue<Fabric>("Lace Forest Green");
			}
			return __laceForestGreen;
		}
	}
	public static Fabric LaceFrenchRed
	{
		get
		{
			if (__laceFrenchRed == null) {
			    __laceFrenchRed = GetValue<Fabric>("Lace French Red");
			}
			return __laceFrenchRed;
		}
	}
	public static Fabric LaceGold
	{
		get
		{
			if (__laceGold == null) {
			    __laceGold = GetValue<Fabric>("Lace Gold");
			}
			return __laceGold;
		}
	}
	/// <summary>
	/// The key is "Lace Mesh Crystal", again spaced word by word.
	/// </summary>
	public static Fabric LaceMeshCrystal
	{
		get
		{
			if (__laceMeshCrystal == null) {
			    __laceMeshCrystal = GetValue<Fabric>("Lace Mesh Crystal");
			}
			return __laceMeshCrystal;
		}
	}
	public static Fabric LaceMustard
	{
		get
		{
			if (__laceMustard == null) {
			    __laceMustard = GetValue<Fabric>("Lace Mustard");
			}
			return __laceMustard;
		}
	}
	public static Fabric LaceOverlayPink
	{
		get
		{
			if (__laceOverlayPink == null) {
			    __laceOverlayPink = GetValue<Fabric>("Lace Overlay Pink");
			}
			return __laceOverlayPink;
		}
	}
	public static Fabric LaceOverlayRedSilk
	{
		get
		{
			if (__laceOverlayRedSilk == null) {
			    // The key "Lace Overlay Red Silk" has four words after the prefix, all separated
			    // by single spaces.
			    __laceOverlayRedSilk = GetValue<Fabric>("Lace Overlay Red Silk");
			}
			return __laceOverlayRedSilk;
		}
	}
	public static Fabric LacePastelBlue
	{
		get
		{
			if (__lacePastelBlue == null) {
			    __lacePastelBlue = GetValue<Fabric>("Lace Pastel Blue");
			}
			return __lacePastelBlue;
		}
	}
	public static Fabric LacePastelPink
	{
		get
		{
			if (__lacePastelPink == null) {
			    __lacePastelPink = GetValue<Fabric>("Lace Pastel Pink");
			}
			return __lacePastelPink;
		}
	}
	public static Fabric LacePastelPurple
	{
		get
		{
			if (__lacePastelPurple == null) {
			    __lacePastelPurple = GetValue<Fabric>("Lace Pastel Purple");
			}
			return __lacePastelPurple;
		}
	}
	public static Fabric LacePastelYellow
	{
		get
		{
			if (__lacePastelYellow == null) {
			    __lacePastelYellow = GetValue<Fabric>("Lace Pastel Yellow");
			}
			return __lacePastelYellow;
		}
	}
	public static Fabric LaceRoyalBlue
	{
		get
		{
			if (__laceRoyalBlue == null) {
			    __laceRoyalBlue = GetValue<Fabric>("Lace Royal Blue");
			}
			return __laceRoyalBlue;
		}
	}
	public static Fabric LaceRoyalPurple
	{
		get
		{
			if (__laceRoyalPurple == null) {
			    __laceRoyalPurple = GetValue<Fabric>("Lace Royal Purple");
			}
			return __laceRoyalPurple;
		}
	}
	public static Fabric LaceSilver
	{
		get
		{
			if (__laceSilver == null) {
			    __laceSilver = GetValue<Fabric>("Lace Silver");
			}
			return __laceSilver;
		}
	}
	public static Fabric LaceStacyBroderieAnglaise
	{
		get
		{
			if (__laceStacyBroderieAnglaise == null) {
			    __laceStacyBroderieAnglaise = GetValue<Fabric>("Lace Stacy Broderie Anglaise");
			}
			return __laceStacyBroderieAnglaise;
		}
	}
	public static Fabric LaceSubduedBlue
	{
		get
		{
			if (__laceSubduedBlue == null) {
			    __laceSubduedBlue = GetValue<Fabric>("Lace Subdued Blue");
			}
			return __laceSubduedBlue;
		}
	}
	public static Fabric LaceSubduedPurple
	{
		get
		{
			if (__laceSubduedPurple == null) {
			    __laceSubduedPurple = GetValue<Fabric>("Lace Subdued Purple");
			}
			return __laceSubduedPurple;
		}
	}
	public static Fabric LaceTeal
	{
		get
		{
			if (__laceTeal == null) {
			    __laceTeal = GetValue<Fabric>("Lace Teal");
			}
			return __laceTeal;
		}
	}
	public static Fabric LaceWhite
	{
		get
		{
			if (__laceWhite == null) {
			    __laceWhite = GetValue<Fabric>("Lace White");
			}
			return __laceWhite;
		}
	}
	/// <summary>
	/// LacePurplePetal breaks the spaced pattern used by the other lace entries. Its key
	/// "LacePurplePetal" has no spaces at all.
	/// </summary>
	public static Fabric LacePurplePetal
	{
		get
		{
			if (__lacePurplePetal == null) {
			    __lacePurplePetal = GetValue<Fabric>("LacePurplePetal");
			}
			return __lacePurplePetal;
		}
	}
	/// <summary>
	/// The key "LaceSnowPetal" is also unspaced, like LacePurplePetal directly above it.
	/// </summary>
	public static Fabric LaceSnowPetal
	{
		get
		{
			if (__laceSnowPetal == null) {
			    __laceSnowPetal = GetValue<Fabric>("LaceSnowPetal");
			}
			return __laceSnowPetal;
		}
	}
	/// <summary>
	/// Linen keys come in two styles. From LinenArctic through LinenWisteria every word is spaced,
	/// as in "Linen Arctic". From LinenBeige onward most keys are written as one word.
	/// </summary>
	public static Fabric LinenArctic
	{
		get
		{
			if (__linenArctic == null) {
			    __linenArctic = GetValue<Fabric>("Linen Arctic");
			}
			return __linenArctic;
		}
	}
	public static Fabric LinenBeeKind
	{
		get
		{
			if (__linenBeeKind == null) {
			    __linenBeeKind = GetValue<Fabric>("Linen Bee Kind");
			}
			return __linenBeeKind;
		}
	}
	public static Fabric LinenBlueJay
	{
		get
		{
			if (__linenBlueJay == null) {
			    __linenBlueJay = GetValue<Fabric>("Linen Blue Jay");
			}
			return __linenBlueJay;
		}
	}
	public static Fabric LinenBlush
	{
		get
		{
			if (__linenBlush == null) {
			    __linenBlush = GetValue<Fabric>("Linen Blush");
			}
			return __linenBlush;
		}
	}
	public static Fabric LinenDaffodil
	{
		get
		{
			if (__linenDaffodil == null) {
			    __linenDaffodil = GetValue<Fabric>("Linen Daffodil");
			}
			return __linenDaffodil;
		}
	}
	public static Fabric LinenHarvest
	{
		get
		{
			if (__linenHarvest == null) {
			    __linenHarvest = GetValue<Fabric>("Linen Harvest");
			}
			return __linenHarvest;
		}
	}
	/// <summary>
	/// The key "Linen Janneke" is spaced like the other entries in this run. The literal is passed
	/// to the lookup unchanged.
	/// </summary>
	public static Fabric LinenJanneke
	{
		get
		{
			if (__linenJanneke == null) {
			    __linenJanneke = GetValue<Fabric>("Linen Janneke");
			}
			return __linenJanneke;
		}
	}
	public static Fabric LinenMauve
	{
		get
		{
			if (__linenMauve == null) {
			    __linenMauve = GetValue<Fabric>("Linen Mauve");
			}
			return __linenMauve;
		}
	}
	public static Fabric LinenMidsommar
	{
		get
		{
			if (__linenMidsommar == null) {
			    __linenMidsommar = GetValue<Fabric>("Linen Midsommar");
			}
			return __linenMidsommar;
		}
	}
	public static Fabric LinenMossyGreen
	{
		get
		{
			if (__linenMossyGreen == null) {
			    __linenMossyGreen = GetValue<Fabric>("Linen Mossy Green");
			}
			return __linenMossyGreen;
		}
	}
	public static Fabric LinenOchre
	{
		get
		{
			if (__linenOchre == null) {
			    __linenOchre = GetValue<Fabric>("Linen Ochre");
			}
			return __linenOchre;
		}
	}
	public static Fabric LinenOliveGreen
	{
		get
		{
			if (__linenOliveGreen == null) {
			    __linenOliveGreen = GetValue<Fabric>("Linen Olive Green");
			}
			return __linenOliveGreen;
		}
	}
	public static Fabric LinenPeony
	{
		get
		{
			if (__linenPeony == null) {
			    __linenPeony = GetValue<Fabric>("Linen Peony");
			}
			return __linenPeony;
		}
	}
	public static Fabric LinenPetiteBeigeDark
	{
		get
		{
			if (__linenPetiteBeigeDark == null) {
			    // The key "Linen Petite Beige Dark" has three spaces. The Light variant below
			    // differs only in its last word.
			    __linenPetiteBeigeDark = GetValue<Fabric>("Linen Petite Beige Dark");
			}
			return __linenPetiteBeigeDark;
		}
	}
	public static Fabric LinenPetiteBeigeLight
	{
		get
		{
			if (__linenPetiteBeigeLight == null) {
			    __linenPetiteBeigeLight = GetValue<Fabric>("Linen Petite Beige Light");
			}
			return __linenPetiteBeigeLight;
		}
	}
	public static Fabric LinenRosewood
	{
		get
		{
			if (__linenRosewood == null) {
			    __linenRosewood = GetValue<Fabric>("Linen Rosewood");
			}
			return __linenRosewood;
		}
	}
	public static Fabric LinenRusticFloral
	{
		get
		{
			if (__linenRusticFloral == null) {
			    __linenRusticFloral = GetValue<Fabric>("Linen Rustic Floral");
			}
			return __linenRusticFloral;
		}
	}
	public static Fabric LinenSageGreen
	{
		get
		{
			if (__linenSageGreen == null) {
			    __linenSageGreen = GetValue<Fabric>("Linen Sage Green");
			}
			return __linenSageGreen;
		}
	}
	public static Fabric LinenTerracotta
	{
		get
		{
			if (__linenTerracotta == null) {
			    __linenTerracotta = GetValue<Fabric>("Linen Terracotta");
			}
			return __linenTerracotta;
		}
	}
	public static Fabric LinenWisteria
	{
		get
		{
			if (__linenWisteria == null) {
			    __linenWisteria = GetValue<Fabric>("Linen Wisteria");
			}
			return __linenWisteria;
		}
	}
	/// <summary>
	/// The key "LinenBeige" has no space. It is the first of the unspaced linen keys, even though
	/// the spaced style was used for every linen entry above it.
	/// </summary>
	public static Fabric LinenBeige
	{
		get
		{
			if (__linenBeige == null) {
			    __linenBeige = GetValue<Fabric>("LinenBeige");
			}
			return __linenBeige;
		}
	}
	public static Fabric LinenContinuousPoppy
	{
		get
		{
			if (__linenContinuousPoppy == null) {
			    __linenContinuousPoppy = GetValue<Fabric>("LinenContinuousPoppy");
			}
			return __linenContinuousPoppy;
		}
	}
	public static Fabric LinenCoolGrey
	{
		get
		{
			if (__linenCoolGrey == null) {
			    __linenCoolGrey = GetValue<Fabric>("LinenCoolGrey");
			}
			return __linenCoolGrey;
		}
	}
	public static Fabric LinenDappleGrey
	{
		get
		{
			if (__linenDappleGrey == null) {
			    __linenDappleGrey = GetValue<Fabric>("LinenDappleGrey");
			}
			return __linenDappleGrey;
		}
	}
	public static Fabric LinenDoe
	{
		get
		{
			if (__linenDoe == null) {
			    __linenDoe = GetValue<Fabric>("LinenDoe");
			}
			return __linenDoe;
		}
	}
	public static Fabric LinenDolphinGrey
	{
		get
		{
			if (__linenDolphinGrey == null) {
			    __linenDolphinGrey = GetValue<Fabric>("LinenDolphinGrey");
			}
			return __linenDolphinGrey;
		}
	}
	public static Fabric LinenEggshell
	{
		get
		{
			if (__linenEggshell == null) {
			    __linenEggshell = GetValue<Fabric>("LinenEggshell");
			}
			return __linenEggshell;
		}
	}
	public static Fabric LinenFloral
	{
		get
		{
			if (__linenFloral == null) {
			    __linenFloral = GetValue<Fabric>("LinenFloral");
			}
			return __linenFloral;
		}
	}
	/// <summary>
	/// The key "LinenFloral Forest" mixes the two styles. The prefix is joined to Floral, but a
	/// single space comes before Forest.
	/// </summary>
	public static Fabric LinenFloralForest
	{
		get
		{
			if (__linenFloralForest == null) {
			    // Keep this mixed spacing when editing. "LinenFloral Forest", "LinenFloralForest"
			    // and "Linen Floral Forest" are three different strings.
			    __linenFloralForest = GetValue<Fabric>("LinenFloral Forest");
			}
			return __linenFloralForest;
		}
	}
	public static Fabric LinenGreen
	{
		get
		{
			if (__linenGreen == null) {
			    __linenGreen = GetValue<Fabric>("LinenGreen");
			}
			return __linenGreen;
		}
	}
	public static Fabric LinenGrey
	{
		get
		{
			if (__linenGrey == null) {
			    __linenGrey = GetValue<Fabric>("LinenGrey");
			}
			return __linenGrey;
		}
	}
	public static Fabric LinenGreyPink
	{
		get
		{
			if (__linenGreyPink == null) {
			    __linenGreyPink = GetValue<Fabric>("LinenGreyPink");
			}
			return __linenGreyPink;
		}
	}
	public static Fabric LinenLightGrey
	{
		get
		{
			if (__linenLightGrey == null) {
			    __linenLightGrey = GetValue<Fabric>("LinenLightGrey");
			}
			return __linenLightGrey;
		}
	}
	public static Fabric LinenPink
	{
		get
		{
			if (__linenPink == null) {
			    __linenPink = GetValue<Fabric>("LinenPink");
			}
			return __linenPink;
		}
	}
	/// <summary>
	/// The key "LinenPolka Black" follows the same mixed pattern as the forest floral entry, with a
	/// space only before the colour word.
	/// </summary>
	public static Fabric LinenPolkaBlack
	{
		get
		{
			if (__linenPolkaBlack == null) {
			    __linenPolkaBlack = GetValue<Fabric>("LinenPolka Black");
			}
			return __linenPolkaBlack;
		}
	}
	public static Fabric LinenRhiannonGreen
	{
		get
		{
			if (__linenRhiannonGreen == null) {
			    // The Rhiannon keys are all unspaced and match their property names exactly. That
			    // includes the longer trailing floral key below.
			    __linenRhiannonGreen = GetValue<Fabric>("LinenRhiannonGreen");
			}
			return __linenRhiannonGreen;
		}
	}
	public static Fabric LinenRhiannonPink
	{
		get
		{
			if (__linenRhiannonPink == null) {
			    __linenRhiannonPink = GetValue<Fabric>("LinenRhiannonPink");
			}
			return __linenRhiannonPink;
		}
	}
	/// <summary>
	/// This is the longest key, "LinenRhiannonTrailingFloralBronze", with no spaces. Its getter
	/// behaves exactly like every other getter here: it looks up once while the field is null, then
	/// returns the cached reference.
	/// </summary>
	public static Fabric LinenRhiannonTrailingFloralBronze
	{
		get
		{
			// As everywhere else, a null result from GetValue leaves the field null. Later reads
			// of LinenRhiannonTrailingFloralBronze will then call the lookup again rather than
			// return a stored value.
			if (__linenRhiannonTrailingFloralBronze == null) {
			    __linenRhiannonTrailingFloralBronze = GetValue<Fabric>("LinenRhiannonTrailingFloralBronze");
			}
			return __linenRhiannonTrailingFloralBronze;
		}
	}
}
