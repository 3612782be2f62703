/*
 * Defines Fabric as a Unity asset type that the Create menu can make under Scriptable Enum, with
 * per-asset data such as fabricType, prettyName, texture, material, cost, prestigeUnlockLevel,
 * tagWeights and notes. Static properties give any code a handle to a particular fabric value.
 * Each one checks its protected static cache field and, only while that field is null, fetches the
 * value through the inherited GetValue with a fixed string key, stores it and returns it.
 * AllFabrics does the same for the whole set through GetValues. Because the caches are static, the
 * first read pays for the lookup and every later read shares the stored reference.
 */
using UnityEngine;
using Framework;
using System;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "Fabric", menuName = "Scriptable Enum/Fabric")]
public partial class Fabric : ScriptableEnum, IUnlockableItem
{
    // Don't edit! (script-generated)
    #region Static Variables
    // don't edit (script-generated)
    protected static Fabric[] __allFabrics;
    /// <summary>
    /// Cache fields follow one naming rule: two underscores, then the property name with its first
    /// letter lowered, so Burlap pairs with __burlap. _CottonVictorianPattern already starts with
    /// an underscore, so its field ends up with three. Keep this rule when adding a value so each
    /// getter stays paired with its own field.
    /// </summary>
    protected static Fabric ___CottonVictorianPattern;
    /// <summary>
    /// Each cache is static, so one slot is shared by all Fabric instances and all callers. It
    /// starts null and keeps whatever reference was last stored in it until something overwrites
    /// it.
    /// </summary>
    protected static Fabric __burlap;
    /// <summary>
    /// These fields are protected rather than private, so a subclass can read them or assign them
    /// ahead of time. A non-null value placed in one of them is returned by the matching getter
    /// without any lookup.
    /// </summary>
    protected static Fabric __corduroyBlack;
    protected static Fabric __corduroyChocolateBrown;
    protected static Fabric __corduroyMerlotRed;
    protected static Fabric __corduroyOliveGreen;
    protected static Fabric __corduroySandalwood;
    protected static Fabric __cottonAutumnalVineBorderPrint;
    protected static Fabric __cottonBabyBlueDeco;
    protected static Fabric __cottonBlack;
    protected static Fabric __cottonBlockPrintAgave;
    protected static Fabric __cottonBusyLizzy;
    protected static Fabric __cottonCeleste;
    protected static Fabric __cottonCheckOchre;
    protected static Fabric __cottonCheckRainbowMagic;
    protected static Fabric __cottonCheckRhubarbCustard;
    protected static Fabric __cottonCrossPattyEmbroideredGreen;
    protected static Fabric __cottonCrossPattyEmbroideredYellow;
    protected static Fabric __cottonEmbroideredDiamondRed;
    protected static Fabric __cottonEmbroideredDiamondTeal;
    protected static Fabric __cottonEmbroideredEclecticScallopedWinter;
    protected static Fabric __cottonForgetMeNotRed;
    protected static Fabric __cottonFriendsofaFeather;
    protected static Fabric __cottonGinghamDijon;
    protected static Fabric __cottonGinghamMeadow;
    protected static Fabric __cottonGinghamSky;
    protected static Fabric __cottonHeronMigration;
    protected static Fabric __cottonLibriumPink;
    protected static Fabric __cottonLuckyDay;
    protected static Fabric __cottonMagentaFloralBlockPrint;
    protected static Fabric __cottonMassRomantique;
    protected static Fabric __cottonMidnightGardenPrint;
    protected static Fabric __cottonRadishingPrint;
    protected static Fabric __cottonRepeatingMarigolds;
    protected static Fabric __cottonRusticDiamondEmbroidered;
    protected static Fabric __cottonSangria;
    protected static Fabric __cottonSpringBouquet;
    protected static Fabric __cottonSpringMeadowPrint;
    protected static Fabric __cottonSpringVineBorderPrint;
    protected static Fabric __cottonStrawberryThief;
    protected static Fabric __cottonSunnyDays;
    protected static Fabric __cottonSunsetBotanicals;
    protected static Fabric __cottonTaurusBorderPrint;
    protected static Fabric __cottonTurquoiseTile;
    protected static Fabric __cottonWhimsyDitsy;
    protected static Fabric __cottonWinterVineBorderPrint;
    /// <summary>
    /// The cotton fields do not form one alphabetical run; a second run starts here. Declaration
    /// order has no effect on AllFabrics, which takes its array from GetValues and not from these
    /// fields.
    /// </summary>
    protected static Fabric __cottonAbstractPastelSplashes;
    protected static Fabric __cottonAmethyst;
    protected static Fabric __cottonAquaBlue;
    protected static Fabric __cottonAshGrey;
    protected static Fabric __cottonBlackFloral;
    protected static Fabric __cottonBlackFloralCrimson;
    protected static Fabric __cottonBlackFloralMidnight;
    protected static Fabric __cottonBlossomsOnMidnightEmbroidered;
    protected static Fabric __cottonBlue;
    protected static Fabric __cottonCloveBrown;
    protected static Fabric __cottonCoconut;
    protected static Fabric __cottonCoral;
    protected static Fabric __cottonDaisyDitsyPrint;
    protected static Fabric __cottonDarkGrey;
    protected static Fabric __cottonDarkPink;
    protected static Fabric __cottonDarkPurpleFloral;
    protected static Fabric __cottonDiamondPrint;
    protected static Fabric __cottonDiamondPrintPurple;
    protected static Fabric __cottonDiamondPrintYellow;
    protected static Fabric __cottonDotDesignBlue;
    protected static Fabric __cottonDotDesignBrown;
    protected static Fabric __cottonDotDesignPink;
    protected static Fabric __cottonDotDesignRed;
    protected static Fabric __cottonDustyGrey;
    protected static Fabric __cottonElegantPlumFoliage;
    protected static Fabric __cottonFloralEmbroidered;
    protected static Fabric __cottonFloralEmbroideredPink;
    protected static Fabric __cottonFloralEmbroideredPurple;
    protected static Fabric __cottonFloralEmbroideredYellow;
    protected static Fabric __cottonFloralLibertyGrey;
    protected static Fabric __cottonFloralLibertyOrange;
    protected static Fabric __cottonFloralPainterly;
    protected static Fabric __cottonFloralSilhouetteBlue;
    protected static Fabric __cottonFloralSilhouetteOrange;
    protected static Fabric __cottonFloralSilhouettePurple;
    protected static Fabric __cottonForgetMeNots;
    protected static Fabric __cottonFossil;
    protected static Fabric __cottonFudgeBrown;
    protected static Fabric __cottonGinghamBlue;
    protected static Fabric __cottonGinghamGreen;
    protected static Fabric __cottonGinghamWarmBlack;
    protected static Fabric __cottonGreen;
    protected static Fabric __cottonHailstorm;
    protected static Fabric __cottonHoneyYellow;
    protected static Fabric __cottonKaleidoscopeBlue;
    protected static Fabric __cottonKaleidoscopeGreen;
    protected static Fabric __cottonKaleidoscopePink;
    protected static Fabric __cottonKaleidoscopeRed;
    protected static Fabric __cottonMulticolouredFloral;
    protected static Fabric __cottonNadineFloralDiamondBlue;
    protected static Fabric __cottonNadineFloralDiamondPink;
    protected static Fabric __cottonNadineFloralDiamondRed;
    protected static Fabric __cottonNadineFloralDiamondYellow;
    protected static Fabric __cottonOliveGreen;
    protected static Fabric __cottonOrange;
    protected static Fabric __cottonPastelFloral;
    protected static Fabric __cottonPastelPurple;
    protected static Fabric __cottonPastelYellow;
    protected static Fabric __cottonPeonyRows;
    protected static Fabric __cottonPeonyRowsPurple;
    protected static Fabric __cottonPink;
    protected static Fabric __cottonPlaidPink;
    protected static Fabric __cottonPurple;
    protected static Fabric __cottonRectanglePatternOlive;
    protected static Fabric __cottonSalmon;
    protected static Fabric __cottonSand;
    protected static Fabric __cottonScandiFlowers;
    protected static Fabric __cottonSerpentPrintGreen;
    protected static Fabric __cottonSerpentPrintRed;
    protected static Fabric __cottonStemmedHydrangea;
    protected static Fabric __cottonStemmedHydrangeaPink;
    protected static Fabric __cottonStemmedHydrangeaWhite;
    protected static Fabric __cottonStrawberryFieldsMonochrome;
    protected static Fabric __cottonStrawberryFieldsPrint;
    protected static Fabric __cottonTaupe;
    protected static Fabric __cottonUmber;
    protected static Fabric __cottonVermilion;
    protected static Fabric __cottonWhite;
    protected static Fabric __cottonYellow;
    /// <summary>
    /// Denim, lace, linen and the groups after them are independent slots of the same kind. Filling
    /// one cache never fills another, and nothing in this class groups values by their prefix.
    /// </summary>
    protected static Fabric __denimDark;
    protected static Fabric __denimLight;
    protected static Fabric __denimMedium;
    protected static Fabric __laceAbsynthe;
    protected static Fabric __laceBeadedBlackWidow;
    protected static Fabric __laceBeadedGoldenLeaf;
    protected static Fabric __laceBeadedPomegranate;
    protected static Fabric __laceBeadedRavenStriation;
    protected static Fabric __laceBlack;
    protected static Fabric __laceBrilliantPink;
    protected static Fabric __laceBrilliantRed;
    protected static Fabric __laceBronze;
    protected static Fabric __laceChamomileBroderieAnglaise;
    protected static Fabric __laceDaisyBroderieAnglaise;
    protected static Fabric __laceDaydreamBeaded;
    protected static Fabric __laceDustyPink;
    protected static Fabric __laceFloralFrenchBlack;
    protected static Fabric __laceForestGreen;
    protected static Fabric __laceFrenchRed;
    protected static Fabric __laceGold;
    protected static Fabric __laceMeshCrystal;
    protected static Fabric __laceMustard;
    protected static Fabric __laceOverlayPink;
    protected static Fabric __laceOverlayRedSilk;
    protected static Fabric __lacePastelBlue;
    protected static Fabric __lacePastelPink;
    protected static Fabric __lacePastelPurple;
    protected static Fabric __lacePastelYellow;
    protected static Fabric __laceRoyalBlue;
    protected static Fabric __laceRoyalPurple;
    protected static Fabric __laceSilver;
    protected static Fabric __laceStacyBroderieAnglaise;
    protected static Fabric __laceSubduedBlue;
    protected static Fabric __laceSubduedPurple;
    protected static Fabric __laceTeal;
    protected static Fabric __laceWhite;
    protected static Fabric __lacePurplePetal;
    protected static Fabric __laceSnowPetal;
    protected static Fabric __linenArctic;
    protected static Fabric __linenBeeKind;
    protected static Fabric __linenBlueJay;
    protected static Fabric __linenBlush;
    protected static Fabric __linenDaffodil;
    protected static Fabric __linenHarvest;
    protected static Fabric __linenJanneke;
    protected static Fabric __linenMauve;
    protected static Fabric __linenMidsommar;
    protected static Fabric __linenMossyGreen;
    protected static Fabric __linenOchre;
    protected static Fabric __linenOliveGreen;
    protected static Fabric __linenPeony;
    protected static Fabric __linenPetiteBeigeDark;
    protected static Fabric __linenPetiteBeigeLight;
    protected static Fabric __linenRosewood;
    protected static Fabric __linenRusticFloral;
    protected static Fabric __linenSageGreen;
    protected static Fabric __linenTerracotta;
    protected static Fabric __linenWisteria;
    protected static Fabric __linenBeige;
    protected static Fabric __linenContinuousPoppy;
    protected static Fabric __linenCoolGrey;
    protected static Fabric __linenDappleGrey;
    protected static Fabric __linenDoe;
    protected static Fabric __linenDolphinGrey;
    protected static Fabric __linenEggshell;
    protected static Fabric __linenFloral;
    protected static Fabric __linenFloralForest;
    protected static Fabric __linenGreen;
    protected static Fabric __linenGrey;
    protected static Fabric __linenGreyPink;
    protected static Fabric __linenLightGrey;
    protected static Fabric __linenPink;
    protected static Fabric __linenPolkaBlack;
    protected static Fabric __linenRhiannonGreen;
    protected static Fabric __linenRhiannonPink;
    protected static Fabric __linenRhiannonTrailingFloralBronze;
    protected static Fabric __linenSandstone;
    protected static Fabric __linenStormyGrey;
    protected static Fabric __linenVictorian;
    protected static Fabric __linenVictorianLight;
    protected static Fabric __linenWalnut;
    protected static Fabric __linenWhite;
    protected static Fabric __meshBeadedBlushNoisette;
    protected static Fabric __meshBeadedSilverLinings;
    /// <summary>
    /// Both the Sequin and the Sequins prefixes appear in this group, as distinct names. Keys are
    /// passed to GetValue exactly as written, so a lookup must use the exact spelling of the one it
    /// needs.
    /// </summary>
    protected static Fabric __sequinBuchanan;
    protected static Fabric __sequinGradientArtemis;
    protected static Fabric __sequinGradientBeachBliss;
    protected static Fabric __sequinGradientDesertDawn;
    protected static Fabric __sequinGradientGalaxy;
    protected static Fabric __sequinGradientJellyfish;
    protected static Fabric __sequinGradientMermaidDream;
    protected static Fabric __sequinGradientProtea;
    protected static Fabric __sequinGradientUndine;
    protected static Fabric __sequinJoandArc;
    protected static Fabric __sequinMetallicWavesBeaded;
    protected static Fabric __sequinMica;
    protected static Fabric __sequinPeacock;
    protected static Fabric __sequinShootingStar;
    protected static Fabric __sequinStalactite;
    protected static Fabric __sequinsAzura;
    protected static Fabric __sequinsBlack;
    protected static Fabric __sequinsDanteSwirling;
    protected static Fabric __sequinsGold;
    protected static Fabric __sequinsGradientRainbow;
    protected static Fabric __sequinsHellebore;
    protected static Fabric __sequinsLeafGreen;
    protected static Fabric __sequinsPearl;
    protected static Fabric __sequinsPrussianBlue;
    protected static Fabric __sequinsSanguineDreams;
    protected static Fabric __sequinsStrawberry;
    protected static Fabric __sequinsStyx;
    protected static Fabric __sequinsViolet;
    protected static Fabric __sequinsChameleonPurpleGreen;
    protected static Fabric __sequinsEmerald;
    protected static Fabric __sequinsRuby;
    protected static Fabric __sequinsSapphire;
    protected static Fabric __shimmerSilkBlushingSkies;
    protected static Fabric __shimmerSilkCosmos;
    protected static Fabric __shimmerSilkGalaxiasKyklos;
    protected static Fabric __shimmerSilkGalaxy;
    protected static Fabric __shimmerSilkGoldDust;
    protected static Fabric __shimmerSilkIchor;
    protected static Fabric __shimmerSilkScarab;
    protected static Fabric __shimmerSilkSolarFlare;
    protected static Fabric __shimmerSilkUnicorn;
    /// <summary>
    /// Silk is the largest group and, like cotton, restarts its alphabetical run further down, at
    /// __silkAgedCopper. Declaring a name that already appears in the other run is a duplicate
    /// member and does not compile, so check both runs before adding a field.
    /// </summary>
    protected static Fabric __silkAnenome;
    protected static Fabric __silkAtlantian;
    protected static Fabric __silkBeadedCherryBlossom;
    protected static Fabric __silkBeadedDauphin;
    protected static Fabric __silkBeadedEphemeralCrypt;
    protected static Fabric __silkBeadedOasis;
    protected static Fabric __silkBeadedPeachDraping;
    protected static Fabric __silkBlackMagic;
    protected static Fabric __silkBone;
    protected static Fabric __silkBrocadePinkPistacchio;
    protected static Fabric __silkBurningForest;
    protected static Fabric __silkCacaDauphin;
    protected static Fabric __silkCamel;
    protected static Fabric __silkChestnut;
    protected static Fabric __silkCitrusOrchardBorderPrint;
    protected static Fabric __silkConcertina;
    protected static Fabric __silkCrackledChinoserie;
    protected static Fabric __silkDarkChocolate;
    protected static Fabric __silkDeVonTeese;
    protected static Fabric __silkDiamondFiligree;
    protected static Fabric __silkDiamondFiligreeCrimson;
    protected static Fabric __silkDiamondFiligreeMagenta;
    protected static Fabric __silkDiamondFiligreeViolet;
    protected static Fabric __silkDoveGrey;
    protected static Fabric __silkDupioniChampagne;
    protected static Fabric __silkDupioniChromiumSilk;
    protected static Fabric __silkDupioniSunset;
    protected static Fabric __silkDupioniVioletSunset;
    protected static Fabric __silkEbonyEgoli;
    protected static Fabric __silkEdmundTeal;
    protected static Fabric __silkEmbroideredCersei;
    protected static Fabric __silkEmbroideredLimeDesign;
    protected static Fabric __silkEmbroideredVeraVita;
    protected static Fabric __silkEnGarde;
    protected static Fabric __silkFlamingoDynasty;
    protected static Fabric __silkFlint;
    protected static Fabric __silkFlowerHibiscusBlue;
    protected static Fabric __silkFlowerOrange;
    protected static Fabric __silkFountainBlue;
    protected static Fabric __silkGradientAphrodite;
    protected static Fabric __silkGradientBlackSwan;
    protected static Fabric __silkGradientBlueFlame;
    protected static Fabric __silkGradientBluePansy;
    protected static Fabric __silkGradientBrandishedCopper;
    protected static Fabric __silkGradientCarmilla;
    protected static Fabric __silkGradientEmber;
    protected static Fabric __silkGradientFairyFloss;
    protected static Fabric __silkGradientFrangipani;
    protected static Fabric __silkGradientGoldenDawn;
    protected static Fabric __silkGradientGreydient;
    protected static Fabric __silkGradientLavenderField;
    protected static Fabric __silkGradientMeadowFlower;
    protected static Fabric __silkGradientParrotFIsh;
    protected static Fabric __silkGradientPastelSunrise;
    protected static Fabric __silkGradientPelagic;
    protected static Fabric __silkGradientRadioactive;
    protected static Fabric __silkGradientSanguineSmoke;
    protected static Fabric __silkGradientSeaWitch;
    protected static Fabric __silkGradientSnowflake;
    protected static Fabric __silkGradientSunset;
    protected static Fabric __silkGradientUnicorn;
    protected static Fabric __silkGradientWaterLily;
    protected static Fabric __silkGranite;
    protected static Fabric __silkLeafPrintBlack;
    protected static Fabric __silkLeafPrintGreen;
    protected static Fabric __silkLeafPrintTeal;
    protected static Fabric __silkMarigoldPolka;
    protected static Fabric __silkMercury;
    protected static Fabric __silkMummyBrown;
    protected static Fabric __silkPacifcSunset;
    protected static Fabric __silkPaisleyEmeraldBrocade;
    protected static Fabric __silkPaisleyPlumBrocade;
    protected static Fabric __silkPaisleyPurple;
    protected static Fabric __silkPaisleyRed;
    protected static Fabric __silkPaisleyYellow;
    protected static Fabric __silkPeacockMarble;
    protected static Fabric __silkPersimmonStriped;
    protected static Fabric __silkPinkCarnationPrint;
    protected static Fabric __silkPrintAnointedVisions;
    protected static Fabric __silkPrintHellebore;
    protected static Fabric __silkPrintMidnightFiligree;
    protected static Fabric __silkPrintNightshade;
    protected static Fabric __silkPrintSanguineChinoserie;
    protected static Fabric __silkPrintSanguineVisions;
    protected static Fabric __silkRazzmatazz;
    protected static Fabric __silkRoseGoldPaisley;
    protected static Fabric __silkSeaCave;
    protected static Fabric __silkSealGrey;
    protected static Fabric __silkSepia;
    protected static Fabric __silkSharkGrey;
    protected static Fabric __silkShego;
    protected static Fabric __silkShimmeringCoralBorderPrint;
    protected static Fabric __silkSmokeGrey;
    protected static Fabric __silkUrsula;
    protected static Fabric __silkVanDykeBrown;
    protected static Fabric __silkVioletPaisleyOmbre;
    protected static Fabric __silkVioletCrownedWoodnymph;
    protected static Fabric __silkAgedCopper;
    protected static Fabric __silkAmber;
    protected static Fabric __silkAzure;
    protected static Fabric __silkBarbaraPink;
    protected static Fabric __silkBicolourPurple;
    protected static Fabric __silkBlack;
    protected static Fabric __silkBlockPrintDiamond;
    protected static Fabric __silkBlockPrintDiamondGreen;
    protected static Fabric __silkBlockPrintDiamondYellow;
    protected static Fabric __silkBlueBird;
    protected static Fabric __silkBordeaux;
    protected static Fabric __silkBridgetSilkBrocade;
    protected static Fabric __silkButterscotch;
    protected static Fabric __silkCacao;
    protected static Fabric __silkCeladon;
    protected static Fabric __silkChampagneWhite;
    protected static Fabric __silkClementine;
    protected static Fabric __silkContinuousFloralDaintyBeige;
    protected static Fabric __silkContinuousFloralDaintyBlue;
    protected static Fabric __silkContinuousFloralDaintyPink;
    protected static Fabric __silkContinuousFloralDaintyPurple;
    protected static Fabric __silkContinuousRoseBrocade;
    protected static Fabric __silkContinuousRoseBrocadeBlush;
    protected static Fabric __silkContinuousRoseBrocadeLilac;
    protected static Fabric __silkCoolBlush;
    protected static Fabric __silkCornflower;
    protected static Fabric __silkDaffodil;
    protected static Fabric __silkDesertRain;
    protected static Fabric __silkDustyPink;
    protected static Fabric __silkEmbellishedGeometricGold;
    protected static Fabric __silkEmbellishedGeometricGreen;
    protected static Fabric __silkEmbellishedGeometricPurple;
    protected static Fabric __silkEmbellishedSwirlingCitrine;
    protected static Fabric __silkFloralBrocade;
    protected static Fabric __silkFloralEmbroideredBlack;
    protected static Fabric __silkFloralEmbroideredYellow;
    protected static Fabric __silkFloralPurple;
    protected static Fabric __silkFloralScrollClassicDark;
    protected static Fabric __silkFloralScrollClassicLight;
    protected static Fabric __silkFrostedBlush;
    protected static Fabric __silkFrostedClover;
    protected static Fabric __silkFrostedTeal;
    protected static Fabric __silkFuchsia;
    protected static Fabric __silkGlacierBlue;
    protected static Fabric __silkGreen;
    protected static Fabric __silkHoneyGold;
    protected static Fabric __silkHoneyYellow;
    protected static Fabric __silkIrisPurple;
    protected static Fabric __silkJadeGreen;
    protected static Fabric __silkLaurelGreen;
    protected static Fabric __silkLilac;
    protected static Fabric __silkMagenta;
    protected static Fabric __silkMarigold;
    protected static Fabric __silkMetallicTeal;
    protected static Fabric __silkMidnightMoss;
    protected static Fabric __silkMIntGreen;
    protected static Fabric __silkNewMoon;
    protected static Fabric __silkOliveGreen;
    protected static Fabric __silkOrange;
    protected static Fabric __silkOrchid;
    protected static Fabric __silkPaleGold;
    protected static Fabric __silkPatricendigo;
    protected static Fabric __silkPatriceOrchil;
    protected static Fabric __silkPeriwinkle;
    protected static Fabric __silkPinkFloralEmbroidered;
    protected static Fabric __silkPlum;
    protected static Fabric __silkPoppy;
    protected static Fabric __silkProsecco;
    protected static Fabric __silkRed;
    protected static Fabric __silkRollingMist;
    protected static Fabric __silkRoseMint;
    protected static Fabric __silkRosePink;
    protected static Fabric __silkRoyalPurple;
    protected static Fabric __silkSeaMist;
    protected static Fabric __silkSnowdropWhite;
    protected static Fabric __silkStormyBlue;
    protected static Fabric __silkStrawberry;
    protected static Fabric __silkTaffetaIchor;
    protected static Fabric __silkTaffetaSmokeyHoney;
    protected static Fabric __silkTaffetaTasarMoth;
    protected static Fabric __silkTaupe;
    protected static Fabric __silkTeal;
    protected static Fabric __silkTurquoise;
    protected static Fabric __silkViolet;
    protected static Fabric __silkViridianGreen;
    protected static Fabric __silkWhiteFloralEmbroidered;
    protected static Fabric __silkWineRed;
    protected static Fabric __silkWisteria;
    protected static Fabric __silkYellow;
    protected static Fabric __tweedBrown;
    /// <summary>
    /// Velvet also restarts its run, at __velvetAlexandriaPrint. The same duplicate-name check
    /// applies across both halves of the group.
    /// </summary>
    protected static Fabric __velvetBlackMagic;
    protected static Fabric __velvetBurnoutArchDeco;
    protected static Fabric __velvetBurnoutCapricorn;
    protected static Fabric __velvetBurnoutCopperCrane;
    protected static Fabric __velvetBurnoutDahliaDamask;
    protected static Fabric __velvetBurnoutMedusa;
    protected static Fabric __velvetBurnoutRubyTreasure;
    protected static Fabric __velvetCrushedBlanc;
    protected static Fabric __velvetCrushedMagentaMood;
    protected static Fabric __velvetCrushedMirage;
    protected static Fabric __velvetCrushedRouge;
    protected static Fabric __velvetForgetMeNot;
    protected static Fabric __velvetMolasses;
    protected static Fabric __velvetPaleDamaskBurnout;
    protected static Fabric __velvetPrintedSherwoodForest;
    protected static Fabric __velvetShimmeringPlume;
    protected static Fabric __velvetSiren;
    protected static Fabric __velvetSteelBlue;
    protected static Fabric __velvetAlexandriaPrint;
    protected static Fabric __velvetAmber;
    protected static Fabric __velvetAmethyst;
    protected static Fabric __velvetBirdsongAmber;
    protected static Fabric __velvetBirdsongMauve;
    protected static Fabric __velvetBirdsongTeal;
    protected static Fabric __velvetBlack;
    protected static Fabric __velvetBlossomingBlancEmbellished;
    protected static Fabric __velvetBlushPink;
    protected static Fabric __velvetBronze;
    protected static Fabric __velvetBurntThistle;
    protected static Fabric __velvetCaramel;
    protected static Fabric __velvetCarmine;
    protected static Fabric __velvetCeladon;
    protected static Fabric __velvetCerulean;
    protected static Fabric __velvetClementine;
    protected static Fabric __velvetCloudGrey;
    protected static Fabric __velvetCocoa;
    protected static Fabric __velvetCrimson;
    protected static Fabric __velvetCrushedDeepRose;
    protected static Fabric __velvetCrushedPeacock;
    protected static Fabric __velvetCyan;
    protected static Fabric __velvetDesert;
    protected static Fabric __velvetDustyPink;
    protected static Fabric __velvetEspresso;
    protected static Fabric __velvetFloralBurnoutGreen;
    protected static Fabric __velvetFloralBurnoutPurple;
    protected static Fabric __velvetFogGrey;
    protected static Fabric __velvetForestGrey;
    protected static Fabric __velvetGreen;
    protected static Fabric __velvetHunter;
    protected static Fabric __velvetIvory;
    protected static Fabric __velvetLaurelGreen;
    protected static Fabric __velvetMauveLight;
    protected static Fabric __velvetMerlotRed;
    protected static Fabric __velvetMermaidBlue;
    protected static Fabric __velvetMidnightBlue;
    protected static Fabric __velvetMistGrey;
    protected static Fabric __velvetMocha;
    protected static Fabric __velvetMossGreen;
    protected static Fabric __velvetMulberry;
    protected static Fabric __velvetMushroom;
    protected static Fabric __velvetMushroomGrey;
    protected static Fabric __velvetMushroomPolka;
    protected static Fabric __velvetMysticGrey;
    protected static Fabric __velvetPearlGrey;
    protected static Fabric __velvetPigeonGrey;
    protected static Fabric __velvetPrussianBlue;
    protected static Fabric __velvetPurple;
    protected static Fabric __velvetRaspberry;
    protected static Fabric __velvetRose;
    protected static Fabric __velvetRoyalBlue;
    protected static Fabric __velvetSageGreen;
    protected static Fabric __velvetSienna;
    protected static Fabric __velvetStarryNightBlue;
    protected static Fabric __velvetStarryNight;
    protected static Fabric __velvetStarryNightRed;
    protected static Fabric __velvetStrawberry;
    protected static Fabric __velvetTajMahalFloral;
    protected static Fabric __velvetTajMahalFloralBloom;
    protected static Fabric __velvetTajMahalFloralForest;
    protected static Fabric __velvetTeal;
    protected static Fabric __velvetTechnicolourPurpleOrange;
    protected static Fabric __velvetTechnicolourYellowGreen;
    protected static Fabric __velvetTurquoise;
    protected static Fabric __whiteWool;
    protected static Fabric __woolPinstripeRansom;
    protected static Fabric __woolPinstripeSandstorm;
    protected static Fabric __woolArctic;
    protected static Fabric __woolArgyleBlack;
    protected static Fabric __woolArgyleBlue;
    protected static Fabric __woolArgyleBrown;
    protected static Fabric __woolArgyleGreen;
    protected static Fabric __woolAshGrey;
    protected static Fabric __woolBeige;
    protected static Fabric __woolBlack;
    protected static Fabric __woolBordeaux;
    protected static Fabric __woolCaramelBrown;
    protected static Fabric __woolCerulean;
    protected static Fabric __woolChocolate;
    protected static Fabric __woolCinnamon;
    protected static Fabric __woolDarkBeige;
    protected static Fabric __woolDarkGreen;
    protected static Fabric __woolEcru;
    protected static Fabric __woolFawn;
    protected static Fabric __woolGreenChevronTweed;
    protected static Fabric __woolHazel;
    protected static Fabric __woolHoundstoothBlack;
    protected static Fabric __woolHoundstoothCool;
    protected static Fabric __woolHoundstoothRed;
    protected static Fabric __woolMahogany;
    protected static Fabric __woolMinkBrown;
    protected static Fabric __woolMinkGrey;
    protected static Fabric __woolMossGreen;
    protected static Fabric __woolOlive;
    protected static Fabric __woolOrange;
    protected static Fabric __woolPinstripesBlue;
    protected static Fabric __woolPinstripesBrown;
    protected static Fabric __woolPinstripesWhite;
    protected static Fabric __woolPlaidBlack;
    protected static Fabric __woolPlaidGreen;
    protected static Fabric __woolPlaidRed;
    protected static Fabric __woolRosewood;
    protected static Fabric __woolRusset;
    protected static Fabric __woolSienna;
    protected static Fabric __woolSlateGrey;
    protected static Fabric __woolThistle;
    protected static Fabric __woolThunderstorm;
    protected static Fabric __woolYellowChevronTweed;

