/*
 * Exposes named Fabric instances as static properties. Each one resolves its instance by passing a
 * string key to GetValue<Fabric> and caches the result in a static field with a double-underscore
 * name. Later reads return the cached reference with no new lookup. A key is either
 * nameof(property), which equals the property name, or a literal string with spaces; the two forms
 * act differently when a property is renamed. A null result is never cached, so the next read
 * looks it up again. No getter depends on another, so they may be read in any order.
 */
using Framework;

public partial class Fabric : ScriptableEnum, IUnlockableItem
{
    /// <summary>
    /// The first read resolves the instance and stores it in __linenSandstone, and later reads
    /// return that same reference. All callers of Fabric.LinenSandstone therefore see one object
    /// once a lookup has succeeded.
    /// </summary>
    public static Fabric LinenSandstone
    {
        get
        {
            // The null test is the only guard. Once GetValue has returned a non-null Fabric, the
            // lookup is skipped for as long as the field keeps that value. A null result leaves
            // the field empty, so a key that yields null costs a new lookup on every read.
            if (__linenSandstone == null)
            {
                // nameof(LinenSandstone) compiles to the text LinenSandstone, so the key follows
                // the property name. Renaming the property with a refactoring tool also changes
                // the key, and the lookup then asks for an entry under the new name.
                __linenSandstone = GetValue<Fabric>(nameof(LinenSandstone));
            }

            return __linenSandstone;
        }
    }

    /// <summary>
    /// This property uses a literal key rather than nameof, unlike its neighbour above, so its key
    /// and its property name are independent of each other.
    /// </summary>
    public static Fabric LinenStormyGrey
    {
        get
        {
            if (__linenStormyGrey == null)
            {
                // The key has a space only before Grey and none between Linen and Stormy. It is
                // neither the property name nor fully spaced. GetValue receives exactly this text,
                // so any change to the spacing changes the text that is requested.
                __linenStormyGrey = GetValue<Fabric>("LinenStormy Grey");
            }

            return __linenStormyGrey;
        }
    }

    /// <summary>
    /// Uses nameof, like LinenSandstone. Its cached instance is kept apart from
    /// LinenVictorianLight, which has its own field and key.
    /// </summary>
    public static Fabric LinenVictorian
    {
        get
        {
            if (__linenVictorian == null)
            {
                __linenVictorian = GetValue<Fabric>(nameof(LinenVictorian));
            }

            return __linenVictorian;
        }
    }

    public static Fabric LinenVictorianLight
    {
        get
        {
            if (__linenVictorianLight == null)
            {
                // The lookup text is LinenVictorian followed by a space and Light. It differs from
                // the nameof key used just above only by that suffix, so the two properties
                // request different strings and fill different fields.
                __linenVictorianLight = GetValue<Fabric>("LinenVictorian Light");
            }

            return __linenVictorianLight;
        }
    }

    /// <summary>
    /// LinenWalnut and LinenWhite below both use nameof keys and follow the same pattern of caching
    /// the first non-null read.
    /// </summary>
    public static Fabric LinenWalnut
    {
        get
        {
            if (__linenWalnut == null)
            {
                __linenWalnut = GetValue<Fabric>(nameof(LinenWalnut));
            }

            return __linenWalnut;
        }
    }

    public static Fabric LinenWhite
    {
        get
        {
            if (__linenWhite == null)
            {
                __linenWhite = GetValue<Fabric>(nameof(LinenWhite));
            }

            return __linenWhite;
        }
    }

    /// <summary>
    /// From here on, most keys are literal strings whose words are separated by single spaces,
    /// while the property name joins the same words. For example, this getter asks for Mesh Beaded
    /// Blush Noisette, not MeshBeadedBlushNoisette.
    /// </summary>
    public static Fabric MeshBeadedBlushNoisette
    {
        get
        {
            if (__meshBeadedBlushNoisette == null)
            {
                // Renaming MeshBeadedBlushNoisette leaves this key unchanged. Code that uses the
                // property must then be updated, but the text passed to GetValue stays the same.
                __meshBeadedBlushNoisette = GetValue<Fabric>("Mesh Beaded Blush Noisette");
            }

            return __meshBeadedBlushNoisette;
        }
    }

