/*
 * Defines a catalogue of garment parts (bodices, collars, skirts and sleeves) as ScriptableEnum
 * entries. Each part is reached through a static property that looks it up once by a string key
 * through the inherited GetValue, then serves it from a protected static cache, while
 * AllGarmentComponents caches the whole set from GetValues. Each instance holds a serialized list
 * of variants, and variant lookups share one clamping helper, so a bad stored index logs a warning
 * and resolves to the nearest valid slot. Display names come from the "Content" localization
 * table, keyed by type and asset name, with the serialized prettyName or the asset name as
 * fallback. OnEnable turns the serialized additive tag list into a dictionary that
 * GetValueByAdditiveTag reads, so that lookup depends on OnEnable having run first.
 */
using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;

// ------------------------
// -------Base-class-------
// ------------------------
[CreateAssetMenu(fileName = "Garment Component", menuName = "Scriptable Enum/Garment Component")]
public class GarmentComponent : ScriptableEnum, IUnlockableItem
{
    #region Static Shortcuts

    /// <summary>
    /// Cache for the full set returned by GetValues. It stays null until AllGarmentComponents is
    /// first read, and once it is filled nothing in this class refreshes it.
    /// </summary>
    protected static GarmentComponent[] __allGarmentComponents;

    /// <summary>
    /// Per-entry caches for the bodice keys. Each starts null and is filled by its matching
    /// property on the first lookup that returns non-null. Being protected, derived classes can
    /// read or overwrite them, which changes what the public property hands out from then on.
    /// </summary>
    protected static GarmentComponent __apronBodice;
    protected static GarmentComponent __auroraBodice;
    protected static GarmentComponent __belladonnaBodice;
    protected static GarmentComponent __beltedJacketBodice;
    protected static GarmentComponent __blackWidowBodice;
    protected static GarmentComponent __boleroBodice;
    protected static GarmentComponent __bustierBodice;
    protected static GarmentComponent __carmillaBodice;
    protected static GarmentComponent __cinchedBlouse;
    protected static GarmentComponent __cinchedKeyholeBlouse;
    protected static GarmentComponent __coatDressBodice;
    protected static GarmentComponent __corsetBodice;
    protected static GarmentComponent __delilahBodice;
    protected static GarmentComponent __dirndl;
    protected static GarmentComponent __doubleBreastedBodice;
    protected static GarmentComponent __elevatedDirndl;
    protected static GarmentComponent __elevatedRuffledSquareBodice;
    protected static GarmentComponent __elevatedScoopBodice;
    protected static GarmentComponent __elevatedScoopRuffleBodice;
    protected static GarmentComponent __elevatedStays;
    protected static GarmentComponent __empirePrincessBodice;
    protected static GarmentComponent __flaredBugoniaBodice;
    protected static GarmentComponent __frontLaceBodice;
    protected static GarmentComponent __frontLaceStay;
    protected static GarmentComponent __gatsbyBodice;
    protected static GarmentComponent __halterNeckBodice;
    protected static GarmentComponent __jacketVBodice;
    protected static GarmentComponent __jacketYokedBodice;
    protected static GarmentComponent __kaftanWrapBodice;
    protected static GarmentComponent __katarinaBodice;
    protected static GarmentComponent __kimonoBodice;
    protected static GarmentComponent __landGirlBodice;
    protected static GarmentComponent __milkmaidBodice;
    protected static GarmentComponent __oneShoulderBodice;
    protected static GarmentComponent __plungingNecklineBodice;
    protected static GarmentComponent __princessBodice;
    protected static GarmentComponent __princessHeartBodice;
    protected static GarmentComponent __princessScoopBodice;
    protected static GarmentComponent __princessScoopRuffleBodice;
    protected static GarmentComponent __princessVBodice;
    protected static GarmentComponent __princessVElevatedBodice;
    protected static GarmentComponent __princessVElevatedRuffleBodice;
    protected static GarmentComponent __princessVRuffleBodice;
    protected static GarmentComponent __queenAnneBodice;
    protected static GarmentComponent __ruchedBodice;
    protected static GarmentComponent __ruchedSweetheartBodice;
    protected static GarmentComponent __ruffleApronBodice;
    protected static GarmentComponent __ruffleBodice;
    protected static GarmentComponent __ruffleBodiceStraight;
    protected static GarmentComponent __ruffledSquareBodice;
    protected static GarmentComponent __saxBodice;
    protected static GarmentComponent __singleKeyholeBodice;
    protected static GarmentComponent __splitCrewNeckBodice;
    protected static GarmentComponent __squareBodice;
    protected static GarmentComponent __straplessBodice;
    protected static GarmentComponent __sweetMaidenBodice;
    protected static GarmentComponent __sweetheartBodice;
    protected static GarmentComponent __sweetheartBodiceElevated;
    protected static GarmentComponent __twilightHourBodice;
    protected static GarmentComponent __vYokedBodice;
    protected static GarmentComponent __viperBodice;
    protected static GarmentComponent __waistcoatBodice;
    protected static GarmentComponent __waterfallBodice;
    protected static GarmentComponent __widowBodice;
    protected static GarmentComponent __wrapBodice;
    protected static GarmentComponent __yokedShirtBodice;
    protected static GarmentComponent __yokedShirtVNeckBodice;

    /// <summary>
    /// Collar caches, filled the same way as the bodice ones. Not every key in this group ends in
    /// "Collar": Serafuku and the three V collar shirt entries do not.
    /// </summary>
    protected static GarmentComponent __belladonnaCollar;
    protected static GarmentComponent __daggerCollar;
    protected static GarmentComponent __doubleRuffleCollar;
    protected static GarmentComponent __fableCollar;
    protected static GarmentComponent __gothicCollar;
    protected static GarmentComponent __mandarinCollar;
    protected static GarmentComponent __noCollar;
    protected static GarmentComponent __peterPanCollar;
    protected static GarmentComponent __pointedCollar;
    protected static GarmentComponent __pussybowCollar;
    protected static GarmentComponent __qipaoCollar;
    protected static GarmentComponent __rebeccaFrillCollar;
    protected static GarmentComponent __sailorCollar;
    protected static GarmentComponent __serafuku;
    protected static GarmentComponent __oversizedWingCollar;
    protected static GarmentComponent __vcollarnotchedshirt;
    protected static GarmentComponent __vcollaropenshirt;
    protected static GarmentComponent __vcollarscalloped;
    protected static GarmentComponent __viperCollar;
    protected static GarmentComponent __whirlpoolCollar;
    protected static GarmentComponent __widowsPeakCollar;

    /// <summary>
    /// Skirt caches, each paired with one property below. Several skirt keys share a first word
    /// with a bodice or collar key, but every pair is stored and fetched independently.
    /// </summary>
    protected static GarmentComponent __apronSkirt;
    protected static GarmentComponent __belladonnaSkirt;
    protected static GarmentComponent __biasCutSkirt;
    protected static GarmentComponent __boPeepSkirt;
    protected static GarmentComponent __bowBallgownSkirt;
    protected static GarmentComponent __bowSkirt;
    protected static GarmentComponent __bustleSkirt;
    protected static GarmentComponent __chrysanthemumSkirt;
    protected static GarmentComponent __circlePeplumSkirt;
    protected static GarmentComponent __circleSkirt;
    protected static GarmentComponent __coatDressSkirt;
    protected static GarmentComponent __corsetSkirt;
    protected static GarmentComponent __curvedPeplumSkirt;
    protected static GarmentComponent __ditaPencilSkirt;
    protected static GarmentComponent __empirePrincessSkirt;
    protected static GarmentComponent __evieSkirt;
    protected static GarmentComponent __flareSkirt;
    protected static GarmentComponent __frillSkirt;
    protected static GarmentComponent __frillWrapSkirt;
    protected static GarmentComponent __gatheredBallgownSkirt;
    protected static GarmentComponent __gatheredTieredRuffleSkirt;
    protected static GarmentComponent __gatheredTieredSkirt;
    protected static GarmentComponent __gatsbySkirt;
    protected static GarmentComponent __godetSkirt;
    protected static GarmentComponent __handkerchiefGodetSkirt;
    protected static GarmentComponent __handkerchiefHemSkirt;
    protected static GarmentComponent __junonSkirt;
    protected static GarmentComponent __kaftanSkirt;
    protected static GarmentComponent __koiSkirt;
    protected static GarmentComponent __mermaidSkirt;
    protected static GarmentComponent __middlePanelSkirt;
    protected static GarmentComponent __motherofPearlSkirt;
    protected static GarmentComponent __odetteSkirt;
    protected static GarmentComponent __pencilSkirt;
    protected static GarmentComponent __petalBowSkirt;
    protected static GarmentComponent __petalPeplumSkirt;
    protected static GarmentComponent __poinsettaSkirt;
    protected static GarmentComponent __princessSkirt;
    protected static GarmentComponent __ruffleSkirt;
    protected static GarmentComponent __scallopedSkirt;
    protected static GarmentComponent __singleTieredSkirt;
    protected static GarmentComponent __spiralSkirt;
    protected static GarmentComponent __splitSkirt;
    protected static GarmentComponent __straightGatheredTieredSkirt;
    protected static GarmentComponent __straightLongSkirt;
    protected static GarmentComponent __tieredSkirt;
    protected static GarmentComponent __trainSkirt;
    protected static GarmentComponent __tulipHipSkirt;
    protected static GarmentComponent __twilightHourSkirt;
    protected static GarmentComponent __venusSkirt;
    protected static GarmentComponent __viperSkirt;
    protected static GarmentComponent __waistcoatSkirt;
    protected static GarmentComponent __waterfallSkirt;
    protected static GarmentComponent __wavecrestSkirt;
    protected static GarmentComponent __widowSkirt;
    protected static GarmentComponent __wrapSkirt;

    /// <summary>
    /// Sleeve caches. Two of them, NoSleeves and TieredSleeves, go with keys that use the plural
    /// "Sleeves", while every other sleeve key ends in the singular "Sleeve".
    /// </summary>
    protected static GarmentComponent __angelSleeve;
    protected static GarmentComponent __angelsTrumpetSleeve;
    protected static GarmentComponent __arwenSleeve;
    protected static GarmentComponent __bellSleeve;
    protected static GarmentComponent __braceletSleeve;
    protected static GarmentComponent __butterflySleeve;
    protected static GarmentComponent __capSleeve;
    protected static GarmentComponent __capuletSleeve;
    protected static GarmentComponent __chanterelleSleeve;
    protected static GarmentComponent __doveSleeve;
    protected static GarmentComponent __elbowLengthJulietSleeve;
    protected static GarmentComponent __faeSleeve;
    protected static GarmentComponent __flounceSleeve;
    protected static GarmentComponent __flutterSleeve;
    protected static GarmentComponent __gabrielSleeve;
    protected static GarmentComponent __galadrielSleeve;
    protected static GarmentComponent __godivaSleeve;
    protected static GarmentComponent __halfBishopSleeve;
    protected static GarmentComponent __hecateSleeve;
    protected static GarmentComponent __julietteSleeve;
    protected static GarmentComponent __julietteBishopSleeve;
    protected static GarmentComponent __longCuffedSleeve;
    protected static GarmentComponent __longSleeve;
    protected static GarmentComponent __muttonSleeve;
    protected static GarmentComponent __noSleeves;
    protected static GarmentComponent __peasantSleeve;
    protected static GarmentComponent __peasantSleevewithRuffleCuff;
    protected static GarmentComponent __petalSleeve;
    protected static GarmentComponent __pleatedDropSleeve;
    protected static GarmentComponent __shortPuffedSleeve;
    protected static GarmentComponent __shortSleeve;
    protected static GarmentComponent __slitSleeve;
    protected static GarmentComponent __threeQuarterPoetSleeve;
    protected static GarmentComponent __tieredSleeves;