    /// <summary>
    /// Lazily built array of every Fabric that the inherited GetValues&lt;Fabric&gt; returns. Once
    /// a non-null array is stored, nothing in this class assigns the field again. Values that
    /// GetValues would return after that first call therefore do not appear in it.
    /// </summary>
    public static Fabric[] AllFabrics
    {
        get
        {
            // This is a plain reference check on an array. If GetValues returns null, nothing is
            // cached and the next read calls it again.
            if (__allFabrics == null) __allFabrics = GetValues<Fabric>();
            // Returns the cached array object itself, not a copy. An element that one caller
            // writes into it is seen by every later caller of AllFabrics.
            return __allFabrics;
        }
    }

    /// <summary>
    /// Like every getter in this region it is static, so code reads it as
    /// Fabric._CottonVictorianPattern without needing a Fabric instance.
    /// </summary>
    public static Fabric _CottonVictorianPattern
    {
        get
        {
            // The key and the property share the text "_CottonVictorianPattern". The cache field
            // adds the two-underscore prefix on top of that name, which is why it shows three
            // underscores.
            if (___CottonVictorianPattern == null) ___CottonVictorianPattern = GetValue<Fabric>("_CottonVictorianPattern");
            return ___CottonVictorianPattern;
        }
    }

    /// <summary>
    /// Worked trace: on the first read of Burlap, __burlap is null, so
    /// GetValue&lt;Fabric&gt;("Burlap") runs and its result is stored. A second read finds __burlap
    /// non-null and returns it with no call at all.
    /// </summary>
    public static Fabric Burlap
    {
        get
        {
            // The key here equals the property name, but GetValue receives only this literal
            // string. Renaming the property alone therefore leaves the lookup key unchanged.
            if (__burlap == null) __burlap = GetValue<Fabric>("Burlap");
            return __burlap;
        }
    }