    /// <summary>
    /// This getter has its own field, so reading MeshBeadedBlushNoisette first does not resolve
    /// this one. Each property triggers only its own lookup.
    /// </summary>
    public static Fabric MeshBeadedSilverLinings
    {
        get
        {
            if (__meshBeadedSilverLinings == null)
            {
                __meshBeadedSilverLinings = GetValue<Fabric>("Mesh Beaded Silver Linings");
            }

            return __meshBeadedSilverLinings;
        }
    }

    /// <summary>
    /// Keys in this group start with the singular word Sequin, while a later group starts with
    /// Sequins. The prefix is part of the key text, so the two groups are looked up under different
    /// strings even where the rest of the name matches.
    /// </summary>
    public static Fabric SequinBuchanan
    {
        get
        {
            if (__sequinBuchanan == null)
            {
                __sequinBuchanan = GetValue<Fabric>("Sequin Buchanan");
            }

            return __sequinBuchanan;
        }
    }

    /// <summary>
    /// SequinGradientArtemis through SequinGradientUndine form a run of literal keys. Each key is
    /// the property name split into words, for example Sequin Gradient Galaxy for
    /// SequinGradientGalaxy.
    /// </summary>
    public static Fabric SequinGradientArtemis
    {
        get
        {
            if (__sequinGradientArtemis == null)
            {
                __sequinGradientArtemis = GetValue<Fabric>("Sequin Gradient Artemis");
            }

            return __sequinGradientArtemis;
        }
    }

    public static Fabric SequinGradientBeachBliss
    {
        get
        {
            if (__sequinGradientBeachBliss == null)
            {
                __sequinGradientBeachBliss = GetValue<Fabric>("Sequin Gradient Beach Bliss");
            }

            return __sequinGradientBeachBliss;
        }
    }

    public static Fabric SequinGradientDesertDawn
    {
        get
        {
            if (__sequinGradientDesertDawn == null)
            {
                __sequinGradientDesertDawn = GetValue<Fabric>("Sequin Gradient Desert Dawn");
            }

            return __sequinGradientDesertDawn;
        }
    }

    /// <summary>
    /// This key ends with the same word as the ShimmerSilkGalaxy key further down. The full strings
    /// differ, and each getter caches its lookup in its own field.
    /// </summary>
    public static Fabric SequinGradientGalaxy
    {
        get
        {
            if (__sequinGradientGalaxy == null)
            {
                __sequinGradientGalaxy = GetValue<Fabric>("Sequin Gradient Galaxy");
            }

            return __sequinGradientGalaxy;
        }
    }

    public static Fabric SequinGradientJellyfish
    {
        get
        {
            if (__sequinGradientJellyfish == null)
            {
                __sequinGradientJellyfish = GetValue<Fabric>("Sequin Gradient Jellyfish");
            }

            return __sequinGradientJellyfish;
        }
    }

    public static Fabric SequinGradientMermaidDream
    {
        get
        {
            if (__sequinGradientMermaidDream == null)
            {
                __sequinGradientMermaidDream = GetValue<Fabric>("Sequin Gradient Mermaid Dream");
            }

            return __sequinGradientMermaidDream;
        }
    }

    public static Fabric SequinGradientProtea
    {
        get
        {
            if (__sequinGradientProtea == null)
            {
                __sequinGradientProtea = GetValue<Fabric>("Sequin Gradient Protea");
            }

            return __sequinGradientProtea;
        }
    }

    public static Fabric SequinGradientUndine
    {
        get
        {
            if (__sequinGradientUndine == null)
            {
                __sequinGradientUndine = GetValue<Fabric>("Sequin Gradient Undine");
            }

            return __sequinGradientUndine;
        }
    }

    /// <summary>
    /// The key keeps an apostrophe and a space that the property name drops. This is one of the
    /// literal keys that cannot be rebuilt by splitting the property name at its capital letters,
    /// which would give Sequin Joand Arc.
    /// </summary>
    public static Fabric SequinJoandArc
    {
        get
        {
            if (__sequinJoandArc == null)
            {
                // The apostrophe is an ordinary character inside a C# string literal and needs no
                // escaping. GetValue receives it exactly as written.
                __sequinJoandArc = GetValue<Fabric>("Sequin Joan d'Arc");
            }

            return __sequinJoandArc;
        }
    }