    /// <summary>
    /// Returns the same array instance on every read after the first, so a caller that sorts or
    /// writes into it changes what every later caller sees. Copy it before editing it.
    /// </summary>
    public static GarmentComponent[] AllGarmentComponents
    {
        get
        {
            // Only a null cache triggers the lookup. If GetValues returned null, nothing would be
            // stored and the next read would try again.
            if (__allGarmentComponents == null)
            {
                // Whatever GetValues returns at this moment is kept from then on, so entries that
                // become available later are not picked up by this property.
                __allGarmentComponents = GetValues<GarmentComponent>();
            }

            return __allGarmentComponents;
        }
    }
    /// <summary>
    /// Every property in this region follows one lazy pattern: check the cache, fetch by key only
    /// while the cache is null, then return the cached reference. A lookup that yields null leaves
    /// the field null, so each later read repeats the lookup rather than remembering the miss.
    /// </summary>
    public static GarmentComponent ApronBodice
    {
        get
        {
            if (__apronBodice == null)
            {
                // The key is a spaced, title-case string that is passed to GetValue exactly as
                // written. Renaming the entry without updating this string changes what this
                // property returns, and the compiler cannot catch the mismatch.
                __apronBodice = GetValue<GarmentComponent>("Apron Bodice");
            }

            return __apronBodice;
        }
    }

    /// <summary>
    /// Independent of every other bodice property. Reading it neither fills nor depends on any
    /// other cache field.
    /// </summary>
    public static GarmentComponent AuroraBodice
    {
        get
        {
            if (__auroraBodice == null)
            {
                __auroraBodice = GetValue<GarmentComponent>("Aurora Bodice");
            }

            return __auroraBodice;
        }
    }

    /// <summary>
    /// One of three Belladonna entries (bodice, collar and skirt). Each has its own key and cache,
    /// so reading one never fills the others.
    /// </summary>
    public static GarmentComponent BelladonnaBodice
    {
        get
        {
            if (__belladonnaBodice == null)
            {
                __belladonnaBodice = GetValue<GarmentComponent>("Belladonna Bodice");
            }

            return __belladonnaBodice;
        }
    }

    /// <summary>
    /// The key keeps the three words of the property name in the same order, separated by spaces:
    /// "Belted Jacket Bodice".
    /// </summary>
    public static GarmentComponent BeltedJacketBodice
    {
        get
        {
            if (__beltedJacketBodice == null)
            {
                __beltedJacketBodice = GetValue<GarmentComponent>("Belted Jacket Bodice");
            }

            return __beltedJacketBodice;
        }
    }

    /// <summary>
    /// Distinct from WidowBodice: it has a different key and a different cache field, and reading
    /// one leaves the other field untouched.
    /// </summary>
    public static GarmentComponent BlackWidowBodice
    {
        get
        {
            if (__blackWidowBodice == null)
            {
                __blackWidowBodice = GetValue<GarmentComponent>("Black Widow Bodice");
            }

            return __blackWidowBodice;
        }
    }

    /// <summary>
    /// Same cache-then-fetch pattern. The returned reference is the shared entry itself, so changes
    /// made through it affect every holder of that entry.
    /// </summary>
    public static GarmentComponent BoleroBodice
    {
        get
        {
            if (__boleroBodice == null)
            {
                __boleroBodice = GetValue<GarmentComponent>("Bolero Bodice");
            }

            return __boleroBodice;
        }
    }

    /// <summary>
    /// Typed as GarmentComponent like every property here. Members of a derived class need a cast,
    /// and the entry's type value comes from its runtime class, not from this grouping.
    /// </summary>
    public static GarmentComponent BustierBodice
    {
        get
        {
            if (__bustierBodice == null)
            {
                __bustierBodice = GetValue<GarmentComponent>("Bustier Bodice");
            }

            return __bustierBodice;
        }
    }

    /// <summary>
    /// Fetched by its own key only; nothing in this class ties it to any other bodice entry.
    /// </summary>
    public static GarmentComponent CarmillaBodice
    {
        get
        {
            if (__carmillaBodice == null)
            {
                __carmillaBodice = GetValue<GarmentComponent>("Carmilla Bodice");
            }

            return __carmillaBodice;
        }
    }

    /// <summary>
    /// Listed among the bodice caches although its key ends in "Blouse" rather than "Bodice". The
    /// grouping exists only in field order, and the reported type comes from the runtime class.
    /// </summary>
    public static GarmentComponent CinchedBlouse
    {
        get
        {
            if (__cinchedBlouse == null)
            {
                __cinchedBlouse = GetValue<GarmentComponent>("Cinched Blouse");
            }

            return __cinchedBlouse;
        }
    }

    /// <summary>
    /// A separate entry from CinchedBlouse. The longer key is not a variant index on that entry, so
    /// the two lookups and caches are independent.
    /// </summary>
    public static GarmentComponent CinchedKeyholeBlouse
    {
        get
        {
            if (__cinchedKeyholeBlouse == null)
            {
                __cinchedKeyholeBlouse = GetValue<GarmentComponent>("Cinched Keyhole Blouse");
            }

            return __cinchedKeyholeBlouse;
        }
    }

    /// <summary>
    /// Matches CoatDressSkirt by name, but nothing here links the two: reading one does not fetch
    /// or select the other.
    /// </summary>
    public static GarmentComponent CoatDressBodice
    {
        get
        {
            if (__coatDressBodice == null)
            {
                __coatDressBodice = GetValue<GarmentComponent>("Coat Dress Bodice");
            }

            return __coatDressBodice;
        }
    }

    /// <summary>
    /// Shares its first word with CorsetSkirt, yet each has its own key and its own cache field.
    /// </summary>
    public static GarmentComponent CorsetBodice
    {
        get
        {
            if (__corsetBodice == null)
            {
                __corsetBodice = GetValue<GarmentComponent>("Corset Bodice");
            }

            return __corsetBodice;
        }
    }

    /// <summary>
    /// Fetched on first read and then served from __delilahBodice, which only a derived class or
    /// this getter can change.
    /// </summary>
    public static GarmentComponent DelilahBodice
    {
        get
        {
            if (__delilahBodice == null)
            {
                __delilahBodice = GetValue<GarmentComponent>("Delilah Bodice");
            }

            return __delilahBodice;
        }
    }

    /// <summary>
    /// The key is the single word "Dirndl", with no part suffix, unlike most bodice keys.
    /// </summary>
    public static GarmentComponent Dirndl
    {
        get
        {
            if (__dirndl == null)
            {
                __dirndl = GetValue<GarmentComponent>("Dirndl");
            }

            return __dirndl;
        }
    }

    /// <summary>
    /// The key writes "Double Breasted" as two spaced words, while the property name runs them
    /// together.
    /// </summary>
    public static GarmentComponent DoubleBreastedBodice
    {
        get
        {
            if (__doubleBreastedBodice == null)
            {
                __doubleBreastedBodice = GetValue<GarmentComponent>("Double Breasted Bodice");
            }

            return __doubleBreastedBodice;
        }
    }

    /// <summary>
    /// Independent of Dirndl. The "Elevated" prefix names a separate entry rather than a modifier
    /// applied to the plain one, so the two caches fill separately.
    /// </summary>
    public static GarmentComponent ElevatedDirndl
    {
        get
        {
            if (__elevatedDirndl == null)
            {
                __elevatedDirndl = GetValue<GarmentComponent>("Elevated Dirndl");
            }

            return __elevatedDirndl;
        }
    }

    /// <summary>
    /// One of the elevated bodice keys that put "Elevated" first. SweetheartBodiceElevated puts it
    /// last instead, so the order cannot be assumed from one key to the next.
    /// </summary>
    public static GarmentComponent ElevatedRuffledSquareBodice
    {
        get
        {
            if (__elevatedRuffledSquareBodice == null)
            {
                __elevatedRuffledSquareBodice = GetValue<GarmentComponent>("Elevated Ruffled Square Bodice");
            }

            return __elevatedRuffledSquareBodice;
        }
    }

    /// <summary>
    /// Separate from PrincessScoopBodice and ElevatedScoopRuffleBodice; each scoop variant is its
    /// own keyed entry.
    /// </summary>
    public static GarmentComponent ElevatedScoopBodice
    {
        get
        {
            if (__elevatedScoopBodice == null)
            {
                __elevatedScoopBodice = GetValue<GarmentComponent>("Elevated Scoop Bodice");
            }

            return __elevatedScoopBodice;
        }
    }

    /// <summary>
    /// The word order is "Elevated Scoop Ruffle"; the same words appear in other orders in other
    /// keys, so each string must be kept exactly as written.
    /// </summary>
    public static GarmentComponent ElevatedScoopRuffleBodice
    {
        get
        {
            if (__elevatedScoopRuffleBodice == null)
            {
                __elevatedScoopRuffleBodice = GetValue<GarmentComponent>("Elevated Scoop Ruffle Bodice");
            }

            return __elevatedScoopRuffleBodice;
        }
    }

    /// <summary>
    /// The key is plural, "Elevated Stays", whereas FrontLaceStay uses the singular "Stay". Each
    /// string must be matched character for character.
    /// </summary>
    public static GarmentComponent ElevatedStays
    {
        get
        {
            if (__elevatedStays == null)
            {
                __elevatedStays = GetValue<GarmentComponent>("Elevated Stays");
            }

            return __elevatedStays;
        }
    }

    /// <summary>
    /// Shares "Empire Princess" with EmpirePrincessSkirt but is fetched and cached separately.
    /// </summary>
    public static GarmentComponent EmpirePrincessBodice
    {
        get
        {
            if (__empirePrincessBodice == null)
            {
                __empirePrincessBodice = GetValue<GarmentComponent>("Empire Princess Bodice");
            }

            return __empirePrincessBodice;
        }
    }

    /// <summary>
    /// Fetched once by its key and cached in __flaredBugoniaBodice; a null result is retried on the
    /// next read.
    /// </summary>
    public static GarmentComponent FlaredBugoniaBodice
    {
        get
        {
            if (__flaredBugoniaBodice == null)
            {
                __flaredBugoniaBodice = GetValue<GarmentComponent>("Flared Bugonia Bodice");
            }

            return __flaredBugoniaBodice;
        }
    }