    /// <summary>
    /// The five Corduroy getters each pass their own property name unchanged as the key, with no
    /// spaces.
    /// </summary>
    public static Fabric CorduroyBlack
    {
        get
        {
            // The field is written before the return, so the first caller and every later caller
            // get the same reference. Identity comparisons between the values they hold will
            // match.
            if (__corduroyBlack == null) __corduroyBlack = GetValue<Fabric>("CorduroyBlack");
            return __corduroyBlack;
        }
    }

    public static Fabric CorduroyChocolateBrown
    {
        get
        {
            // If GetValue returns null for this key, the field stays null. Each later read then
            // repeats the call instead of remembering the miss.
            if (__corduroyChocolateBrown == null) __corduroyChocolateBrown = GetValue<Fabric>("CorduroyChocolateBrown");
            return __corduroyChocolateBrown;
        }
    }

    public static Fabric CorduroyMerlotRed
    {
        get
        {
            if (__corduroyMerlotRed == null) __corduroyMerlotRed = GetValue<Fabric>("CorduroyMerlotRed");
            return __corduroyMerlotRed;
        }
    }

    public static Fabric CorduroyOliveGreen
    {
        get
        {
            if (__corduroyOliveGreen == null) __corduroyOliveGreen = GetValue<Fabric>("CorduroyOliveGreen");
            return __corduroyOliveGreen;
        }
    }