    /// <summary>
    /// Beaded comes after the pattern words here, while the Mesh and Silk beaded keys put Beaded
    /// second. GetValue is given the words in the order the literal holds them.
    /// </summary>
    public static Fabric SequinMetallicWavesBeaded
    {
        get
        {
            if (__sequinMetallicWavesBeaded == null)
            {
                __sequinMetallicWavesBeaded = GetValue<Fabric>("Sequin Metallic Waves Beaded");
            }

            return __sequinMetallicWavesBeaded;
        }
    }

    public static Fabric SequinMica
    {
        get
        {
            if (__sequinMica == null)
            {
                __sequinMica = GetValue<Fabric>("Sequin Mica");
            }

            return __sequinMica;
        }
    }

    public static Fabric SequinPeacock
    {
        get
        {
            if (__sequinPeacock == null)
            {
                __sequinPeacock = GetValue<Fabric>("Sequin Peacock");
            }

            return __sequinPeacock;
        }
    }

    public static Fabric SequinShootingStar
    {
        get
        {
            if (__sequinShootingStar == null)
            {
                __sequinShootingStar = GetValue<Fabric>("Sequin Shooting Star");
            }

            return __sequinShootingStar;
        }
    }

    public static Fabric SequinStalactite
    {
        get
        {
            if (__sequinStalactite == null)
            {
                __sequinStalactite = GetValue<Fabric>("Sequin Stalactite");
            }

            return __sequinStalactite;
        }
    }

    /// <summary>
    /// The plural-prefixed getters start here. A new getter added in this style needs its own
    /// static field named like the others, with a leading double underscore and a lowercase first
    /// letter, plus a null check against that field.
    /// </summary>
    public static Fabric SequinsAzura
    {
        get
        {
            if (__sequinsAzura == null)
            {
                // On a first read, __sequinsAzura is null, so GetValue is called with Sequins
                // Azura. A non-null result is stored and returned. A second read skips straight to
                // the return.
                __sequinsAzura = GetValue<Fabric>("Sequins Azura");
            }

            return __sequinsAzura;
        }
    }

    public static Fabric SequinsBlack
    {
        get
        {
            if (__sequinsBlack == null)
            {
                __sequinsBlack = GetValue<Fabric>("Sequins Black");
            }

            return __sequinsBlack;
        }
    }

    public static Fabric SequinsDanteSwirling
    {
        get
        {
            if (__sequinsDanteSwirling == null)
            {
                __sequinsDanteSwirling = GetValue<Fabric>("Sequins Dante Swirling");
            }

            return __sequinsDanteSwirling;
        }
    }

    public static Fabric SequinsGold
    {
        get
        {
            if (__sequinsGold == null)
            {
                __sequinsGold = GetValue<Fabric>("Sequins Gold");
            }

            return __sequinsGold;
        }
    }

    /// <summary>
    /// Gradient follows Sequins here, in the same order as in the property name. No other
    /// Sequins-prefixed key in this run contains that word.
    /// </summary>
    public static Fabric SequinsGradientRainbow
    {
        get
        {
            if (__sequinsGradientRainbow == null)
            {
                __sequinsGradientRainbow = GetValue<Fabric>("Sequins Gradient Rainbow");
            }

            return __sequinsGradientRainbow;
        }
    }

    public static Fabric SequinsHellebore
    {
        get
        {
            if (__sequinsHellebore == null)
            {
                __sequinsHellebore = GetValue<Fabric>("Sequins Hellebore");
            }

            return __sequinsHellebore;
        }
    }

    public static Fabric SequinsLeafGreen
    {
        get
        {
            if (__sequinsLeafGreen == null)
            {
                __sequinsLeafGreen = GetValue<Fabric>("Sequins Leaf Green");
            }

            return __sequinsLeafGreen;
        }
    }

    public static Fabric SequinsPearl
    {
        get
        {
            if (__sequinsPearl == null)
            {
                __sequinsPearl = GetValue<Fabric>("Sequins Pearl");
            }

            return __sequinsPearl;
        }
    }