    /// <summary>
    /// Distinct from FrontLaceStay: the final word of the key differs, and so do the entry and the
    /// cache.
    /// </summary>
    public static GarmentComponent FrontLaceBodice
    {
        get
        {
            if (__frontLaceBodice == null)
            {
                __frontLaceBodice = GetValue<GarmentComponent>("Front Lace Bodice");
            }

            return __frontLaceBodice;
        }
    }

    /// <summary>
    /// Sits among the bodice caches with a key ending in "Stay", and is grouped here only by field
    /// order.
    /// </summary>
    public static GarmentComponent FrontLaceStay
    {
        get
        {
            if (__frontLaceStay == null)
            {
                __frontLaceStay = GetValue<GarmentComponent>("Front Lace Stay");
            }

            return __frontLaceStay;
        }
    }

    /// <summary>
    /// Matches GatsbySkirt by name only; the two are separate entries.
    /// </summary>
    public static GarmentComponent GatsbyBodice
    {
        get
        {
            if (__gatsbyBodice == null)
            {
                __gatsbyBodice = GetValue<GarmentComponent>("Gatsby Bodice");
            }

            return __gatsbyBodice;
        }
    }

    /// <summary>
    /// The key keeps "Halter Neck" as two spaced words.
    /// </summary>
    public static GarmentComponent HalterNeckBodice
    {
        get
        {
            if (__halterNeckBodice == null)
            {
                __halterNeckBodice = GetValue<GarmentComponent>("Halter Neck Bodice");
            }

            return __halterNeckBodice;
        }
    }

    /// <summary>
    /// The key has a lone "V" between "Jacket" and "Bodice": "Jacket V Bodice".
    /// </summary>
    public static GarmentComponent JacketVBodice
    {
        get
        {
            if (__jacketVBodice == null)
            {
                __jacketVBodice = GetValue<GarmentComponent>("Jacket V Bodice");
            }

            return __jacketVBodice;
        }
    }

    /// <summary>
    /// Separate from YokedShirtBodice and VYokedBodice, although all three keys contain "Yoked".
    /// </summary>
    public static GarmentComponent JacketYokedBodice
    {
        get
        {
            if (__jacketYokedBodice == null)
            {
                __jacketYokedBodice = GetValue<GarmentComponent>("Jacket Yoked Bodice");
            }

            return __jacketYokedBodice;
        }
    }

    /// <summary>
    /// Its skirt counterpart by name, KaftanSkirt, has a shorter key without "Wrap"; the two are
    /// unrelated lookups.
    /// </summary>
    public static GarmentComponent KaftanWrapBodice
    {
        get
        {
            if (__kaftanWrapBodice == null)
            {
                __kaftanWrapBodice = GetValue<GarmentComponent>("Kaftan Wrap Bodice");
            }

            return __kaftanWrapBodice;
        }
    }

    /// <summary>
    /// Fetched by key on first read; later reads return the cached reference without calling
    /// GetValue.
    /// </summary>
    public static GarmentComponent KatarinaBodice
    {
        get
        {
            if (__katarinaBodice == null)
            {
                __katarinaBodice = GetValue<GarmentComponent>("Katarina Bodice");
            }

            return __katarinaBodice;
        }
    }

    /// <summary>
    /// Same lazy pattern as the other bodice properties, with its own field, __kimonoBodice.
    /// </summary>
    public static GarmentComponent KimonoBodice
    {
        get
        {
            if (__kimonoBodice == null)
            {
                __kimonoBodice = GetValue<GarmentComponent>("Kimono Bodice");
            }

            return __kimonoBodice;
        }
    }

    /// <summary>
    /// The key has three spaced words, "Land Girl Bodice".
    /// </summary>
    public static GarmentComponent LandGirlBodice
    {
        get
        {
            if (__landGirlBodice == null)
            {
                __landGirlBodice = GetValue<GarmentComponent>("Land Girl Bodice");
            }

            return __landGirlBodice;
        }
    }

    /// <summary>
    /// Cached in __milkmaidBodice after the first non-null lookup.
    /// </summary>
    public static GarmentComponent MilkmaidBodice
    {
        get
        {
            if (__milkmaidBodice == null)
            {
                __milkmaidBodice = GetValue<GarmentComponent>("Milkmaid Bodice");
            }

            return __milkmaidBodice;
        }
    }

    /// <summary>
    /// The key spells "One Shoulder" as two words.
    /// </summary>
    public static GarmentComponent OneShoulderBodice
    {
        get
        {
            if (__oneShoulderBodice == null)
            {
                __oneShoulderBodice = GetValue<GarmentComponent>("One Shoulder Bodice");
            }

            return __oneShoulderBodice;
        }
    }

    /// <summary>
    /// The key has three spaced words, "Plunging Neckline Bodice".
    /// </summary>
    public static GarmentComponent PlungingNecklineBodice
    {
        get
        {
            if (__plungingNecklineBodice == null)
            {
                __plungingNecklineBodice = GetValue<GarmentComponent>("Plunging Neckline Bodice");
            }

            return __plungingNecklineBodice;
        }
    }

    /// <summary>
    /// First of eight Princess bodice entries. Each variant, such as Heart, Scoop or V Elevated
    /// Ruffle, is its own key rather than a variation index on this one.
    /// </summary>
    public static GarmentComponent PrincessBodice
    {
        get
        {
            if (__princessBodice == null)
            {
                __princessBodice = GetValue<GarmentComponent>("Princess Bodice");
            }

            return __princessBodice;
        }
    }

    /// <summary>
    /// Independent of PrincessBodice; its key inserts "Heart" after "Princess".
    /// </summary>
    public static GarmentComponent PrincessHeartBodice
    {
        get
        {
            if (__princessHeartBodice == null)
            {
                __princessHeartBodice = GetValue<GarmentComponent>("Princess Heart Bodice");
            }

            return __princessHeartBodice;
        }
    }

    /// <summary>
    /// Base key for the Princess scoop pair; PrincessScoopRuffleBodice is a separate entry.
    /// </summary>
    public static GarmentComponent PrincessScoopBodice
    {
        get
        {
            if (__princessScoopBodice == null)
            {
                __princessScoopBodice = GetValue<GarmentComponent>("Princess Scoop Bodice");
            }

            return __princessScoopBodice;
        }
    }

    /// <summary>
    /// The key adds "Ruffle" before "Bodice", giving "Princess Scoop Ruffle Bodice".
    /// </summary>
    public static GarmentComponent PrincessScoopRuffleBodice
    {
        get
        {
            if (__princessScoopRuffleBodice == null)
            {
                __princessScoopRuffleBodice = GetValue<GarmentComponent>("Princess Scoop Ruffle Bodice");
            }

            return __princessScoopRuffleBodice;
        }
    }

    /// <summary>
    /// The key has a lone capital V: "Princess V Bodice".
    /// </summary>
    public static GarmentComponent PrincessVBodice
    {
        get
        {
            if (__princessVBodice == null)
            {
                __princessVBodice = GetValue<GarmentComponent>("Princess V Bodice");
            }

            return __princessVBodice;
        }
    }

    /// <summary>
    /// Here "Elevated" follows the V, which is the reverse of the ElevatedScoop keys, so the exact
    /// order matters.
    /// </summary>
    public static GarmentComponent PrincessVElevatedBodice
    {
        get
        {
            if (__princessVElevatedBodice == null)
            {
                __princessVElevatedBodice = GetValue<GarmentComponent>("Princess V Elevated Bodice");
            }

            return __princessVElevatedBodice;
        }
    }

    /// <summary>
    /// The longest Princess key. The word order "V Elevated Ruffle" must be kept, because
    /// "Elevated" and "Ruffle" appear in other orders in other keys.
    /// </summary>
    public static GarmentComponent PrincessVElevatedRuffleBodice
    {
        get
        {
            if (__princessVElevatedRuffleBodice == null)
            {
                __princessVElevatedRuffleBodice = GetValue<GarmentComponent>("Princess V Elevated Ruffle Bodice");
            }

            return __princessVElevatedRuffleBodice;
        }
    }

    /// <summary>
    /// "Ruffle" directly follows the V in this key, with no "Elevated".
    /// </summary>
    public static GarmentComponent PrincessVRuffleBodice
    {
        get
        {
            if (__princessVRuffleBodice == null)
            {
                __princessVRuffleBodice = GetValue<GarmentComponent>("Princess V Ruffle Bodice");
            }

            return __princessVRuffleBodice;
        }
    }

    /// <summary>
    /// The key keeps "Queen Anne" as two spaced words.
    /// </summary>
    public static GarmentComponent QueenAnneBodice
    {
        get
        {
            if (__queenAnneBodice == null)
            {
                __queenAnneBodice = GetValue<GarmentComponent>("Queen Anne Bodice");
            }

            return __queenAnneBodice;
        }
    }

    /// <summary>
    /// Separate from RuchedSweetheartBodice, though both keys begin with "Ruched".
    /// </summary>
    public static GarmentComponent RuchedBodice
    {
        get
        {
            if (__ruchedBodice == null)
            {
                __ruchedBodice = GetValue<GarmentComponent>("Ruched Bodice");
            }

            return __ruchedBodice;
        }
    }

    /// <summary>
    /// Combines "Ruched" and "Sweetheart" in one key; it is not built from the RuchedBodice or
    /// SweetheartBodice entries.
    /// </summary>
    public static GarmentComponent RuchedSweetheartBodice
    {
        get
        {
            if (__ruchedSweetheartBodice == null)
            {
                __ruchedSweetheartBodice = GetValue<GarmentComponent>("Ruched Sweetheart Bodice");
            }

            return __ruchedSweetheartBodice;
        }
    }

    /// <summary>
    /// Distinct from both ApronBodice and RuffleBodice; the key is "Ruffle Apron Bodice".
    /// </summary>
    public static GarmentComponent RuffleApronBodice
    {
        get
        {
            if (__ruffleApronBodice == null)
            {
                __ruffleApronBodice = GetValue<GarmentComponent>("Ruffle Apron Bodice");
            }

            return __ruffleApronBodice;
        }
    }

    /// <summary>
    /// Base ruffle bodice; RuffleBodiceStraight and RuffledSquareBodice are separate keys.
    /// </summary>
    public static GarmentComponent RuffleBodice
    {
        get
        {
            if (__ruffleBodice == null)
            {
                __ruffleBodice = GetValue<GarmentComponent>("Ruffle Bodice");
            }

            return __ruffleBodice;
        }
    }

    /// <summary>
    /// The key puts "Straight" last, matching the property name: "Ruffle Bodice Straight".
    /// </summary>
    public static GarmentComponent RuffleBodiceStraight
    {
        get
        {
            if (__ruffleBodiceStraight == null)
            {
                __ruffleBodiceStraight = GetValue<GarmentComponent>("Ruffle Bodice Straight");
            }

            return __ruffleBodiceStraight;
        }
    }