    public static Fabric CorduroySandalwood
    {
        get
        {
            if (__corduroySandalwood == null) __corduroySandalwood = GetValue<Fabric>("CorduroySandalwood");
            return __corduroySandalwood;
        }
    }

    /// <summary>
    /// From here the keys use spaced wording: CottonAutumnalVineBorderPrint looks up "Cotton
    /// Autumnal Vine Border Print". The property name, the cache name and the key are three
    /// separate strings that must be kept in step by hand.
    /// </summary>
    public static Fabric CottonAutumnalVineBorderPrint
    {
        get
        {
            if (__cottonAutumnalVineBorderPrint == null) __cottonAutumnalVineBorderPrint = GetValue<Fabric>("Cotton Autumnal Vine Border Print");
            return __cottonAutumnalVineBorderPrint;
        }
    }

    public static Fabric CottonBabyBlueDeco
    {
        get
        {
            // A text search for the property name will not find this key, because the key contains
            // spaces. Search for the spaced form when tracing which value a getter resolves to.
            if (__cottonBabyBlueDeco == null) __cottonBabyBlueDeco = GetValue<Fabric>("Cotton Baby Blue Deco");
            return __cottonBabyBlueDeco;
        }
    }

    public static Fabric CottonBlack
    {
        get
        {
            // If two properties passed the same key, each would cache its own copy of the
            // reference returned for that key. The key strings shown in this region are all
            // distinct.
            if (__cottonBlack == null) __cottonBlack = GetValue<Fabric>("Cotton Black");
            return __cottonBlack;
        }
    }
    #endregion