    public static Fabric SequinsPrussianBlue
    {
        get
        {
            if (__sequinsPrussianBlue == null)
            {
                __sequinsPrussianBlue = GetValue<Fabric>("Sequins Prussian Blue");
            }

            return __sequinsPrussianBlue;
        }
    }

    public static Fabric SequinsSanguineDreams
    {
        get
        {
            if (__sequinsSanguineDreams == null)
            {
                __sequinsSanguineDreams = GetValue<Fabric>("Sequins Sanguine Dreams");
            }

            return __sequinsSanguineDreams;
        }
    }

    public static Fabric SequinsStrawberry
    {
        get
        {
            if (__sequinsStrawberry == null)
            {
                __sequinsStrawberry = GetValue<Fabric>("Sequins Strawberry");
            }

            return __sequinsStrawberry;
        }
    }

    public static Fabric SequinsStyx
    {
        get
        {
            if (__sequinsStyx == null)
            {
                __sequinsStyx = GetValue<Fabric>("Sequins Styx");
            }

            return __sequinsStyx;
        }
    }

    public static Fabric SequinsViolet
    {
        get
        {
            if (__sequinsViolet == null)
            {
                __sequinsViolet = GetValue<Fabric>("Sequins Violet");
            }

            return __sequinsViolet;
        }
    }

    /// <summary>
    /// The last four Sequins properties switch back to nameof keys. Their keys therefore have no
    /// spaces, for example SequinsChameleonPurpleGreen, unlike the spaced Sequins keys above.
    /// </summary>
    public static Fabric SequinsChameleonPurpleGreen
    {
        get
        {
            if (__sequinsChameleonPurpleGreen == null)
            {
                // Because this key comes from nameof, the text passed is the unspaced property
                // name, not a spaced variant like those used by the neighbouring Sequins getters.
                __sequinsChameleonPurpleGreen = GetValue<Fabric>(nameof(SequinsChameleonPurpleGreen));
            }

            return __sequinsChameleonPurpleGreen;
        }
    }

    public static Fabric SequinsEmerald
    {
        get
        {
            if (__sequinsEmerald == null)
            {
                __sequinsEmerald = GetValue<Fabric>(nameof(SequinsEmerald));
            }

            return __sequinsEmerald;
        }
    }

    /// <summary>
    /// SequinsEmerald, SequinsRuby and SequinsSapphire use the same nameof form, so renaming any of
    /// them also renames its key.
    /// </summary>
    public static Fabric SequinsRuby
    {
        get
        {
            if (__sequinsRuby == null)
            {
                __sequinsRuby = GetValue<Fabric>(nameof(SequinsRuby));
            }

            return __sequinsRuby;
        }
    }

    public static Fabric SequinsSapphire
    {
        get
        {
            if (__sequinsSapphire == null)
            {
                __sequinsSapphire = GetValue<Fabric>(nameof(SequinsSapphire));
            }

            return __sequinsSapphire;
        }
    }

    /// <summary>
    /// Shimmer Silk keys begin with two words before the design name, as in Shimmer Silk Cosmos for
    /// ShimmerSilkCosmos. Apart from the key, these getters work like the ones above.
    /// </summary>
    public static Fabric ShimmerSilkBlushingSkies
    {
        get
        {
            if (__shimmerSilkBlushingSkies == null)
            {
                __shimmerSilkBlushingSkies = GetValue<Fabric>("Shimmer Silk Blushing Skies");
            }

            return __shimmerSilkBlushingSkies;
        }
    }

    public static Fabric ShimmerSilkCosmos
    {
        get
        {
            if (__shimmerSilkCosmos == null)
            {
                __shimmerSilkCosmos = GetValue<Fabric>("Shimmer Silk Cosmos");
            }

            return __shimmerSilkCosmos;
        }
    }

    public static Fabric ShimmerSilkGalaxiasKyklos
    {
        get
        {
            if (__shimmerSilkGalaxiasKyklos == null)
            {
                __shimmerSilkGalaxiasKyklos = GetValue<Fabric>("Shimmer Silk Galaxias Kyklos");
            }

            return __shimmerSilkGalaxiasKyklos;
        }
    }