    /// <summary>
    /// The key uses "Ruffled" with a d, unlike "Ruffle" in neighbouring keys.
    /// </summary>
    public static GarmentComponent RuffledSquareBodice
    {
        get
        {
            if (__ruffledSquareBodice == null)
            {
                __ruffledSquareBodice = GetValue<GarmentComponent>("Ruffled Square Bodice");
            }

            return __ruffledSquareBodice;
        }
    }

    /// <summary>
    /// Cached in __saxBodice after the first non-null lookup.
    /// </summary>
    public static GarmentComponent SaxBodice
    {
        get
        {
            if (__saxBodice == null)
            {
                __saxBodice = GetValue<GarmentComponent>("Sax Bodice");
            }

            return __saxBodice;
        }
    }

    /// <summary>
    /// The key spells "Single Keyhole" as two words.
    /// </summary>
    public static GarmentComponent SingleKeyholeBodice
    {
        get
        {
            if (__singleKeyholeBodice == null)
            {
                __singleKeyholeBodice = GetValue<GarmentComponent>("Single Keyhole Bodice");
            }

            return __singleKeyholeBodice;
        }
    }

    /// <summary>
    /// The key keeps "Split Crew Neck" as three spaced words.
    /// </summary>
    public static GarmentComponent SplitCrewNeckBodice
    {
        get
        {
            if (__splitCrewNeckBodice == null)
            {
                __splitCrewNeckBodice = GetValue<GarmentComponent>("Split Crew Neck Bodice");
            }

            return __splitCrewNeckBodice;
        }
    }

    /// <summary>
    /// Separate from RuffledSquareBodice and ElevatedRuffledSquareBodice.
    /// </summary>
    public static GarmentComponent SquareBodice
    {
        get
        {
            if (__squareBodice == null)
            {
                __squareBodice = GetValue<GarmentComponent>("Square Bodice");
            }

            return __squareBodice;
        }
    }

    /// <summary>
    /// Same fetch-once pattern, with its own field, __straplessBodice.
    /// </summary>
    public static GarmentComponent StraplessBodice
    {
        get
        {
            if (__straplessBodice == null)
            {
                __straplessBodice = GetValue<GarmentComponent>("Strapless Bodice");
            }

            return __straplessBodice;
        }
    }

    /// <summary>
    /// The key has a space between "Sweet" and "Maiden", while SweetheartBodice spells "Sweetheart"
    /// as one word.
    /// </summary>
    public static GarmentComponent SweetMaidenBodice
    {
        get
        {
            if (__sweetMaidenBodice == null)
            {
                __sweetMaidenBodice = GetValue<GarmentComponent>("Sweet Maiden Bodice");
            }

            return __sweetMaidenBodice;
        }
    }

    /// <summary>
    /// Base sweetheart entry; the elevated and ruched sweetheart bodices are separate keys.
    /// </summary>
    public static GarmentComponent SweetheartBodice
    {
        get
        {
            if (__sweetheartBodice == null)
            {
                __sweetheartBodice = GetValue<GarmentComponent>("Sweetheart Bodice");
            }

            return __sweetheartBodice;
        }
    }

    /// <summary>
    /// Here "Elevated" trails the key, whereas the other elevated bodices put it first, so the
    /// string must match that order.
    /// </summary>
    public static GarmentComponent SweetheartBodiceElevated
    {
        get
        {
            if (__sweetheartBodiceElevated == null)
            {
                __sweetheartBodiceElevated = GetValue<GarmentComponent>("Sweetheart Bodice Elevated");
            }

            return __sweetheartBodiceElevated;
        }
    }

    /// <summary>
    /// Matches TwilightHourSkirt by name but is looked up separately.
    /// </summary>
    public static GarmentComponent TwilightHourBodice
    {
        get
        {
            if (__twilightHourBodice == null)
            {
                __twilightHourBodice = GetValue<GarmentComponent>("Twilight Hour Bodice");
            }

            return __twilightHourBodice;
        }
    }

    /// <summary>
    /// The key starts with a lone capital V and a space: "V Yoked Bodice".
    /// </summary>
    public static GarmentComponent VYokedBodice
    {
        get
        {
            if (__vYokedBodice == null)
            {
                __vYokedBodice = GetValue<GarmentComponent>("V Yoked Bodice");
            }

            return __vYokedBodice;
        }
    }

    /// <summary>
    /// One of three Viper entries (bodice, collar and skirt), each cached separately.
    /// </summary>
    public static GarmentComponent ViperBodice
    {
        get
        {
            if (__viperBodice == null)
            {
                __viperBodice = GetValue<GarmentComponent>("Viper Bodice");
            }

            return __viperBodice;
        }
    }

    /// <summary>
    /// Matches WaistcoatSkirt by name only.
    /// </summary>
    public static GarmentComponent WaistcoatBodice
    {
        get
        {
            if (__waistcoatBodice == null)
            {
                __waistcoatBodice = GetValue<GarmentComponent>("Waistcoat Bodice");
            }

            return __waistcoatBodice;
        }
    }

    /// <summary>
    /// Matches WaterfallSkirt by name only.
    /// </summary>
    public static GarmentComponent WaterfallBodice
    {
        get
        {
            if (__waterfallBodice == null)
            {
                __waterfallBodice = GetValue<GarmentComponent>("Waterfall Bodice");
            }

            return __waterfallBodice;
        }
    }

    /// <summary>
    /// Separate from BlackWidowBodice and from WidowSkirt.
    /// </summary>
    public static GarmentComponent WidowBodice
    {
        get
        {
            if (__widowBodice == null)
            {
                __widowBodice = GetValue<GarmentComponent>("Widow Bodice");
            }

            return __widowBodice;
        }
    }

    /// <summary>
    /// Independent of WrapSkirt, FrillWrapSkirt and KaftanWrapBodice, despite the shared word.
    /// </summary>
    public static GarmentComponent WrapBodice
    {
        get
        {
            if (__wrapBodice == null)
            {
                __wrapBodice = GetValue<GarmentComponent>("Wrap Bodice");
            }

            return __wrapBodice;
        }
    }

    /// <summary>
    /// Base yoked shirt entry; YokedShirtVNeckBodice is a separate key.
    /// </summary>
    public static GarmentComponent YokedShirtBodice
    {
        get
        {
            if (__yokedShirtBodice == null)
            {
                __yokedShirtBodice = GetValue<GarmentComponent>("Yoked Shirt Bodice");
            }

            return __yokedShirtBodice;
        }
    }

    /// <summary>
    /// The key places "V Neck" as two words between "Shirt" and "Bodice".
    /// </summary>
    public static GarmentComponent YokedShirtVNeckBodice
    {
        get
        {
            if (__yokedShirtVNeckBodice == null)
            {
                __yokedShirtVNeckBodice = GetValue<GarmentComponent>("Yoked Shirt V Neck Bodice");
            }

            return __yokedShirtVNeckBodice;
        }
    }
    /// <summary>
    /// Shares its first word with BelladonnaBodice and BelladonnaSkirt, but is fetched and cached
    /// on its own.
    /// </summary>
    public static GarmentComponent BelladonnaCollar
    {
        get
        {
            if (__belladonnaCollar == null)
            {
                __belladonnaCollar = GetValue<GarmentComponent>("Belladonna Collar");
            }

            return __belladonnaCollar;
        }
    }

    /// <summary>
    /// Cached in __daggerCollar once the lookup returns non-null.
    /// </summary>
    public static GarmentComponent DaggerCollar
    {
        get
        {
            if (__daggerCollar == null)
            {
                __daggerCollar = GetValue<GarmentComponent>("Dagger Collar");
            }

            return __daggerCollar;
        }
    }

    /// <summary>
    /// The key keeps "Double Ruffle" as two spaced words.
    /// </summary>
    public static GarmentComponent DoubleRuffleCollar
    {
        get
        {
            if (__doubleRuffleCollar == null)
            {
                __doubleRuffleCollar = GetValue<GarmentComponent>("Double Ruffle Collar");
            }

            return __doubleRuffleCollar;
        }
    }

    /// <summary>
    /// Same lazy pattern as the bodice properties.
    /// </summary>
    public static GarmentComponent FableCollar
    {
        get
        {
            if (__fableCollar == null)
            {
                __fableCollar = GetValue<GarmentComponent>("Fable Collar");
            }

            return __fableCollar;
        }
    }

    /// <summary>
    /// Fetched once by key; later reads skip GetValue.
    /// </summary>
    public static GarmentComponent GothicCollar
    {
        get
        {
            if (__gothicCollar == null)
            {
                __gothicCollar = GetValue<GarmentComponent>("Gothic Collar");
            }

            return __gothicCollar;
        }
    }

    /// <summary>
    /// Cached in __mandarinCollar.
    /// </summary>
    public static GarmentComponent MandarinCollar
    {
        get
        {
            if (__mandarinCollar == null)
            {
                __mandarinCollar = GetValue<GarmentComponent>("Mandarin Collar");
            }

            return __mandarinCollar;
        }
    }

    /// <summary>
    /// An ordinary keyed entry, not null. Code that tests for a missing collar with a null check
    /// will not match it.
    /// </summary>
    public static GarmentComponent NoCollar
    {
        get
        {
            if (__noCollar == null)
            {
                __noCollar = GetValue<GarmentComponent>("No Collar");
            }

            return __noCollar;
        }
    }

    /// <summary>
    /// The key keeps "Peter Pan" as two spaced words.
    /// </summary>
    public static GarmentComponent PeterPanCollar
    {
        get
        {
            if (__peterPanCollar == null)
            {
                __peterPanCollar = GetValue<GarmentComponent>("Peter Pan Collar");
            }

            return __peterPanCollar;
        }
    }

    /// <summary>
    /// Cached in __pointedCollar after the first non-null result.
    /// </summary>
    public static GarmentComponent PointedCollar
    {
        get
        {
            if (__pointedCollar == null)
            {
                __pointedCollar = GetValue<GarmentComponent>("Pointed Collar");
            }

            return __pointedCollar;
        }
    }

    /// <summary>
    /// The key writes "Pussybow" as one word.
    /// </summary>
    public static GarmentComponent PussybowCollar
    {
        get
        {
            if (__pussybowCollar == null)
            {
                __pussybowCollar = GetValue<GarmentComponent>("Pussybow Collar");
            }

            return __pussybowCollar;
        }
    }

    /// <summary>
    /// Fetched once and then served from __qipaoCollar.
    /// </summary>
    public static GarmentComponent QipaoCollar
    {
        get
        {
            if (__qipaoCollar == null)
            {
                __qipaoCollar = GetValue<GarmentComponent>("Qipao Collar");
            }

            return __qipaoCollar;
        }
    }

    /// <summary>
    /// The key has three spaced words, "Rebecca Frill Collar".
    /// </summary>
    public static GarmentComponent RebeccaFrillCollar
    {
        get
        {
            if (__rebeccaFrillCollar == null)
            {
                __rebeccaFrillCollar = GetValue<GarmentComponent>("Rebecca Frill Collar");
            }

            return __rebeccaFrillCollar;
        }
    }