    /// <summary>
    /// Public fields of a serializable type are stored by Unity with each asset and shown in its
    /// inspector, so this value lives per asset rather than in code.
    /// </summary>
    public FabricType fabricType; // don't edit! (script-generated)
    /// <summary>
    /// [SerializeField] lets Unity save this private string with the asset and show it in the
    /// inspector, while other classes cannot reach it directly.
    /// </summary>
    [SerializeField] private string prettyName; // don't edit! (script-generated)
    /// <summary>
    /// Unity stores this as a reference to a texture asset, not as a copy of its pixels. Left
    /// unassigned, it reads as null.
    /// </summary>
    public Texture2D texture;
    /// <summary>
    /// Holds a reference to a shared Material asset. Changing its properties through this field
    /// changes the material for every object that uses the same asset.
    /// </summary>
    public Material material;
    /// <summary>
    /// A plain int with no range check in this class, so the inspector accepts any int value,
    /// negatives and zero included.
    /// </summary>
    public int cost;
    /// <summary>
    /// Also an unchecked int. A newly created asset starts with the int default of zero unless it
    /// is set in the inspector.
    /// </summary>
    public int prestigeUnlockLevel;
    /// <summary>
    /// Element order and any duplicate entries are kept exactly as stored in the asset. This class
    /// does not sort, merge or validate them.
    /// </summary>
    public List<TagWeight> tagWeights;

    /// <summary>
    /// Serialized with each asset like the other public fields, so whatever text is entered here is
    /// saved in the asset file.
    /// </summary>
    public string notes;
}