    /// <summary>
    /// Both this name and SequinGradientGalaxy end in Galaxy, yet each getter has its own field and
    /// key. Resolving one never fills the other's cache.
    /// </summary>
    public static Fabric ShimmerSilkGalaxy
    {
        get
        {
            if (__shimmerSilkGalaxy == null)
            {
                __shimmerSilkGalaxy = GetValue<Fabric>("Shimmer Silk Galaxy");
            }

            return __shimmerSilkGalaxy;
        }
    }

    public static Fabric ShimmerSilkGoldDust
    {
        get
        {
            if (__shimmerSilkGoldDust == null)
            {
                __shimmerSilkGoldDust = GetValue<Fabric>("Shimmer Silk Gold Dust");
            }

            return __shimmerSilkGoldDust;
        }
    }

    public static Fabric ShimmerSilkIchor
    {
        get
        {
            if (__shimmerSilkIchor == null)
            {
                __shimmerSilkIchor = GetValue<Fabric>("Shimmer Silk Ichor");
            }

            return __shimmerSilkIchor;
        }
    }

    public static Fabric ShimmerSilkScarab
    {
        get
        {
            if (__shimmerSilkScarab == null)
            {
                __shimmerSilkScarab = GetValue<Fabric>("Shimmer Silk Scarab");
            }

            return __shimmerSilkScarab;
        }
    }

    public static Fabric ShimmerSilkSolarFlare
    {
        get
        {
            if (__shimmerSilkSolarFlare == null)
            {
                __shimmerSilkSolarFlare = GetValue<Fabric>("Shimmer Silk Solar Flare");
            }

            return __shimmerSilkSolarFlare;
        }
    }

    public static Fabric ShimmerSilkUnicorn
    {
        get
        {
            if (__shimmerSilkUnicorn == null)
            {
                __shimmerSilkUnicorn = GetValue<Fabric>("Shimmer Silk Unicorn");
            }

            return __shimmerSilkUnicorn;
        }
    }

    /// <summary>
    /// Silk keys begin with the single word Silk. The spelling inside each literal is exactly what
    /// gets looked up. Changing how this property name is spelled leaves its key alone, and
    /// changing the key alone changes what is requested.
    /// </summary>
    public static Fabric SilkAnenome
    {
        get
        {
            if (__silkAnenome == null)
            {
                __silkAnenome = GetValue<Fabric>("Silk Anenome");
            }

            return __silkAnenome;
        }
    }

    public static Fabric SilkAtlantian
    {
        get
        {
            if (__silkAtlantian == null)
            {
                __silkAtlantian = GetValue<Fabric>("Silk Atlantian");
            }

            return __silkAtlantian;
        }
    }

    /// <summary>
    /// Beaded silk getters request keys of the form Silk Beaded followed by the design words, for
    /// example Silk Beaded Oasis for SilkBeadedOasis.
    /// </summary>
    public static Fabric SilkBeadedCherryBlossom
    {
        get
        {
            if (__silkBeadedCherryBlossom == null)
            {
                __silkBeadedCherryBlossom = GetValue<Fabric>("Silk Beaded Cherry Blossom");
            }

            return __silkBeadedCherryBlossom;
        }
    }

    public static Fabric SilkBeadedDauphin
    {
        get
        {
            if (__silkBeadedDauphin == null)
            {
                __silkBeadedDauphin = GetValue<Fabric>("Silk Beaded Dauphin");
            }

            return __silkBeadedDauphin;
        }
    }

    public static Fabric SilkBeadedEphemeralCrypt
    {
        get
        {
            if (__silkBeadedEphemeralCrypt == null)
            {
                __silkBeadedEphemeralCrypt = GetValue<Fabric>("Silk Beaded Ephemeral Crypt");
            }

            return __silkBeadedEphemeralCrypt;
        }
    }

    public static Fabric SilkBeadedOasis
    {
        get
        {
            if (__silkBeadedOasis == null)
            {
                __silkBeadedOasis = GetValue<Fabric>("Silk Beaded Oasis");
            }

            return __silkBeadedOasis;
        }
    }