    /// <summary>
    /// Separate from Serafuku, which also sits in the collar group.
    /// </summary>
    public static GarmentComponent SailorCollar
    {
        get
        {
            if (__sailorCollar == null)
            {
                __sailorCollar = GetValue<GarmentComponent>("Sailor Collar");
            }

            return __sailorCollar;
        }
    }

    /// <summary>
    /// Grouped with the collars, though its key is the single word "Serafuku" with no Collar
    /// suffix.
    /// </summary>
    public static GarmentComponent Serafuku
    {
        get
        {
            if (__serafuku == null)
            {
                __serafuku = GetValue<GarmentComponent>("Serafuku");
            }

            return __serafuku;
        }
    }

    /// <summary>
    /// Declared after Serafuku, out of the alphabetical order of the neighbouring fields; the order
    /// has no effect on lookups.
    /// </summary>
    public static GarmentComponent OversizedWingCollar
    {
        get
        {
            if (__oversizedWingCollar == null)
            {
                __oversizedWingCollar = GetValue<GarmentComponent>("Oversized Wing Collar");
            }

            return __oversizedWingCollar;
        }
    }

    /// <summary>
    /// The property name collapses the spaces of the key "V collar notched shirt". The key keeps
    /// lower case after the V, unlike the title-case keys around it, and must be matched exactly.
    /// </summary>
    public static GarmentComponent Vcollarnotchedshirt
    {
        get
        {
            if (__vcollarnotchedshirt == null)
            {
                __vcollarnotchedshirt = GetValue<GarmentComponent>("V collar notched shirt");
            }

            return __vcollarnotchedshirt;
        }
    }

    /// <summary>
    /// Same lower-case key style as Vcollarnotchedshirt; only the third word differs, "open".
    /// </summary>
    public static GarmentComponent Vcollaropenshirt
    {
        get
        {
            if (__vcollaropenshirt == null)
            {
                __vcollaropenshirt = GetValue<GarmentComponent>("V collar open shirt");
            }

            return __vcollaropenshirt;
        }
    }

    /// <summary>
    /// A three-word lower-case key with no "shirt": "V collar scalloped".
    /// </summary>
    public static GarmentComponent Vcollarscalloped
    {
        get
        {
            if (__vcollarscalloped == null)
            {
                __vcollarscalloped = GetValue<GarmentComponent>("V collar scalloped");
            }

            return __vcollarscalloped;
        }
    }

    /// <summary>
    /// Shares "Viper" with the bodice and skirt entries but has its own cache.
    /// </summary>
    public static GarmentComponent ViperCollar
    {
        get
        {
            if (__viperCollar == null)
            {
                __viperCollar = GetValue<GarmentComponent>("Viper Collar");
            }

            return __viperCollar;
        }
    }

    /// <summary>
    /// Cached in __whirlpoolCollar after the first non-null lookup.
    /// </summary>
    public static GarmentComponent WhirlpoolCollar
    {
        get
        {
            if (__whirlpoolCollar == null)
            {
                __whirlpoolCollar = GetValue<GarmentComponent>("Whirlpool Collar");
            }

            return __whirlpoolCollar;
        }
    }

    /// <summary>
    /// The key keeps the apostrophe, "Widow's Peak Collar", which the property name drops.
    /// </summary>
    public static GarmentComponent WidowsPeakCollar
    {
        get
        {
            if (__widowsPeakCollar == null)
            {
                __widowsPeakCollar = GetValue<GarmentComponent>("Widow's Peak Collar");
            }

            return __widowsPeakCollar;
        }
    }
    /// <summary>
    /// Shares "Apron" with ApronBodice and RuffleApronBodice, but is a separate key and cache.
    /// </summary>
    public static GarmentComponent ApronSkirt
    {
        get
        {
            if (__apronSkirt == null)
            {
                __apronSkirt = GetValue<GarmentComponent>("Apron Skirt");
            }

            return __apronSkirt;
        }
    }

    /// <summary>
    /// The third Belladonna entry, independent of the bodice and collar.
    /// </summary>
    public static GarmentComponent BelladonnaSkirt
    {
        get
        {
            if (__belladonnaSkirt == null)
            {
                __belladonnaSkirt = GetValue<GarmentComponent>("Belladonna Skirt");
            }

            return __belladonnaSkirt;
        }
    }

    /// <summary>
    /// The key keeps "Bias Cut" as two spaced words.
    /// </summary>
    public static GarmentComponent BiasCutSkirt
    {
        get
        {
            if (__biasCutSkirt == null)
            {
                __biasCutSkirt = GetValue<GarmentComponent>("Bias Cut Skirt");
            }

            return __biasCutSkirt;
        }
    }

    /// <summary>
    /// The key keeps "Bo Peep" as two spaced words.
    /// </summary>
    public static GarmentComponent BoPeepSkirt
    {
        get
        {
            if (__boPeepSkirt == null)
            {
                __boPeepSkirt = GetValue<GarmentComponent>("Bo Peep Skirt");
            }

            return __boPeepSkirt;
        }
    }

    /// <summary>
    /// Separate from BowSkirt and PetalBowSkirt, though all three contain "Bow".
    /// </summary>
    public static GarmentComponent BowBallgownSkirt
    {
        get
        {
            if (__bowBallgownSkirt == null)
            {
                __bowBallgownSkirt = GetValue<GarmentComponent>("Bow Ballgown Skirt");
            }

            return __bowBallgownSkirt;
        }
    }

    /// <summary>
    /// Base bow entry; the ballgown and petal bow skirts are their own keys.
    /// </summary>
    public static GarmentComponent BowSkirt
    {
        get
        {
            if (__bowSkirt == null)
            {
                __bowSkirt = GetValue<GarmentComponent>("Bow Skirt");
            }

            return __bowSkirt;
        }
    }

    /// <summary>
    /// Cached in __bustleSkirt after the first non-null lookup.
    /// </summary>
    public static GarmentComponent BustleSkirt
    {
        get
        {
            if (__bustleSkirt == null)
            {
                __bustleSkirt = GetValue<GarmentComponent>("Bustle Skirt");
            }

            return __bustleSkirt;
        }
    }

    /// <summary>
    /// Fetched once by key, then read from __chrysanthemumSkirt.
    /// </summary>
    public static GarmentComponent ChrysanthemumSkirt
    {
        get
        {
            if (__chrysanthemumSkirt == null)
            {
                __chrysanthemumSkirt = GetValue<GarmentComponent>("Chrysanthemum Skirt");
            }

            return __chrysanthemumSkirt;
        }
    }

    /// <summary>
    /// Separate from CircleSkirt, CurvedPeplumSkirt and PetalPeplumSkirt.
    /// </summary>
    public static GarmentComponent CirclePeplumSkirt
    {
        get
        {
            if (__circlePeplumSkirt == null)
            {
                __circlePeplumSkirt = GetValue<GarmentComponent>("Circle Peplum Skirt");
            }

            return __circlePeplumSkirt;
        }
    }

    /// <summary>
    /// Base circle entry; CirclePeplumSkirt is independent of it.
    /// </summary>
    public static GarmentComponent CircleSkirt
    {
        get
        {
            if (__circleSkirt == null)
            {
                __circleSkirt = GetValue<GarmentComponent>("Circle Skirt");
            }

            return __circleSkirt;
        }
    }

    /// <summary>
    /// Independent of CoatDressBodice despite the shared name.
    /// </summary>
    public static GarmentComponent CoatDressSkirt
    {
        get
        {
            if (__coatDressSkirt == null)
            {
                __coatDressSkirt = GetValue<GarmentComponent>("Coat Dress Skirt");
            }

            return __coatDressSkirt;
        }
    }

    /// <summary>
    /// Independent of CorsetBodice despite the shared name.
    /// </summary>
    public static GarmentComponent CorsetSkirt
    {
        get
        {
            if (__corsetSkirt == null)
            {
                __corsetSkirt = GetValue<GarmentComponent>("Corset Skirt");
            }

            return __corsetSkirt;
        }
    }

    /// <summary>
    /// The key keeps "Curved Peplum" as two words.
    /// </summary>
    public static GarmentComponent CurvedPeplumSkirt
    {
        get
        {
            if (__curvedPeplumSkirt == null)
            {
                __curvedPeplumSkirt = GetValue<GarmentComponent>("Curved Peplum Skirt");
            }

            return __curvedPeplumSkirt;
        }
    }

    /// <summary>
    /// Separate from PencilSkirt; the "Dita" prefix names a different entry.
    /// </summary>
    public static GarmentComponent DitaPencilSkirt
    {
        get
        {
            if (__ditaPencilSkirt == null)
            {
                __ditaPencilSkirt = GetValue<GarmentComponent>("Dita Pencil Skirt");
            }

            return __ditaPencilSkirt;
        }
    }

    /// <summary>
    /// Independent of EmpirePrincessBodice and of PrincessSkirt.
    /// </summary>
    public static GarmentComponent EmpirePrincessSkirt
    {
        get
        {
            if (__empirePrincessSkirt == null)
            {
                __empirePrincessSkirt = GetValue<GarmentComponent>("Empire Princess Skirt");
            }

            return __empirePrincessSkirt;
        }
    }

    /// <summary>
    /// Cached in __evieSkirt once fetched.
    /// </summary>
    public static GarmentComponent EvieSkirt
    {
        get
        {
            if (__evieSkirt == null)
            {
                __evieSkirt = GetValue<GarmentComponent>("Evie Skirt");
            }

            return __evieSkirt;
        }
    }

    /// <summary>
    /// Same lazy pattern; a null lookup is retried on the next read.
    /// </summary>
    public static GarmentComponent FlareSkirt
    {
        get
        {
            if (__flareSkirt == null)
            {
                __flareSkirt = GetValue<GarmentComponent>("Flare Skirt");
            }

            return __flareSkirt;
        }
    }

    /// <summary>
    /// Separate from FrillWrapSkirt.
    /// </summary>
    public static GarmentComponent FrillSkirt
    {
        get
        {
            if (__frillSkirt == null)
            {
                __frillSkirt = GetValue<GarmentComponent>("Frill Skirt");
            }

            return __frillSkirt;
        }
    }

    /// <summary>
    /// The key combines "Frill" and "Wrap"; it is not derived from FrillSkirt or WrapSkirt.
    /// </summary>
    public static GarmentComponent FrillWrapSkirt
    {
        get
        {
            if (__frillWrapSkirt == null)
            {
                __frillWrapSkirt = GetValue<GarmentComponent>("Frill Wrap Skirt");
            }

            return __frillWrapSkirt;
        }
    }

    /// <summary>
    /// Separate from BowBallgownSkirt; both end in "Ballgown Skirt" but are different keys.
    /// </summary>
    public static GarmentComponent GatheredBallgownSkirt
    {
        get
        {
            if (__gatheredBallgownSkirt == null)
            {
                __gatheredBallgownSkirt = GetValue<GarmentComponent>("Gathered Ballgown Skirt");
            }

            return __gatheredBallgownSkirt;
        }
    }