    public static Fabric SilkBeadedPeachDraping
    {
        get
        {
            if (__silkBeadedPeachDraping == null)
            {
                __silkBeadedPeachDraping = GetValue<Fabric>("Silk Beaded Peach Draping");
            }

            return __silkBeadedPeachDraping;
        }
    }

    public static Fabric SilkBlackMagic
    {
        get
        {
            if (__silkBlackMagic == null)
            {
                __silkBlackMagic = GetValue<Fabric>("Silk Black Magic");
            }

            return __silkBlackMagic;
        }
    }

    public static Fabric SilkBone
    {
        get
        {
            if (__silkBone == null)
            {
                __silkBone = GetValue<Fabric>("Silk Bone");
            }

            return __silkBone;
        }
    }

    public static Fabric SilkBrocadePinkPistacchio
    {
        get
        {
            if (__silkBrocadePinkPistacchio == null)
            {
                __silkBrocadePinkPistacchio = GetValue<Fabric>("Silk Brocade Pink Pistacchio");
            }

            return __silkBrocadePinkPistacchio;
        }
    }

    public static Fabric SilkBurningForest
    {
        get
        {
            if (__silkBurningForest == null)
            {
                __silkBurningForest = GetValue<Fabric>("Silk Burning Forest");
            }

            return __silkBurningForest;
        }
    }

    /// <summary>
    /// The key contains a hyphen that the property name leaves out. This is another literal that
    /// differs from a plain word split of the name, since Silk Caca Dauphin would be different
    /// text.
    /// </summary>
    public static Fabric SilkCacaDauphin
    {
        get
        {
            if (__silkCacaDauphin == null)
            {
                __silkCacaDauphin = GetValue<Fabric>("Silk Caca-Dauphin");
            }

            return __silkCacaDauphin;
        }
    }

    public static Fabric SilkCamel
    {
        get
        {
            if (__silkCamel == null)
            {
                __silkCamel = GetValue<Fabric>("Silk Camel");
            }

            return __silkCamel;
        }
    }

    public static Fabric SilkChestnut
    {
        get
        {
            if (__silkChestnut == null)
            {
                __silkChestnut = GetValue<Fabric>("Silk Chestnut");
            }

            return __silkChestnut;
        }
    }

    public static Fabric SilkCitrusOrchardBorderPrint
    {
        get
        {
            if (__silkCitrusOrchardBorderPrint == null)
            {
                __silkCitrusOrchardBorderPrint = GetValue<Fabric>("Silk Citrus Orchard Border Print");
            }

            return __silkCitrusOrchardBorderPrint;
        }
    }

    public static Fabric SilkConcertina
    {
        get
        {
            if (__silkConcertina == null)
            {
                __silkConcertina = GetValue<Fabric>("Silk Concertina");
            }

            return __silkConcertina;
        }
    }

    public static Fabric SilkCrackledChinoserie
    {
        get
        {
            if (__silkCrackledChinoserie == null)
            {
                __silkCrackledChinoserie = GetValue<Fabric>("Silk Crackled Chinoserie");
            }

            return __silkCrackledChinoserie;
        }
    }

    public static Fabric SilkDarkChocolate
    {
        get
        {
            if (__silkDarkChocolate == null)
            {
                __silkDarkChocolate = GetValue<Fabric>("Silk Dark Chocolate");
            }

            return __silkDarkChocolate;
        }
    }

    public static Fabric SilkDeVonTeese
    {
        get
        {
            if (__silkDeVonTeese == null)
            {
                __silkDeVonTeese = GetValue<Fabric>("Silk De Von Teese");
            }

            return __silkDeVonTeese;
        }
    }

    /// <summary>
    /// SilkDiamondFiligree and its Crimson, Magenta and Violet variants are separate getters. The
    /// plain key is a prefix of the other three, but each lookup passes its full string and stores
    /// its result in its own field.
    /// </summary>
    public static Fabric SilkDiamondFiligree
    {
        get
        {
            if (__silkDiamondFiligree == null)
            {
                __silkDiamondFiligree = GetValue<Fabric>("Silk Diamond Filigree");
            }

            return __silkDiamondFiligree;
        }
    }

    public static Fabric SilkDiamondFiligreeCrimson
    {
        get
        {
            if (__silkDiamondFiligreeCrimson == null)
            {
                __silkDiamondFiligreeCrimson = GetValue<Fabric>("Silk Diamond Filigree Crimson");
            }

            return __silkDiamondFiligreeCrimson;
        }
    }

    public static Fabric SilkDiamondFiligreeMagenta
    {
        get
        {
            if (__silkDiamondFiligreeMagenta == null)
            {
                __silkDiamondFiligreeMagenta = GetValue<Fabric>("Silk Diamond Filigree Magenta");
            }

            return __silkDiamondFiligreeMagenta;
        }
    }

    public static Fabric SilkDiamondFiligreeViolet
    {
        get
        {
            if (__silkDiamondFiligreeViolet == null)
            {
                __silkDiamondFiligreeViolet = GetValue<Fabric>("Silk Diamond Filigree Violet");
            }

            return __silkDiamondFiligreeViolet;
        }
    }

    public static Fabric SilkDoveGrey
    {
        get
        {
            if (__silkDoveGrey == null)
            {
                __silkDoveGrey = GetValue<Fabric>("Silk Dove Grey");
            }

            return __silkDoveGrey;
        }
    }

    /// <summary>
    /// Dupioni keys are split into words like the others. SilkDupioniSunset and
    /// SilkDupioniVioletSunset differ only by the word Violet, in both the name and the key.
    /// </summary>
    public static Fabric SilkDupioniChampagne
    {
        get
        {
            if (__silkDupioniChampagne == null)
            {
                __silkDupioniChampagne = GetValue<Fabric>("Silk Dupioni Champagne");
            }

            return __silkDupioniChampagne;
        }
    }

    public static Fabric SilkDupioniChromiumSilk
    {
        get
        {
            if (__silkDupioniChromiumSilk == null)
            {
                __silkDupioniChromiumSilk = GetValue<Fabric>("Silk Dupioni Chromium Silk");
            }

            return __silkDupioniChromiumSilk;
        }
    }

    public static Fabric SilkDupioniSunset
    {
        get
        {
            if (__silkDupioniSunset == null)
            {
                __silkDupioniSunset = GetValue<Fabric>("Silk Dupioni Sunset");
            }

            return __silkDupioniSunset;
        }
    }

    public static Fabric SilkDupioniVioletSunset
    {
        get
        {
            if (__silkDupioniVioletSunset == null)
            {
                __silkDupioniVioletSunset = GetValue<Fabric>("Silk Dupioni Violet Sunset");
            }

            return __silkDupioniVioletSunset;
        }
    }

    public static Fabric SilkEbonyEgoli
    {
        get
        {
            if (__silkEbonyEgoli == null)
            {
                __silkEbonyEgoli = GetValue<Fabric>("Silk Ebony Egoli");
            }

            return __silkEbonyEgoli;
        }
    }

    public static Fabric SilkEdmundTeal
    {
        get
        {
            if (__silkEdmundTeal == null)
            {
                __silkEdmundTeal = GetValue<Fabric>("Silk Edmund Teal");
            }

            return __silkEdmundTeal;
        }
    }

    public static Fabric SilkEmbroideredCersei
    {
        get
        {
            if (__silkEmbroideredCersei == null)
            {
                __silkEmbroideredCersei = GetValue<Fabric>("Silk Embroidered Cersei");
            }

            return __silkEmbroideredCersei;
        }
    }

    public static Fabric SilkEmbroideredLimeDesign
    {
        get
        {
            if (__silkEmbroideredLimeDesign == null)
            {
                __silkEmbroideredLimeDesign = GetValue<Fabric>("Silk Embroidered Lime Design");
            }

            return __silkEmbroideredLimeDesign;
        }
    }

    public static Fabric SilkEmbroideredVeraVita
    {
        get
        {
            if (__silkEmbroideredVeraVita == null)
            {
                __silkEmbroideredVeraVita = GetValue<Fabric>("Silk Embroidered Vera Vita");
            }

            return __silkEmbroideredVeraVita;
        }
    }

    public static Fabric SilkEnGarde
    {
        get
        {
            if (__silkEnGarde == null)
            {
                __silkEnGarde = GetValue<Fabric>("Silk En Garde");
            }

            return __silkEnGarde;
        }
    }