    /// <summary>
    /// One of five tiered skirt keys, with SingleTieredSkirt, GatheredTieredSkirt,
    /// StraightGatheredTieredSkirt and TieredSkirt. Each is its own entry and cache.
    /// </summary>
    public static GarmentComponent GatheredTieredRuffleSkirt
    {
        get
        {
            if (__gatheredTieredRuffleSkirt == null)
            {
                __gatheredTieredRuffleSkirt = GetValue<GarmentComponent>("Gathered Tiered Ruffle Skirt");
            }

            return __gatheredTieredRuffleSkirt;
        }
    }

    /// <summary>
    /// Differs from GatheredTieredRuffleSkirt only by the missing "Ruffle"; the two lookups are
    /// independent.
    /// </summary>
    public static GarmentComponent GatheredTieredSkirt
    {
        get
        {
            if (__gatheredTieredSkirt == null)
            {
                __gatheredTieredSkirt = GetValue<GarmentComponent>("Gathered Tiered Skirt");
            }

            return __gatheredTieredSkirt;
        }
    }

    /// <summary>
    /// Independent of GatsbyBodice.
    /// </summary>
    public static GarmentComponent GatsbySkirt
    {
        get
        {
            if (__gatsbySkirt == null)
            {
                __gatsbySkirt = GetValue<GarmentComponent>("Gatsby Skirt");
            }

            return __gatsbySkirt;
        }
    }

    /// <summary>
    /// Base godet entry; HandkerchiefGodetSkirt is a separate key.
    /// </summary>
    public static GarmentComponent GodetSkirt
    {
        get
        {
            if (__godetSkirt == null)
            {
                __godetSkirt = GetValue<GarmentComponent>("Godet Skirt");
            }

            return __godetSkirt;
        }
    }

    /// <summary>
    /// Distinct from HandkerchiefHemSkirt; the second word of the key decides which entry is
    /// fetched.
    /// </summary>
    public static GarmentComponent HandkerchiefGodetSkirt
    {
        get
        {
            if (__handkerchiefGodetSkirt == null)
            {
                __handkerchiefGodetSkirt = GetValue<GarmentComponent>("Handkerchief Godet Skirt");
            }

            return __handkerchiefGodetSkirt;
        }
    }

    /// <summary>
    /// The key keeps "Handkerchief Hem" as two words.
    /// </summary>
    public static GarmentComponent HandkerchiefHemSkirt
    {
        get
        {
            if (__handkerchiefHemSkirt == null)
            {
                __handkerchiefHemSkirt = GetValue<GarmentComponent>("Handkerchief Hem Skirt");
            }

            return __handkerchiefHemSkirt;
        }
    }

    /// <summary>
    /// Cached in __junonSkirt after the first non-null result.
    /// </summary>
    public static GarmentComponent JunonSkirt
    {
        get
        {
            if (__junonSkirt == null)
            {
                __junonSkirt = GetValue<GarmentComponent>("Junon Skirt");
            }

            return __junonSkirt;
        }
    }

    /// <summary>
    /// A two-word key, "Kaftan Skirt", unlike the three-word "Kaftan Wrap Bodice".
    /// </summary>
    public static GarmentComponent KaftanSkirt
    {
        get
        {
            if (__kaftanSkirt == null)
            {
                __kaftanSkirt = GetValue<GarmentComponent>("Kaftan Skirt");
            }

            return __kaftanSkirt;
        }
    }

    /// <summary>
    /// Fetched once, then served from __koiSkirt.
    /// </summary>
    public static GarmentComponent KoiSkirt
    {
        get
        {
            if (__koiSkirt == null)
            {
                __koiSkirt = GetValue<GarmentComponent>("Koi Skirt");
            }

            return __koiSkirt;
        }
    }

    /// <summary>
    /// Same cache-then-fetch pattern.
    /// </summary>
    public static GarmentComponent MermaidSkirt
    {
        get
        {
            if (__mermaidSkirt == null)
            {
                __mermaidSkirt = GetValue<GarmentComponent>("Mermaid Skirt");
            }

            return __mermaidSkirt;
        }
    }

    /// <summary>
    /// The key keeps "Middle Panel" as two spaced words.
    /// </summary>
    public static GarmentComponent MiddlePanelSkirt
    {
        get
        {
            if (__middlePanelSkirt == null)
            {
                __middlePanelSkirt = GetValue<GarmentComponent>("Middle Panel Skirt");
            }

            return __middlePanelSkirt;
        }
    }

    /// <summary>
    /// The key "Mother of Pearl Skirt" has spaces and a lower-case "of"; the property name runs the
    /// words together.
    /// </summary>
    public static GarmentComponent MotherofPearlSkirt
    {
        get
        {
            if (__motherofPearlSkirt == null)
            {
                __motherofPearlSkirt = GetValue<GarmentComponent>("Mother of Pearl Skirt");
            }

            return __motherofPearlSkirt;
        }
    }

    /// <summary>
    /// Cached in __odetteSkirt.
    /// </summary>
    public static GarmentComponent OdetteSkirt
    {
        get
        {
            if (__odetteSkirt == null)
            {
                __odetteSkirt = GetValue<GarmentComponent>("Odette Skirt");
            }

            return __odetteSkirt;
        }
    }

    /// <summary>
    /// Base pencil entry, separate from DitaPencilSkirt.
    /// </summary>
    public static GarmentComponent PencilSkirt
    {
        get
        {
            if (__pencilSkirt == null)
            {
                __pencilSkirt = GetValue<GarmentComponent>("Pencil Skirt");
            }

            return __pencilSkirt;
        }
    }

    /// <summary>
    /// Separate from BowSkirt and PetalPeplumSkirt.
    /// </summary>
    public static GarmentComponent PetalBowSkirt
    {
        get
        {
            if (__petalBowSkirt == null)
            {
                __petalBowSkirt = GetValue<GarmentComponent>("Petal Bow Skirt");
            }

            return __petalBowSkirt;
        }
    }

    /// <summary>
    /// The key keeps "Petal Peplum" as two spaced words.
    /// </summary>
    public static GarmentComponent PetalPeplumSkirt
    {
        get
        {
            if (__petalPeplumSkirt == null)
            {
                __petalPeplumSkirt = GetValue<GarmentComponent>("Petal Peplum Skirt");
            }

            return __petalPeplumSkirt;
        }
    }

    /// <summary>
    /// The key spelling matches the property name letter for letter, and the two must change
    /// together.
    /// </summary>
    public static GarmentComponent PoinsettaSkirt
    {
        get
        {
            if (__poinsettaSkirt == null)
            {
                __poinsettaSkirt = GetValue<GarmentComponent>("Poinsetta Skirt");
            }

            return __poinsettaSkirt;
        }
    }

    /// <summary>
    /// Separate from the Princess bodice entries and from EmpirePrincessSkirt.
    /// </summary>
    public static GarmentComponent PrincessSkirt
    {
        get
        {
            if (__princessSkirt == null)
            {
                __princessSkirt = GetValue<GarmentComponent>("Princess Skirt");
            }

            return __princessSkirt;
        }
    }

    /// <summary>
    /// Independent of RuffleBodice.
    /// </summary>
    public static GarmentComponent RuffleSkirt
    {
        get
        {
            if (__ruffleSkirt == null)
            {
                __ruffleSkirt = GetValue<GarmentComponent>("Ruffle Skirt");
            }

            return __ruffleSkirt;
        }
    }

    /// <summary>
    /// Cached in __scallopedSkirt after the first non-null lookup.
    /// </summary>
    public static GarmentComponent ScallopedSkirt
    {
        get
        {
            if (__scallopedSkirt == null)
            {
                __scallopedSkirt = GetValue<GarmentComponent>("Scalloped Skirt");
            }

            return __scallopedSkirt;
        }
    }

    /// <summary>
    /// The key has "Single Tiered" as two words.
    /// </summary>
    public static GarmentComponent SingleTieredSkirt
    {
        get
        {
            if (__singleTieredSkirt == null)
            {
                __singleTieredSkirt = GetValue<GarmentComponent>("Single Tiered Skirt");
            }

            return __singleTieredSkirt;
        }
    }

    /// <summary>
    /// Same fetch-once pattern.
    /// </summary>
    public static GarmentComponent SpiralSkirt
    {
        get
        {
            if (__spiralSkirt == null)
            {
                __spiralSkirt = GetValue<GarmentComponent>("Spiral Skirt");
            }

            return __spiralSkirt;
        }
    }

    /// <summary>
    /// Cached in __splitSkirt.
    /// </summary>
    public static GarmentComponent SplitSkirt
    {
        get
        {
            if (__splitSkirt == null)
            {
                __splitSkirt = GetValue<GarmentComponent>("Split Skirt");
            }

            return __splitSkirt;
        }
    }

    /// <summary>
    /// The longest tiered key, "Straight Gathered Tiered Skirt"; it is not built from
    /// GatheredTieredSkirt.
    /// </summary>
    public static GarmentComponent StraightGatheredTieredSkirt
    {
        get
        {
            if (__straightGatheredTieredSkirt == null)
            {
                __straightGatheredTieredSkirt = GetValue<GarmentComponent>("Straight Gathered Tiered Skirt");
            }

            return __straightGatheredTieredSkirt;
        }
    }

    /// <summary>
    /// Separate from StraightGatheredTieredSkirt, though both keys begin with "Straight".
    /// </summary>
    public static GarmentComponent StraightLongSkirt
    {
        get
        {
            if (__straightLongSkirt == null)
            {
                __straightLongSkirt = GetValue<GarmentComponent>("Straight Long Skirt");
            }

            return __straightLongSkirt;
        }
    }

    /// <summary>
    /// Base tiered entry; the other tiered skirts are separate keys, and TieredSleeves belongs to
    /// the sleeve group.
    /// </summary>
    public static GarmentComponent TieredSkirt
    {
        get
        {
            if (__tieredSkirt == null)
            {
                __tieredSkirt = GetValue<GarmentComponent>("Tiered Skirt");
            }

            return __tieredSkirt;
        }
    }

    /// <summary>
    /// Cached in __trainSkirt.
    /// </summary>
    public static GarmentComponent TrainSkirt
    {
        get
        {
            if (__trainSkirt == null)
            {
                __trainSkirt = GetValue<GarmentComponent>("Train Skirt");
            }

            return __trainSkirt;
        }
    }

    /// <summary>
    /// The key keeps "Tulip Hip" as two spaced words.
    /// </summary>
    public static GarmentComponent TulipHipSkirt
    {
        get
        {
            if (__tulipHipSkirt == null)
            {
                __tulipHipSkirt = GetValue<GarmentComponent>("Tulip Hip Skirt");
            }

            return __tulipHipSkirt;
        }
    }

    /// <summary>
    /// Independent of TwilightHourBodice.
    /// </summary>
    public static GarmentComponent TwilightHourSkirt
    {
        get
        {
            if (__twilightHourSkirt == null)
            {
                __twilightHourSkirt = GetValue<GarmentComponent>("Twilight Hour Skirt");
            }

            return __twilightHourSkirt;
        }
    }

    /// <summary>
    /// Cached in __venusSkirt after the first non-null lookup.
    /// </summary>
    public static GarmentComponent VenusSkirt
    {
        get
        {
            if (__venusSkirt == null)
            {
                __venusSkirt = GetValue<GarmentComponent>("Venus Skirt");
            }

            return __venusSkirt;
        }
    }

    /// <summary>
    /// The third Viper entry, looked up on its own.
    /// </summary>
    public static GarmentComponent ViperSkirt
    {
        get
        {
            if (__viperSkirt == null)
            {
                __viperSkirt = GetValue<GarmentComponent>("Viper Skirt");
            }

            return __viperSkirt;
        }
    }

    /// <summary>
    /// Independent of WaistcoatBodice.
    /// </summary>
    public static GarmentComponent WaistcoatSkirt
    {
        get
        {
            if (__waistcoatSkirt == null)
            {
                __waistcoatSkirt = GetValue<GarmentComponent>("Waistcoat Skirt");
            }

            return __waistcoatSkirt;
        }
    }

    /// <summary>
    /// Independent of WaterfallBodice.
    /// </summary>
    public static GarmentComponent WaterfallSkirt
    {
        get
        {
            if (__waterfallSkirt == null)
            {
                __waterfallSkirt = GetValue<GarmentComponent>("Waterfall Skirt");
            }

            return __waterfallSkirt;
        }
    }

    /// <summary>
    /// The key writes "Wavecrest" as one word.
    /// </summary>
    public static GarmentComponent WavecrestSkirt
    {
        get
        {
            if (__wavecrestSkirt == null)
            {
                __wavecrestSkirt = GetValue<GarmentComponent>("Wavecrest Skirt");
            }

            return __wavecrestSkirt;
        }
    }

    /// <summary>
    /// Independent of WidowBodice and BlackWidowBodice.
    /// </summary>
    public static GarmentComponent WidowSkirt
    {
        get
        {
            if (__widowSkirt == null)
            {
                __widowSkirt = GetValue<GarmentComponent>("Widow Skirt");
            }

            return __widowSkirt;
        }
    }

    /// <summary>
    /// Separate from FrillWrapSkirt and WrapBodice.
    /// </summary>
    public static GarmentComponent WrapSkirt
    {
        get
        {
            if (__wrapSkirt == null)
            {
                __wrapSkirt = GetValue<GarmentComponent>("Wrap Skirt");
            }

            return __wrapSkirt;
        }
    }
    /// <summary>
    /// Separate from AngelsTrumpetSleeve, whose key adds an apostrophe and "Trumpet".
    /// </summary>
    public static GarmentComponent AngelSleeve
    {
        get
        {
            if (__angelSleeve == null)
            {
                __angelSleeve = GetValue<GarmentComponent>("Angel Sleeve");
            }

            return __angelSleeve;
        }
    }

    /// <summary>
    /// The key keeps the apostrophe, "Angel's Trumpet Sleeve", which the property name drops.
    /// </summary>
    public static GarmentComponent AngelsTrumpetSleeve
    {
        get
        {
            if (__angelsTrumpetSleeve == null)
            {
                __angelsTrumpetSleeve = GetValue<GarmentComponent>("Angel's Trumpet Sleeve");
            }

            return __angelsTrumpetSleeve;
        }
    }

    /// <summary>
    /// Cached in __arwenSleeve once fetched.
    /// </summary>
    public static GarmentComponent ArwenSleeve
    {
        get
        {
            if (__arwenSleeve == null)
            {
                __arwenSleeve = GetValue<GarmentComponent>("Arwen Sleeve");
            }

            return __arwenSleeve;
        }
    }

    /// <summary>
    /// Same lazy pattern as the other groups.
    /// </summary>
    public static GarmentComponent BellSleeve
    {
        get
        {
            if (__bellSleeve == null)
            {
                __bellSleeve = GetValue<GarmentComponent>("Bell Sleeve");
            }

            return __bellSleeve;
        }
    }

    /// <summary>
    /// Cached in __braceletSleeve.
    /// </summary>
    public static GarmentComponent BraceletSleeve
    {
        get
        {
            if (__braceletSleeve == null)
            {
                __braceletSleeve = GetValue<GarmentComponent>("Bracelet Sleeve");
            }

            return __braceletSleeve;
        }
    }

    /// <summary>
    /// Fetched once, then served from __butterflySleeve.
    /// </summary>
    public static GarmentComponent ButterflySleeve
    {
        get
        {
            if (__butterflySleeve == null)
            {
                __butterflySleeve = GetValue<GarmentComponent>("Butterfly Sleeve");
            }

            return __butterflySleeve;
        }
    }

    /// <summary>
    /// Separate from CapuletSleeve, though both keys begin with "Cap".
    /// </summary>
    public static GarmentComponent CapSleeve
    {
        get
        {
            if (__capSleeve == null)
            {
                __capSleeve = GetValue<GarmentComponent>("Cap Sleeve");
            }

            return __capSleeve;
        }
    }

    /// <summary>
    /// Its own key, not a form of CapSleeve.
    /// </summary>
    public static GarmentComponent CapuletSleeve
    {
        get
        {
            if (__capuletSleeve == null)
            {
                __capuletSleeve = GetValue<GarmentComponent>("Capulet Sleeve");
            }

            return __capuletSleeve;
        }
    }

    /// <summary>
    /// Cached in __chanterelleSleeve.
    /// </summary>
    public static GarmentComponent ChanterelleSleeve
    {
        get
        {
            if (__chanterelleSleeve == null)
            {
                __chanterelleSleeve = GetValue<GarmentComponent>("Chanterelle Sleeve");
            }

            return __chanterelleSleeve;
        }
    }

    /// <summary>
    /// Same fetch-once pattern.
    /// </summary>
    public static GarmentComponent DoveSleeve
    {
        get
        {
            if (__doveSleeve == null)
            {
                __doveSleeve = GetValue<GarmentComponent>("Dove Sleeve");
            }

            return __doveSleeve;
        }
    }

    /// <summary>
    /// The key uses "Juliet", while JulietteSleeve and JulietteBishopSleeve use "Juliette"; each
    /// string must be kept as written.
    /// </summary>
    public static GarmentComponent ElbowLengthJulietSleeve
    {
        get
        {
            if (__elbowLengthJulietSleeve == null)
            {
                __elbowLengthJulietSleeve = GetValue<GarmentComponent>("Elbow Length Juliet Sleeve");
            }

            return __elbowLengthJulietSleeve;
        }
    }

    /// <summary>
    /// Cached in __faeSleeve.
    /// </summary>
    public static GarmentComponent FaeSleeve
    {
        get
        {
            if (__faeSleeve == null)
            {
                __faeSleeve = GetValue<GarmentComponent>("Fae Sleeve");
            }

            return __faeSleeve;
        }
    }

    /// <summary>
    /// Separate from FlutterSleeve; the two keys differ by one word.
    /// </summary>
    public static GarmentComponent FlounceSleeve
    {
        get
        {
            if (__flounceSleeve == null)
            {
                __flounceSleeve = GetValue<GarmentComponent>("Flounce Sleeve");
            }

            return __flounceSleeve;
        }
    }

    /// <summary>
    /// Cached in __flutterSleeve.
    /// </summary>
    public static GarmentComponent FlutterSleeve
    {
        get
        {
            if (__flutterSleeve == null)
            {
                __flutterSleeve = GetValue<GarmentComponent>("Flutter Sleeve");
            }

            return __flutterSleeve;
        }
    }

    /// <summary>
    /// Separate from GaladrielSleeve.
    /// </summary>
    public static GarmentComponent GabrielSleeve
    {
        get
        {
            if (__gabrielSleeve == null)
            {
                __gabrielSleeve = GetValue<GarmentComponent>("Gabriel Sleeve");
            }

            return __gabrielSleeve;
        }
    }

    /// <summary>
    /// Cached in __galadrielSleeve.
    /// </summary>
    public static GarmentComponent GaladrielSleeve
    {
        get
        {
            if (__galadrielSleeve == null)
            {
                __galadrielSleeve = GetValue<GarmentComponent>("Galadriel Sleeve");
            }

            return __galadrielSleeve;
        }
    }

    /// <summary>
    /// Same lazy pattern.
    /// </summary>
    public static GarmentComponent GodivaSleeve
    {
        get
        {
            if (__godivaSleeve == null)
            {
                __godivaSleeve = GetValue<GarmentComponent>("Godiva Sleeve");
            }

            return __godivaSleeve;
        }
    }

    /// <summary>
    /// The key keeps "Half Bishop" as two spaced words, while JulietteBishopSleeve joins its words
    /// with a hyphen.
    /// </summary>
    public static GarmentComponent HalfBishopSleeve
    {
        get
        {
            if (__halfBishopSleeve == null)
            {
                __halfBishopSleeve = GetValue<GarmentComponent>("Half Bishop Sleeve");
            }

            return __halfBishopSleeve;
        }
    }

    /// <summary>
    /// Cached in __hecateSleeve.
    /// </summary>
    public static GarmentComponent HecateSleeve
    {
        get
        {
            if (__hecateSleeve == null)
            {
                __hecateSleeve = GetValue<GarmentComponent>("Hecate Sleeve");
            }

            return __hecateSleeve;
        }
    }

    /// <summary>
    /// Base Juliette entry; JulietteBishopSleeve and ElbowLengthJulietSleeve are separate keys.
    /// </summary>
    public static GarmentComponent JulietteSleeve
    {
        get
        {
            if (__julietteSleeve == null)
            {
                __julietteSleeve = GetValue<GarmentComponent>("Juliette Sleeve");
            }

            return __julietteSleeve;
        }
    }

    /// <summary>
    /// The key joins its words with a hyphen, "Juliette-Bishop Sleeve", which the property name
    /// drops.
    /// </summary>
    public static GarmentComponent JulietteBishopSleeve
    {
        get
        {
            if (__julietteBishopSleeve == null)
            {
                __julietteBishopSleeve = GetValue<GarmentComponent>("Juliette-Bishop Sleeve");
            }

            return __julietteBishopSleeve;
        }
    }

    /// <summary>
    /// Separate from LongSleeve; the extra word "Cuffed" names a different entry.
    /// </summary>
    public static GarmentComponent LongCuffedSleeve
    {
        get
        {
            if (__longCuffedSleeve == null)
            {
                __longCuffedSleeve = GetValue<GarmentComponent>("Long Cuffed Sleeve");
            }

            return __longCuffedSleeve;
        }
    }

    /// <summary>
    /// Base long entry.
    /// </summary>
    public static GarmentComponent LongSleeve
    {
        get
        {
            if (__longSleeve == null)
            {
                __longSleeve = GetValue<GarmentComponent>("Long Sleeve");
            }

            return __longSleeve;
        }
    }

    /// <summary>
    /// Cached in __muttonSleeve.
    /// </summary>
    public static GarmentComponent MuttonSleeve
    {
        get
        {
            if (__muttonSleeve == null)
            {
                __muttonSleeve = GetValue<GarmentComponent>("Mutton Sleeve");
            }

            return __muttonSleeve;
        }
    }