    public static Fabric SilkFlamingoDynasty
    {
        get
        {
            if (__silkFlamingoDynasty == null)
            {
                __silkFlamingoDynasty = GetValue<Fabric>("Silk Flamingo Dynasty");
            }

            return __silkFlamingoDynasty;
        }
    }

    public static Fabric SilkFlint
    {
        get
        {
            if (__silkFlint == null)
            {
                __silkFlint = GetValue<Fabric>("Silk Flint");
            }

            return __silkFlint;
        }
    }

    /// <summary>
    /// Flower keys put Flower right after Silk, for example Silk Flower Orange for
    /// SilkFlowerOrange. The accessor pattern is otherwise unchanged.
    /// </summary>
    public static Fabric SilkFlowerHibiscusBlue
    {
        get
        {
            if (__silkFlowerHibiscusBlue == null)
            {
                __silkFlowerHibiscusBlue = GetValue<Fabric>("Silk Flower Hibiscus Blue");
            }

            return __silkFlowerHibiscusBlue;
        }
    }

    public static Fabric SilkFlowerOrange
    {
        get
        {
            if (__silkFlowerOrange == null)
            {
                __silkFlowerOrange = GetValue<Fabric>("Silk Flower Orange");
            }

            return __silkFlowerOrange;
        }
    }

    public static Fabric SilkFountainBlue
    {
        get
        {
            if (__silkFountainBlue == null)
            {
                __silkFountainBlue = GetValue<Fabric>("Silk Fountain Blue");
            }

            return __silkFountainBlue;
        }
    }

    /// <summary>
    /// The Silk Gradient getters run to the end of the class, and each one uses a spaced literal
    /// key.
    /// </summary>
    public static Fabric SilkGradientAphrodite
    {
        get
        {
            if (__silkGradientAphrodite == null)
            {
                __silkGradientAphrodite = GetValue<Fabric>("Silk Gradient Aphrodite");
            }

            return __silkGradientAphrodite;
        }
    }

    /// <summary>
    /// The key splits Black Swan into two words although the property name runs them together, by
    /// the same rule as the surrounding literals.
    /// </summary>
    public static Fabric SilkGradientBlackSwan
    {
        get
        {
            if (__silkGradientBlackSwan == null)
            {
                __silkGradientBlackSwan = GetValue<Fabric>("Silk Gradient Black Swan");
            }

            return __silkGradientBlackSwan;
        }
    }

    public static Fabric SilkGradientBlueFlame
    {
        get
        {
            if (__silkGradientBlueFlame == null)
            {
                __silkGradientBlueFlame = GetValue<Fabric>("Silk Gradient Blue Flame");
            }

            return __silkGradientBlueFlame;
        }
    }

    public static Fabric SilkGradientBluePansy
    {
        get
        {
            if (__silkGradientBluePansy == null)
            {
                __silkGradientBluePansy = GetValue<Fabric>("Silk Gradient Blue Pansy");
            }

            return __silkGradientBluePansy;
        }
    }

    public static Fabric SilkGradientBrandishedCopper
    {
        get
        {
            if (__silkGradientBrandishedCopper == null)
            {
                __silkGradientBrandishedCopper = GetValue<Fabric>("Silk Gradient Brandished Copper");
            }

            return __silkGradientBrandishedCopper;
        }
    }

    public static Fabric SilkGradientCarmilla
    {
        get
        {
            if (__silkGradientCarmilla == null)
            {
                __silkGradientCarmilla = GetValue<Fabric>("Silk Gradient Carmilla");
            }

            return __silkGradientCarmilla;
        }
    }

    /// <summary>
    /// As with every accessor in this file, a read that finds the field already set does no lookup.
    /// After its first successful read, SilkGradientEmber costs only a null comparison.
    /// </summary>
    public static Fabric SilkGradientEmber
    {
        get
        {
            if (__silkGradientEmber == null)
            {
                // If GetValue returns null for Silk Gradient Ember, null is stored and returned.
                // The next read then calls GetValue again with the same key, and this repeats
                // until a non-null Fabric is returned.
                __silkGradientEmber = GetValue<Fabric>("Silk Gradient Ember");
            }

            return __silkGradientEmber;
        }
    }
}