    /// <summary>
    /// An ordinary entry under a plural key, "No Sleeves", so a null check will not detect it.
    /// </summary>
    public static GarmentComponent NoSleeves
    {
        get
        {
            if (__noSleeves == null)
            {
                __noSleeves = GetValue<GarmentComponent>("No Sleeves");
            }

            return __noSleeves;
        }
    }

    /// <summary>
    /// Separate from PeasantSleevewithRuffleCuff.
    /// </summary>
    public static GarmentComponent PeasantSleeve
    {
        get
        {
            if (__peasantSleeve == null)
            {
                __peasantSleeve = GetValue<GarmentComponent>("Peasant Sleeve");
            }

            return __peasantSleeve;
        }
    }

    /// <summary>
    /// The key is "Peasant Sleeve with Ruffle Cuff", with a lower-case "with"; the property name
    /// runs it into the neighbouring words.
    /// </summary>
    public static GarmentComponent PeasantSleevewithRuffleCuff
    {
        get
        {
            if (__peasantSleevewithRuffleCuff == null)
            {
                __peasantSleevewithRuffleCuff = GetValue<GarmentComponent>("Peasant Sleeve with Ruffle Cuff");
            }

            return __peasantSleevewithRuffleCuff;
        }
    }

    /// <summary>
    /// Cached in __petalSleeve.
    /// </summary>
    public static GarmentComponent PetalSleeve
    {
        get
        {
            if (__petalSleeve == null)
            {
                __petalSleeve = GetValue<GarmentComponent>("Petal Sleeve");
            }

            return __petalSleeve;
        }
    }

    /// <summary>
    /// The key keeps "Pleated Drop" as two words.
    /// </summary>
    public static GarmentComponent PleatedDropSleeve
    {
        get
        {
            if (__pleatedDropSleeve == null)
            {
                __pleatedDropSleeve = GetValue<GarmentComponent>("Pleated Drop Sleeve");
            }

            return __pleatedDropSleeve;
        }
    }

    /// <summary>
    /// Separate from ShortSleeve.
    /// </summary>
    public static GarmentComponent ShortPuffedSleeve
    {
        get
        {
            if (__shortPuffedSleeve == null)
            {
                __shortPuffedSleeve = GetValue<GarmentComponent>("Short Puffed Sleeve");
            }

            return __shortPuffedSleeve;
        }
    }

    /// <summary>
    /// Base short entry; ShortPuffedSleeve is its own key.
    /// </summary>
    public static GarmentComponent ShortSleeve
    {
        get
        {
            if (__shortSleeve == null)
            {
                __shortSleeve = GetValue<GarmentComponent>("Short Sleeve");
            }

            return __shortSleeve;
        }
    }

    /// <summary>
    /// Cached in __slitSleeve.
    /// </summary>
    public static GarmentComponent SlitSleeve
    {
        get
        {
            if (__slitSleeve == null)
            {
                __slitSleeve = GetValue<GarmentComponent>("Slit Sleeve");
            }

            return __slitSleeve;
        }
    }

    /// <summary>
    /// The key writes "Three Quarter" as two spaced words with no hyphen.
    /// </summary>
    public static GarmentComponent ThreeQuarterPoetSleeve
    {
        get
        {
            if (__threeQuarterPoetSleeve == null)
            {
                __threeQuarterPoetSleeve = GetValue<GarmentComponent>("Three Quarter Poet Sleeve");
            }

            return __threeQuarterPoetSleeve;
        }
    }

    /// <summary>
    /// A plural key, "Tiered Sleeves"; it is not related to the tiered skirt entries.
    /// </summary>
    public static GarmentComponent TieredSleeves
    {
        get
        {
            if (__tieredSleeves == null)
            {
                __tieredSleeves = GetValue<GarmentComponent>("Tiered Sleeves");
            }

            return __tieredSleeves;
        }
    }
    #endregion

    /// <summary>
    /// Localization key built from the enum member name and the asset name. For example, a base
    /// instance named "Corset Bodice" yields "Bodice/Corset Bodice", because the base type always
    /// returns Bodice. A derived class that overrides type changes the prefix and so changes which
    /// localized term is read.
    /// </summary>
    public string termName => $"{type}/{name}";
    
    /// <summary>
    /// Plain-English prettyName, regardless of the active locale.
    /// </summary>
    public string PrettyNameUnlocalizedEnglishDefault =>
        !string.IsNullOrEmpty(prettyName) ? prettyName : name;

    /// <summary>
    /// Private but serialized, so it is set on the asset. Null or empty means "use the asset name"
    /// in both name properties, but a whitespace-only value counts as set and is shown as it is.
    /// </summary>
    [SerializeField] private string prettyName;
    
    // Localized title: the Content-table term for this asset, falling back to prettyName or the asset name.
    public string PrettyName => 
        LocalizedContent.Get(
            "Content", 
            termName,
            string.IsNullOrEmpty(prettyName) ? name : prettyName);
    /// <summary>
    /// Fallback used by GetMannequinMaterial when the chosen variant has no material of its own.
    /// </summary>
    public Material mannequinMaterial;
    /// <summary>
    /// Variants indexed from 0. Index 0 also backs PatternPanels and SketchedSprite, and every
    /// variant lookup needs at least one entry; a null list makes them throw.
    /// </summary>
    public List<GarmentComponentVariant> variations;
    /// <summary>
    /// Exposed through the Icon property.
    /// </summary>
    public Sprite icon;

    /// <summary>
    /// Serialized source for _addTagDict. Changes made at runtime are not seen by
    /// GetValueByAdditiveTag until OnEnable rebuilds the dictionary.
    /// </summary>
    public List<TagWeight> additiveTags;
    /// <summary>
    /// Built only by CreateTagDictionaries. It is null until OnEnable runs, and
    /// GetValueByAdditiveTag depends on it being set.
    /// </summary>
    private Dictionary<ItemTag, float> _addTagDict;
    
    /// <summary>
    /// Never indexes outside the list while it has entries. With 3 variations, index 5 logs a
    /// warning and returns variations[2], and index -1 returns variations[0].
    /// </summary>
    public GarmentComponentVariant GetVariant(int index)
    {
        return this.variations[this.ClampVariantIndex(index)];
    }

    /// <summary>
    /// Resolves the variant with the same clamp as GetVariant, so both agree on which slot a stored
    /// index means.
    /// </summary>
    public Material GetMannequinMaterial(int variantIndex)
    {
        // An out-of-range index logs the clamping warning here too, not only in GetVariant.
        GarmentComponentVariant variant = this.variations[this.ClampVariantIndex(variantIndex)];

        // Material is a UnityEngine.Object, so this uses Unity's overloaded comparison: an
        // unassigned or destroyed variant material counts as null and falls back to the
        // component-level material, which may itself be null.
        return variant.mannequinMaterial != null ? variant.mannequinMaterial : this.mannequinMaterial;
    }

    /// <summary>
    /// Shared by both variant lookups. It logs a warning on a bad index but still returns a value,
    /// so an asset with a wrong stored index keeps rendering with the nearest valid variant.
    /// </summary>
    private int ClampVariantIndex(int index)
    {
        // The check is inclusive at 0 and exclusive at Count. With Count 4, the indices 0 to 3
        // pass quietly and 4 warns.
        if (index < 0 || index >= this.variations.Count)
        {
            // Broken stored index — warn but don't crash mid-render.
            Debug.LogWarning(
                $"Variant index {index} out of range for {this.name} ({this.variations.Count} variations); clamping.");
        }

        // Mathf.Clamp tests the minimum first. With an empty list, index 0 becomes -1 and index -5
        // becomes 0, and the caller's list indexer then throws ArgumentOutOfRangeException either
        // way.
        return Mathf.Clamp(index, 0, this.variations.Count - 1);
    }

    /// <summary>
    /// Always reads variant 0 without the clamp, so an empty list throws here instead of warning.
    /// </summary>
    public List<PatternPanelDefinition> PatternPanels => this.variations[0].panels;
    /// <summary>
    /// Same fixed use of variant 0 as PatternPanels, with no bounds handling.
    /// </summary>
    public Texture2D SketchedSprite => this.variations[0].sketchedSprite;
    /// <summary>
    /// Plain pass-through of the serialized icon field.
    /// </summary>
    public Sprite Icon => this.icon;

    #region Public Notes
	/// <summary>
	/// Free text held on the asset as a public serialized field.
	/// </summary>
	public string notes;
    #endregion

    #region Virtual methods and properties
    /// <summary>
    /// Member names feed termName through ToString, so renaming a member changes every localization
    /// key built for that kind of component.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// The value returned by the base type property, so any class that does not override type
        /// reports Bodice.
        /// </summary>
        Bodice,
        Skirt,
        Sleeve,
        Collar
    }

    /// <summary>
    /// A getter only, with no backing field, so the value comes from the runtime class and cannot
    /// be set per asset.
    /// </summary>
    public virtual Type type
    {
        get { return Type.Bodice; }
    }
    #endregion
    
    // Dictionaries don't appear in the inspector so we have to create them manually
    protected override void OnEnable()
    {
        // Runs the ScriptableEnum setup before this class builds its own tag state.
        base.OnEnable();
        // Rebuilt on every enable, so editing additiveTags takes effect the next time the asset is
        // enabled.
        CreateTagDictionaries();
    }

    /// <summary>
    /// Turns the serialized list into a dictionary for constant-time lookup. For example, entries
    /// (A, 2), (A, 5) and (B, 0) produce a single entry A mapped to 2.
    /// </summary>
    private void CreateTagDictionaries()
    {
        // A new instance each time, so entries from a previous enable never linger.
        this._addTagDict = new Dictionary<ItemTag, float>();
        
        // A null additiveTags list throws here, which stops OnEnable after base.OnEnable has
        // already run.
        foreach (TagWeight tagData in this.additiveTags)
        {
            // Zero weights are left out because a missing tag already reads as 0 in
            // GetValueByAdditiveTag, so omitting them does not change any result.
            if (tagData.weight != 0)
            {
                // TryAdd keeps the first weight for a repeated tag and quietly ignores the rest,
                // instead of throwing as Add would.
                this._addTagDict.TryAdd(tagData.tag, tagData.weight);
            }
        }
    }
    
    /// <summary>
    /// Returns the additive weight stored for the tag, or 0 when the tag was absent, had weight 0,
    /// or lost out as a duplicate.
    /// </summary>
    public float GetValueByAdditiveTag(ItemTag itemTag)
    {
        // GetValueOrDefault throws if _addTagDict is still null, which happens when this is called
        // before OnEnable has built the dictionary.
        return this._addTagDict.GetValueOrDefault(itemTag, 0);
    }

    #region Backwards Compatibility
    /// <summary>
    /// The base class returns fixed text. A derived class must override this separately from type,
    /// because the two are not tied together.
    /// </summary>
    public virtual string GarmentComponentTypeName
    {
        // Returned for any instance whose class does not override the property, including plain
        // GarmentComponent assets.
        get { return "Unknown garment component type"; }
    }
    #endregion
}
