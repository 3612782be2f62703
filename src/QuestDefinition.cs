/*
 * Defines quest assets as values of a ScriptableEnum and gives code a named, cached handle to each
 * known quest plus an array of all of them. Every named property resolves its asset once by a
 * string key and keeps it in a protected static field, so later reads skip the lookup. Each quest
 * holds a giver character, an optional English name turned into a localized display name, a
 * budget, and two polymorphic requirement lists. Storylet requirements decide whether the quest
 * can be offered; completion requirements are filtered through ActiveRequirements against player
 * progress, and the helper methods mine them for display text and for tags, colors and fabric
 * types to seek or avoid. Most helpers read PlayerProgress.Current at call time, so their results
 * change as progress changes.
 */
using Framework;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Adds a Create menu entry so new quest assets can be made in the Unity editor; each such asset's
/// name is what termName builds its localization key from.
/// </summary>
[CreateAssetMenu(fileName = "Quest Definition", menuName = "Scriptable Enum/Quest Definition")]
public class QuestDefinition : ScriptableEnum
{
    /// <summary>
    /// Backing cache for AllQuestDefinitions; it stays null until the getter first runs.
    /// </summary>
    protected static QuestDefinition[] __allQuestDefinitions;
    public static new QuestDefinition[] AllQuestDefinitions
    {
        get
        {
            // The array is fetched only on the first read, and the same instance is returned
            // afterwards, so quest values GetValues would report later are not seen until this
            // field is cleared, and any caller that writes into the returned array changes it for
            // every later caller.
            if (__allQuestDefinitions == null)
                __allQuestDefinitions = ScriptableEnum.GetValues<QuestDefinition>();
            return __allQuestDefinitions;
        }
    }


    /// <summary>
    /// Every named accessor below follows one pattern: a protected static backing field and a
    /// getter that resolves the asset through ScriptableEnum.GetValue with a string key and stores
    /// it for reuse.
    /// </summary>
    protected static QuestDefinition __adoraArtShow;
    public static QuestDefinition AdoraArtShow
    {
        get
        {
            // The field is tested for null before each lookup, so a key that resolves to null is
            // not remembered and the lookup is repeated on every read until it yields an asset.
            if (__adoraArtShow == null)
                __adoraArtShow = ScriptableEnum.GetValue<QuestDefinition>("AdoraArtShow");
            return __adoraArtShow;
        }
    }

    /// <summary>
    /// Accessors are independent: reading one neither fills nor relies on any other backing field
    /// or on AllQuestDefinitions.
    /// </summary>
    protected static QuestDefinition __adoraCoronation;
    public static QuestDefinition AdoraCoronation
    {
        get
        {
            if (__adoraCoronation == null)
                __adoraCoronation = ScriptableEnum.GetValue<QuestDefinition>("AdoraCoronation");
            return __adoraCoronation;
        }
    }

    protected static QuestDefinition __adoraHeist;
    public static QuestDefinition AdoraHeist
    {
        get
        {
            if (__adoraHeist == null)
                __adoraHeist = ScriptableEnum.GetValue<QuestDefinition>("AdoraHeist");
            return __adoraHeist;
        }
    }

    protected static QuestDefinition __adoraSport;
    public static QuestDefinition AdoraSport
    {
        get
        {
            if (__adoraSport == null)
                __adoraSport = ScriptableEnum.GetValue<QuestDefinition>("AdoraSport");
            return __adoraSport;
        }
    }

    protected static QuestDefinition __adoraStargazing;
    public static QuestDefinition AdoraStargazing
    {
        get
        {
            if (__adoraStargazing == null)
                __adoraStargazing = ScriptableEnum.GetValue<QuestDefinition>("AdoraStargazing");
            return __adoraStargazing;
        }
    }

    protected static QuestDefinition __aliceHedgeMaze;
    public static QuestDefinition AliceHedgeMaze
    {
        get
        {
            if (__aliceHedgeMaze == null)
                __aliceHedgeMaze = ScriptableEnum.GetValue<QuestDefinition>("AliceHedgeMaze");
            return __aliceHedgeMaze;
        }
    }

    protected static QuestDefinition __aliceSeance;
    public static QuestDefinition AliceSeance
    {
        get
        {
            if (__aliceSeance == null)
                __aliceSeance = ScriptableEnum.GetValue<QuestDefinition>("AliceSeance");
            return __aliceSeance;
        }
    }

    protected static QuestDefinition __aliceSport;
    public static QuestDefinition AliceSport
    {
        get
        {
            if (__aliceSport == null)
                __aliceSport = ScriptableEnum.GetValue<QuestDefinition>("AliceSport");
            return __aliceSport;
        }
    }

    protected static QuestDefinition __aliceStudy;
    public static QuestDefinition AliceStudy
    {
        get
        {
            if (__aliceStudy == null)
                __aliceStudy = ScriptableEnum.GetValue<QuestDefinition>("AliceStudy");
            return __aliceStudy;
        }
    }

    protected static QuestDefinition __aliceSummerBall;
    public static QuestDefinition AliceSummerBall
    {
        get
        {
            if (__aliceSummerBall == null)
                __aliceSummerBall = ScriptableEnum.GetValue<QuestDefinition>("AliceSummerBall");
            return __aliceSummerBall;
        }
    }

    protected static QuestDefinition __dorothyBerty;
    public static QuestDefinition DorothyBerty
    {
        get
        {
            if (__dorothyBerty == null)
                __dorothyBerty = ScriptableEnum.GetValue<QuestDefinition>("DorothyBerty");
            return __dorothyBerty;
        }
    }

    protected static QuestDefinition __dorothyGossip;
    public static QuestDefinition DorothyGossip
    {
        get
        {
            if (__dorothyGossip == null)
                __dorothyGossip = ScriptableEnum.GetValue<QuestDefinition>("DorothyGossip");
            return __dorothyGossip;
        }
    }

    protected static QuestDefinition __dorothyHedgeMaze;
    public static QuestDefinition DorothyHedgeMaze
    {
        get
        {
            if (__dorothyHedgeMaze == null)
                __dorothyHedgeMaze = ScriptableEnum.GetValue<QuestDefinition>("DorothyHedgeMaze");
            return __dorothyHedgeMaze;
        }
    }

    protected static QuestDefinition __dorothyOperaGala;
    public static QuestDefinition DorothyOperaGala
    {
        get
        {
            if (__dorothyOperaGala == null)
                __dorothyOperaGala = ScriptableEnum.GetValue<QuestDefinition>("DorothyOperaGala");
            return __dorothyOperaGala;
        }
    }

    protected static QuestDefinition __dorothyPetShow;
    public static QuestDefinition DorothyPetShow
    {
        get
        {
            if (__dorothyPetShow == null)
                __dorothyPetShow = ScriptableEnum.GetValue<QuestDefinition>("DorothyPetShow");
            return __dorothyPetShow;
        }
    }

    protected static QuestDefinition __edithBiographer;
    public static QuestDefinition EdithBiographer
    {
        get
        {
            if (__edithBiographer == null)
                __edithBiographer = ScriptableEnum.GetValue<QuestDefinition>("EdithBiographer");
            return __edithBiographer;
        }
    }

    protected static QuestDefinition __edithFirebird;
    public static QuestDefinition EdithFirebird
    {
        get
        {
            if (__edithFirebird == null)
                __edithFirebird = ScriptableEnum.GetValue<QuestDefinition>("EdithFirebird");
            return __edithFirebird;
        }
    }

    protected static QuestDefinition __edithFutureCareer;
    public static QuestDefinition EdithFutureCareer
    {
        get
        {
            if (__edithFutureCareer == null)
                __edithFutureCareer = ScriptableEnum.GetValue<QuestDefinition>("EdithFutureCareer");
            return __edithFutureCareer;
        }
    }

    protected static QuestDefinition __edithMarketFair;
    public static QuestDefinition EdithMarketFair
    {
        get
        {
            if (__edithMarketFair == null)
                __edithMarketFair = ScriptableEnum.GetValue<QuestDefinition>("EdithMarketFair");
            return __edithMarketFair;
        }
    }

    protected static QuestDefinition __edithOperaGala;
    public static QuestDefinition EdithOperaGala
    {
        get
        {
            if (__edithOperaGala == null)
                __edithOperaGala = ScriptableEnum.GetValue<QuestDefinition>("EdithOperaGala");
            return __edithOperaGala;
        }
    }

    /// <summary>
    /// Resolved like the rest; whether this value also appears in AllQuestDefinitions depends only
    /// on what GetValues returns, not on the existence of this property.
    /// </summary>
    protected static QuestDefinition __exampleQuest;
    public static QuestDefinition ExampleQuest
    {
        get
        {
            if (__exampleQuest == null)
                __exampleQuest = ScriptableEnum.GetValue<QuestDefinition>("ExampleQuest");
            return __exampleQuest;
        }
    }

    protected static QuestDefinition __fionaBaking;
    public static QuestDefinition FionaBaking
    {
        get
        {
            if (__fionaBaking == null)
                __fionaBaking = ScriptableEnum.GetValue<QuestDefinition>("FionaBaking");
            return __fionaBaking;
        }
    }

    protected static QuestDefinition __fionaFakeInterview;
    public static QuestDefinition FionaFakeInterview
    {
        get
        {
            if (__fionaFakeInterview == null)
                __fionaFakeInterview = ScriptableEnum.GetValue<QuestDefinition>("FionaFakeInterview");
            return __fionaFakeInterview;
        }
    }

    protected static QuestDefinition __fionaFlowerSale;
    public static QuestDefinition FionaFlowerSale
    {
        get
        {
            if (__fionaFlowerSale == null)
                __fionaFlowerSale = ScriptableEnum.GetValue<QuestDefinition>("FionaFlowerSale");
            return __fionaFlowerSale;
        }
    }

    protected static QuestDefinition __fionaHedgeMaze;
    public static QuestDefinition FionaHedgeMaze
    {
        get
        {
            if (__fionaHedgeMaze == null)
                __fionaHedgeMaze = ScriptableEnum.GetValue<QuestDefinition>("FionaHedgeMaze");
            return __fionaHedgeMaze;
        }
    }

    protected static QuestDefinition __fionaMarketFair;
    public static QuestDefinition FionaMarketFair
    {
        get
        {
            if (__fionaMarketFair == null)
                __fionaMarketFair = ScriptableEnum.GetValue<QuestDefinition>("FionaMarketFair");
            return __fionaMarketFair;
        }
    }

    protected static QuestDefinition __fionaOperaGala;
    public static QuestDefinition FionaOperaGala
    {
        get
        {
            if (__fionaOperaGala == null)
                __fionaOperaGala = ScriptableEnum.GetValue<QuestDefinition>("FionaOperaGala");
            return __fionaOperaGala;
        }
    }

    protected static QuestDefinition __fionaPetShow;
    public static QuestDefinition FionaPetShow
    {
        get
        {
            if (__fionaPetShow == null)
                __fionaPetShow = ScriptableEnum.GetValue<QuestDefinition>("FionaPetShow");
            return __fionaPetShow;
        }
    }

    protected static QuestDefinition __fionaVeggieEmpire;
    public static QuestDefinition FionaVeggieEmpire
    {
        get
        {
            if (__fionaVeggieEmpire == null)
                __fionaVeggieEmpire = ScriptableEnum.GetValue<QuestDefinition>("FionaVeggieEmpire");
            return __fionaVeggieEmpire;
        }
    }

    /// <summary>
    /// These handles are conveniences only; IsGiftQuest does not consult them but instead scans
    /// each character's giftQuest reference.
    /// </summary>
    protected static QuestDefinition __aliceGiftQuest;
    public static QuestDefinition AliceGiftQuest
    {
        get
        {
            if (__aliceGiftQuest == null)
                __aliceGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("AliceGiftQuest");
            return __aliceGiftQuest;
        }
    }

    protected static QuestDefinition __dorothyGiftQuest;
    public static QuestDefinition DorothyGiftQuest
    {
        get
        {
            if (__dorothyGiftQuest == null)
                __dorothyGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("DorothyGiftQuest");
            return __dorothyGiftQuest;
        }
    }

    protected static QuestDefinition __edithGiftQuest;
    public static QuestDefinition EdithGiftQuest
    {
        get
        {
            if (__edithGiftQuest == null)
                __edithGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("EdithGiftQuest");
            return __edithGiftQuest;
        }
    }

    protected static QuestDefinition __finalQuest;
    public static QuestDefinition FinalQuest
    {
        get
        {
            if (__finalQuest == null)
                __finalQuest = ScriptableEnum.GetValue<QuestDefinition>("FinalQuest");
            return __finalQuest;
        }
    }

    protected static QuestDefinition __fionaGiftQuest;
    public static QuestDefinition FionaGiftQuest
    {
        get
        {
            if (__fionaGiftQuest == null)
                __fionaGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("FionaGiftQuest");
            return __fionaGiftQuest;
        }
    }

    protected static QuestDefinition __marieGiftQuest;
    public static QuestDefinition MarieGiftQuest
    {
        get
        {
            if (__marieGiftQuest == null)
                __marieGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("MarieGiftQuest");
            return __marieGiftQuest;
        }
    }

    protected static QuestDefinition __princessGiftQuest;
    public static QuestDefinition PrincessGiftQuest
    {
        get
        {
            if (__princessGiftQuest == null)
                __princessGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("PrincessGiftQuest");
            return __princessGiftQuest;
        }
    }

    protected static QuestDefinition __priyaGiftQuest;
    public static QuestDefinition PriyaGiftQuest
    {
        get
        {
            if (__priyaGiftQuest == null)
                __priyaGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("PriyaGiftQuest");
            return __priyaGiftQuest;
        }
    }

    protected static QuestDefinition __prudenceGiftQuest;
    public static QuestDefinition PrudenceGiftQuest
    {
        get
        {
            if (__prudenceGiftQuest == null)
                __prudenceGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("PrudenceGiftQuest");
            return __prudenceGiftQuest;
        }
    }

    protected static QuestDefinition __roseGiftQuest;
    public static QuestDefinition RoseGiftQuest
    {
        get
        {
            if (__roseGiftQuest == null)
                __roseGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("RoseGiftQuest");
            return __roseGiftQuest;
        }
    }

    protected static QuestDefinition __vivianGiftQuest;
    public static QuestDefinition VivianGiftQuest
    {
        get
        {
            if (__vivianGiftQuest == null)
                __vivianGiftQuest = ScriptableEnum.GetValue<QuestDefinition>("VivianGiftQuest");
            return __vivianGiftQuest;
        }
    }

    protected static QuestDefinition __marieCoronation;
    public static QuestDefinition MarieCoronation
    {
        get
        {
            if (__marieCoronation == null)
                __marieCoronation = ScriptableEnum.GetValue<QuestDefinition>("MarieCoronation");
            return __marieCoronation;
        }
    }

    protected static QuestDefinition __marieDukeWedding;
    public static QuestDefinition MarieDukeWedding
    {
        get
        {
            if (__marieDukeWedding == null)
                __marieDukeWedding = ScriptableEnum.GetValue<QuestDefinition>("MarieDukeWedding");
            return __marieDukeWedding;
        }
    }

    protected static QuestDefinition __marieFuneral;
    public static QuestDefinition MarieFuneral
    {
        get
        {
            if (__marieFuneral == null)
                __marieFuneral = ScriptableEnum.GetValue<QuestDefinition>("MarieFuneral");
            return __marieFuneral;
        }
    }

    protected static QuestDefinition __marieGoat;
    public static QuestDefinition MarieGoat
    {
        get
        {
            if (__marieGoat == null)
                __marieGoat = ScriptableEnum.GetValue<QuestDefinition>("MarieGoat");
            return __marieGoat;
        }
    }

    protected static QuestDefinition __mariePoeticMuse;
    public static QuestDefinition MariePoeticMuse
    {
        get
        {
            if (__mariePoeticMuse == null)
                __mariePoeticMuse = ScriptableEnum.GetValue<QuestDefinition>("MariePoeticMuse");
            return __mariePoeticMuse;
        }
    }

    protected static QuestDefinition __marieSpringFete;
    public static QuestDefinition MarieSpringFete
    {
        get
        {
            if (__marieSpringFete == null)
                __marieSpringFete = ScriptableEnum.GetValue<QuestDefinition>("MarieSpringFete");
            return __marieSpringFete;
        }
    }

    protected static QuestDefinition __priyaArtRetreat;
    public static QuestDefinition PriyaArtRetreat
    {
        get
        {
            if (__priyaArtRetreat == null)
                __priyaArtRetreat = ScriptableEnum.GetValue<QuestDefinition>("PriyaArtRetreat");
            return __priyaArtRetreat;
        }
    }

    protected static QuestDefinition __priyaArtShow;
    public static QuestDefinition PriyaArtShow
    {
        get
        {
            if (__priyaArtShow == null)
                __priyaArtShow = ScriptableEnum.GetValue<QuestDefinition>("PriyaArtShow");
            return __priyaArtShow;
        }
    }

    protected static QuestDefinition __priyaDukeWedding;
    public static QuestDefinition PriyaDukeWedding
    {
        get
        {
            if (__priyaDukeWedding == null)
                __priyaDukeWedding = ScriptableEnum.GetValue<QuestDefinition>("PriyaDukeWedding");
            return __priyaDukeWedding;
        }
    }

    protected static QuestDefinition __priyaFuneral;
    public static QuestDefinition PriyaFuneral
    {
        get
        {
            if (__priyaFuneral == null)
                __priyaFuneral = ScriptableEnum.GetValue<QuestDefinition>("PriyaFuneral");
            return __priyaFuneral;
        }
    }

    protected static QuestDefinition __priyaOwnWedding;
    public static QuestDefinition PriyaOwnWedding
    {
        get
        {
            if (__priyaOwnWedding == null)
                __priyaOwnWedding = ScriptableEnum.GetValue<QuestDefinition>("PriyaOwnWedding");
            return __priyaOwnWedding;
        }
    }

    protected static QuestDefinition __priyaStargazing;
    public static QuestDefinition PriyaStargazing
    {
        get
        {
            if (__priyaStargazing == null)
                __priyaStargazing = ScriptableEnum.GetValue<QuestDefinition>("PriyaStargazing");
            return __priyaStargazing;
        }
    }

    protected static QuestDefinition __prudenceDukeWedding;
    public static QuestDefinition PrudenceDukeWedding
    {
        get
        {
            if (__prudenceDukeWedding == null)
                __prudenceDukeWedding = ScriptableEnum.GetValue<QuestDefinition>("PrudenceDukeWedding");
            return __prudenceDukeWedding;
        }
    }

    protected static QuestDefinition __prudenceFuneral;
    public static QuestDefinition PrudenceFuneral
    {
        get
        {
            if (__prudenceFuneral == null)
                __prudenceFuneral = ScriptableEnum.GetValue<QuestDefinition>("PrudenceFuneral");
            return __prudenceFuneral;
        }
    }

    protected static QuestDefinition __prudenceLeaving;
    public static QuestDefinition PrudenceLeaving
    {
        get
        {
            if (__prudenceLeaving == null)
                __prudenceLeaving = ScriptableEnum.GetValue<QuestDefinition>("PrudenceLeaving");
            return __prudenceLeaving;
        }
    }

    protected static QuestDefinition __prudenceModest;
    public static QuestDefinition PrudenceModest
    {
        get
        {
            if (__prudenceModest == null)
                __prudenceModest = ScriptableEnum.GetValue<QuestDefinition>("PrudenceModest");
            return __prudenceModest;
        }
    }

    protected static QuestDefinition __prudenceOwnWedding;
    public static QuestDefinition PrudenceOwnWedding
    {
        get
        {
            if (__prudenceOwnWedding == null)
                __prudenceOwnWedding = ScriptableEnum.GetValue<QuestDefinition>("PrudenceOwnWedding");
            return __prudenceOwnWedding;
        }
    }

    protected static QuestDefinition __prudenceSecretGalleryVisit;
    public static QuestDefinition PrudenceSecretGalleryVisit
    {
        get
        {
            if (__prudenceSecretGalleryVisit == null)
                __prudenceSecretGalleryVisit = ScriptableEnum.GetValue<QuestDefinition>("PrudenceSecretGalleryVisit");
            return __prudenceSecretGalleryVisit;
        }
    }

    protected static QuestDefinition __prudenceSpringFete;
    public static QuestDefinition PrudenceSpringFete
    {
        get
        {
            if (__prudenceSpringFete == null)
                __prudenceSpringFete = ScriptableEnum.GetValue<QuestDefinition>("PrudenceSpringFete");
            return __prudenceSpringFete;
        }
    }

    protected static QuestDefinition __quest0;
    public static QuestDefinition Quest0
    {
        get
        {
            if (__quest0 == null)
                __quest0 = ScriptableEnum.GetValue<QuestDefinition>("Quest0");
            return __quest0;
        }
    }

    /// <summary>
    /// AreStoryletRequirementsMet makes no exception for this value: once it appears in
    /// completedQuests it fails the storylet check like any other quest.
    /// </summary>
    protected static QuestDefinition __repeatingQuest;
    public static QuestDefinition RepeatingQuest
    {
        get
        {
            if (__repeatingQuest == null)
                __repeatingQuest = ScriptableEnum.GetValue<QuestDefinition>("RepeatingQuest");
            return __repeatingQuest;
        }
    }

    protected static QuestDefinition __roseConference;
    public static QuestDefinition RoseConference
    {
        get
        {
            if (__roseConference == null)
                __roseConference = ScriptableEnum.GetValue<QuestDefinition>("RoseConference");
            return __roseConference;
        }
    }

    protected static QuestDefinition __roseKnight;
    public static QuestDefinition RoseKnight
    {
        get
        {
            if (__roseKnight == null)
                __roseKnight = ScriptableEnum.GetValue<QuestDefinition>("RoseKnight");
            return __roseKnight;
        }
    }

    protected static QuestDefinition __roseOvertime;
    public static QuestDefinition RoseOvertime
    {
        get
        {
            if (__roseOvertime == null)
                __roseOvertime = ScriptableEnum.GetValue<QuestDefinition>("RoseOvertime");
            return __roseOvertime;
        }
    }

    protected static QuestDefinition __roseSummerBall;
    public static QuestDefinition RoseSummerBall
    {
        get
        {
            if (__roseSummerBall == null)
                __roseSummerBall = ScriptableEnum.GetValue<QuestDefinition>("RoseSummerBall");
            return __roseSummerBall;
        }
    }

    protected static QuestDefinition __roseWork;
    public static QuestDefinition RoseWork
    {
        get
        {
            if (__roseWork == null)
                __roseWork = ScriptableEnum.GetValue<QuestDefinition>("RoseWork");
            return __roseWork;
        }
    }

    protected static QuestDefinition __adoraEtiquette;
    public static QuestDefinition AdoraEtiquette
    {
        get
        {
            if (__adoraEtiquette == null)
                __adoraEtiquette = ScriptableEnum.GetValue<QuestDefinition>("AdoraEtiquette");
            return __adoraEtiquette;
        }
    }

    protected static QuestDefinition __adoraTranslate;
    public static QuestDefinition AdoraTranslate
    {
        get
        {
            if (__adoraTranslate == null)
                __adoraTranslate = ScriptableEnum.GetValue<QuestDefinition>("AdoraTranslate");
            return __adoraTranslate;
        }
    }

    protected static QuestDefinition __aliceFamily;
    public static QuestDefinition AliceFamily
    {
        get
        {
            if (__aliceFamily == null)
                __aliceFamily = ScriptableEnum.GetValue<QuestDefinition>("AliceFamily");
            return __aliceFamily;
        }
    }

    protected static QuestDefinition __aliceKroq;
    public static QuestDefinition AliceKroq
    {
        get
        {
            if (__aliceKroq == null)
                __aliceKroq = ScriptableEnum.GetValue<QuestDefinition>("AliceKroq");
            return __aliceKroq;
        }
    }

    protected static QuestDefinition __aliceSelafie;
    public static QuestDefinition AliceSelafie
    {
        get
        {
            if (__aliceSelafie == null)
                __aliceSelafie = ScriptableEnum.GetValue<QuestDefinition>("AliceSelafie");
            return __aliceSelafie;
        }
    }

    protected static QuestDefinition __dorothyAliens;
    public static QuestDefinition DorothyAliens
    {
        get
        {
            if (__dorothyAliens == null)
                __dorothyAliens = ScriptableEnum.GetValue<QuestDefinition>("DorothyAliens");
            return __dorothyAliens;
        }
    }

    protected static QuestDefinition __dorothyDetective;
    public static QuestDefinition DorothyDetective
    {
        get
        {
            if (__dorothyDetective == null)
                __dorothyDetective = ScriptableEnum.GetValue<QuestDefinition>("DorothyDetective");
            return __dorothyDetective;
        }
    }

    protected static QuestDefinition __edithGraveVisit;
    public static QuestDefinition EdithGraveVisit
    {
        get
        {
            if (__edithGraveVisit == null)
                __edithGraveVisit = ScriptableEnum.GetValue<QuestDefinition>("EdithGraveVisit");
            return __edithGraveVisit;
        }
    }

    protected static QuestDefinition __edithPigeonCat;
    public static QuestDefinition EdithPigeonCat
    {
        get
        {
            if (__edithPigeonCat == null)
                __edithPigeonCat = ScriptableEnum.GetValue<QuestDefinition>("EdithPigeonCat");
            return __edithPigeonCat;
        }
    }

    protected static QuestDefinition __edithRomanceReader;
    public static QuestDefinition EdithRomanceReader
    {
        get
        {
            if (__edithRomanceReader == null)
                __edithRomanceReader = ScriptableEnum.GetValue<QuestDefinition>("EdithRomanceReader");
            return __edithRomanceReader;
        }
    }

    /// <summary>
    /// The lookup string matches the property name character for character; renaming the property
    /// does not change the string, and only the string decides which value is resolved.
    /// </summary>
    protected static QuestDefinition __marieVistor;
    public static QuestDefinition MarieVistor
    {
        get
        {
            if (__marieVistor == null)
                __marieVistor = ScriptableEnum.GetValue<QuestDefinition>("MarieVistor");
            return __marieVistor;
        }
    }

    protected static QuestDefinition __priyaBrotherlyWoes;
    public static QuestDefinition PriyaBrotherlyWoes
    {
        get
        {
            if (__priyaBrotherlyWoes == null)
                __priyaBrotherlyWoes = ScriptableEnum.GetValue<QuestDefinition>("PriyaBrotherlyWoes");
            return __priyaBrotherlyWoes;
        }
    }

    protected static QuestDefinition __priyaNewAesthetic;
    public static QuestDefinition PriyaNewAesthetic
    {
        get
        {
            if (__priyaNewAesthetic == null)
                __priyaNewAesthetic = ScriptableEnum.GetValue<QuestDefinition>("PriyaNewAesthetic");
            return __priyaNewAesthetic;
        }
    }

    protected static QuestDefinition __priyaUnusualCommission;
    public static QuestDefinition PriyaUnusualCommission
    {
        get
        {
            if (__priyaUnusualCommission == null)
                __priyaUnusualCommission = ScriptableEnum.GetValue<QuestDefinition>("PriyaUnusualCommission");
            return __priyaUnusualCommission;
        }
    }

    protected static QuestDefinition __prudenceHaughtyAux;
    public static QuestDefinition PrudenceHaughtyAux
    {
        get
        {
            if (__prudenceHaughtyAux == null)
                __prudenceHaughtyAux = ScriptableEnum.GetValue<QuestDefinition>("PrudenceHaughtyAux");
            return __prudenceHaughtyAux;
        }
    }

    protected static QuestDefinition __prudenceSickNieceAux;
    public static QuestDefinition PrudenceSickNieceAux
    {
        get
        {
            if (__prudenceSickNieceAux == null)
                __prudenceSickNieceAux = ScriptableEnum.GetValue<QuestDefinition>("PrudenceSickNieceAux");
            return __prudenceSickNieceAux;
        }
    }

    protected static QuestDefinition __roseMouse;
    public static QuestDefinition RoseMouse
    {
        get
        {
            if (__roseMouse == null)
                __roseMouse = ScriptableEnum.GetValue<QuestDefinition>("RoseMouse");
            return __roseMouse;
        }
    }

    protected static QuestDefinition __roseTombRaider;
    public static QuestDefinition RoseTombRaider
    {
        get
        {
            if (__roseTombRaider == null)
                __roseTombRaider = ScriptableEnum.GetValue<QuestDefinition>("RoseTombRaider");
            return __roseTombRaider;
        }
    }

    protected static QuestDefinition __vivianPet;
    public static QuestDefinition VivianPet
    {
        get
        {
            if (__vivianPet == null)
                __vivianPet = ScriptableEnum.GetValue<QuestDefinition>("VivianPet");
            return __vivianPet;
        }
    }

    protected static QuestDefinition __vivianStain;
    public static QuestDefinition VivianStain
    {
        get
        {
            if (__vivianStain == null)
                __vivianStain = ScriptableEnum.GetValue<QuestDefinition>("VivianStain");
            return __vivianStain;
        }
    }

    protected static QuestDefinition __vivianArtShow;
    public static QuestDefinition VivianArtShow
    {
        get
        {
            if (__vivianArtShow == null)
                __vivianArtShow = ScriptableEnum.GetValue<QuestDefinition>("VivianArtShow");
            return __vivianArtShow;
        }
    }

    protected static QuestDefinition __vivianCat;
    public static QuestDefinition VivianCat
    {
        get
        {
            if (__vivianCat == null)
                __vivianCat = ScriptableEnum.GetValue<QuestDefinition>("VivianCat");
            return __vivianCat;
        }
    }

    protected static QuestDefinition __vivianCoronation;
    public static QuestDefinition VivianCoronation
    {
        get
        {
            if (__vivianCoronation == null)
                __vivianCoronation = ScriptableEnum.GetValue<QuestDefinition>("VivianCoronation");
            return __vivianCoronation;
        }
    }

    protected static QuestDefinition __vivianSeance;
    public static QuestDefinition VivianSeance
    {
        get
        {
            if (__vivianSeance == null)
                __vivianSeance = ScriptableEnum.GetValue<QuestDefinition>("VivianSeance");
            return __vivianSeance;
        }
    }

    protected static QuestDefinition __vivianStargazing;
    public static QuestDefinition VivianStargazing
    {
        get
        {
            if (__vivianStargazing == null)
                __vivianStargazing = ScriptableEnum.GetValue<QuestDefinition>("VivianStargazing");
            return __vivianStargazing;
        }
    }

    /// <summary>
    /// Because the backing fields are static, one successful lookup serves every caller and every
    /// QuestDefinition instance.
    /// </summary>
    protected static QuestDefinition __priyaGardenPartyDemo;
    public static QuestDefinition PriyaGardenPartyDemo
    {
        get
        {
            if (__priyaGardenPartyDemo == null)
                __priyaGardenPartyDemo = ScriptableEnum.GetValue<QuestDefinition>("PriyaGardenPartyDemo");
            return __priyaGardenPartyDemo;
        }
    }

    protected static QuestDefinition __prudenceFundraiserDemo;
    public static QuestDefinition PrudenceFundraiserDemo
    {
        get
        {
            if (__prudenceFundraiserDemo == null)
                __prudenceFundraiserDemo = ScriptableEnum.GetValue<QuestDefinition>("PrudenceFundraiserDemo");
            return __prudenceFundraiserDemo;
        }
    }

    protected static QuestDefinition __roseChildrenReadingDemo;
    public static QuestDefinition RoseChildrenReadingDemo
    {
        get
        {
            if (__roseChildrenReadingDemo == null)
                __roseChildrenReadingDemo = ScriptableEnum.GetValue<QuestDefinition>("RoseChildrenReadingDemo");
            return __roseChildrenReadingDemo;
        }
    }

    protected static QuestDefinition __roseFundraiserDemo;
    public static QuestDefinition RoseFundraiserDemo
    {
        get
        {
            if (__roseFundraiserDemo == null)
                __roseFundraiserDemo = ScriptableEnum.GetValue<QuestDefinition>("RoseFundraiserDemo");
            return __roseFundraiserDemo;
        }
    }

    /// <summary>
    /// Last of the named accessors; AllQuestDefinitions gets its array from GetValues, not from
    /// these properties, so a quest can exist without an entry here.
    /// </summary>
    protected static QuestDefinition __roseWorkwearDemo;
    public static QuestDefinition RoseWorkwearDemo
    {
        get
        {
            if (__roseWorkwearDemo == null)
                __roseWorkwearDemo = ScriptableEnum.GetValue<QuestDefinition>("RoseWorkwearDemo");
            return __roseWorkwearDemo;
        }
    }

    /// <summary>
    /// Character whose PrettyName CharacterName returns; it must be assigned before CharacterName
    /// is read, because that getter dereferences it without a null check.
    /// </summary>
    public CharacterDefinition questGiverCharacter;

    /// <summary>
    /// Localization key built from the asset name, e.g. an asset named RoseWork gives
    /// Quest/RoseWork; renaming the asset changes the key and so which localized entry PrettyName
    /// asks for.
    /// </summary>
    public string termName { get { return "Quest/" + this.name; } }

    /// <summary>
    /// Optional English display name set on the asset; when it is left empty the asset name stands
    /// in.
    /// </summary>
    [SerializeField] string prettyName;
    public int budget;

    /// <summary>
    /// Requirements used by ActiveRequirements and every helper that derives the star list, tags,
    /// colors or fabric types; SerializeReference lets the list hold instances of different
    /// QuestRequirement subclasses, and ActiveRequirements skips any null entries.
    /// </summary>
    [Header("Completion Requirements")]
    [SerializeReference, EditableReference]
    public List<QuestRequirement> completionRequirements = new List<QuestRequirement>();

    /// <summary>
    /// Gating conditions used by AreStoryletRequirementsMet and GetFailedReq; all of them must pass
    /// for the quest to be offered.
    /// </summary>
    [Header("Storylet Requirements")]
    [SerializeReference, EditableReference]
    public List<StoryletRequirement> requirements = new List<StoryletRequirement>();

    /// <summary>English fallback name.</summary>
    public string PrettyNameUnlocalizedEnglishDefault
    {
        get
        {
            // IsNullOrEmpty sends both a null and an empty prettyName to the asset-name fallback,
            // while a whitespace-only prettyName is returned unchanged.
            if (!string.IsNullOrEmpty(this.prettyName))
                return this.prettyName;
            else
                return this.name;
        }
    }

    /// <summary>Localized pretty name.</summary>
    public string PrettyName
    {
        get
        {
            // In cheat mode the asset name is appended so the underlying asset can be identified,
            // e.g. a lookup result of Summer Ball on asset RoseSummerBall becomes Summer Ball
            // (RoseSummerBall).
            if (GameManager.CheatsEnabled)
                return LocalizedContent.Get("Content", this.termName, this.PrettyNameUnlocalizedEnglishDefault) + " (" + this.name + ")";
            else
                return LocalizedContent.Get("Content", this.termName, this.PrettyNameUnlocalizedEnglishDefault);
        }
    }

    /// <summary>
    /// Reads the giver's display name on every access; nothing is cached here, so it always
    /// reflects the character's current PrettyName.
    /// </summary>
    public string CharacterName
    {
        get { return this.questGiverCharacter.PrettyName; }
    }

    /// <summary>
    /// True only when this quest is not yet completed and every storylet requirement passes; with
    /// an empty requirements list, any uncompleted quest qualifies.
    /// </summary>
    public bool AreStoryletRequirementsMet(PlayerProgress progress)
    {
        // The completion check runs first, so a finished quest is rejected without evaluating any
        // requirement; the predicate matches entries whose questDefinition is this very asset.
        if (progress.completedQuests.Contains(q => q.questDefinition == this))
            return false;

        // Stops at the first failing requirement, so later entries are never evaluated and list
        // order decides which IsMet calls actually happen.
        foreach (var req in this.requirements)
        {
            if (!req.IsMet(progress))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the first requirement, in list order, whose IsMet fails, or null when all pass; it
    /// skips the completed-quest check, so for a completed quest it can return null while
    /// AreStoryletRequirementsMet returns false.
    /// </summary>
    public StoryletRequirement GetFailedReq(PlayerProgress progress)
    {
        foreach (var req in this.requirements)
        {
            if (!req.IsMet(progress))
                return req;
        }
        return null;
    }

    /// <summary>
    /// Lazy iterator: nothing runs until enumeration, and each new enumeration calls Applies again,
    /// so the result tracks the progress passed in at that moment and can change between two
    /// passes.
    /// </summary>
    public IEnumerable<QuestRequirement> ActiveRequirements(PlayerProgress progress)
    {
        foreach (var req in this.completionRequirements)
        {
            // The null test comes first so Applies is never called on an empty list slot.
            if (req != null && req.Applies(progress))
                yield return req;
        }
    }

    /// <summary>
    /// Builds one line per active completion requirement for the sketchbook display, in the order
    /// the requirements are listed.
    /// </summary>
    public string GetRequirementsString()
    {
        // Progress is read once, so every line in one result is judged against the same state.
        PlayerProgress progress = PlayerProgress.Current;
        StringBuilder sb = new StringBuilder();
        foreach (var req in this.ActiveRequirements(progress))
        {
            // Each line starts with a rich-text star sprite tag followed by the requirement's own
            // display text.
            sb.AppendLine("<sprite name=star> " + req.GetSketchbookDisplayString());
        }
        // TrimEnd drops the newline AppendLine leaves after the last entry; with no active
        // requirements the result is an empty string.
        return sb.ToString().TrimEnd();
    }

    /// <summary>
    /// Collects the distinct tags of active TagScoreRequirement entries in first-seen order,
    /// whatever their comparison type; other requirement kinds and entries without a tag are
    /// ignored.
    /// </summary>
    public List<ItemTag> GetQuestTags()
    {
        var tags = new List<ItemTag>();
        foreach (var activeReq in this.ActiveRequirements(PlayerProgress.Current))
        {
            var req = activeReq as TagScoreRequirement;
            // The Contains check keeps the list free of repeats: two active requirements on the
            // same tag add it only once, at the position of the first.
            if (req != null && req.tag != null && !tags.Contains(req.tag))
                tags.Add(req.tag);
        }
        return tags;
    }

    /// <summary>
    /// Returns the targetScore of the first active TagScoreRequirement on the given tag, or 0 when
    /// none applies; if a tag has a requirement with target 5 listed before one with target 10,
    /// only 5 is returned.
    /// </summary>
    public float GetQuestTagRequirement(ItemTag itemTag)
    {
        foreach (var activeReq in this.ActiveRequirements(PlayerProgress.Current))
        {
            var req = activeReq as TagScoreRequirement;
            // The tag is tested through its type's implicit bool conversion rather than a null
            // comparison before being compared with itemTag.
            if (req != null && req.tag && req.tag == itemTag)
                return req.targetScore;
        }
        // A result of 0 cannot be told apart from an active requirement whose own targetScore is
        // 0.
        return 0;
    }

    /// <summary>
    /// Scans every character definition on each call; true when any character's giftQuest is this
    /// asset, so gift status comes purely from being referenced by a character, not from any field
    /// on the quest.
    /// </summary>
    public bool IsGiftQuest()
    {
        foreach (CharacterDefinition character in CharacterDefinition.AllCharacterDefinitions)
        {
            if (character.giftQuest == this)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Like GetQuestTags but keeps only tags whose requirement uses ComparisonType.AtMost; a tag
    /// used by both an AtMost requirement and another kind shows up here and in GetQuestTags.
    /// </summary>
    public List<ItemTag> GetAvoidQuestTags()
    {
        var tags = new List<ItemTag>();
        foreach (var activeReq in this.ActiveRequirements(PlayerProgress.Current))
        {
            var req = activeReq as TagScoreRequirement;
            if (req != null && req.tag != null && !tags.Contains(req.tag) && req.comparisonType == ComparisonType.AtMost)
                tags.Add(req.tag);
        }
        return tags;
    }

    /// <summary>
    /// Distinct colorType values of active ColorCompositionRequirement entries in first-seen order;
    /// ColorType is an enum, as the GetValues call below shows, so no null check is needed.
    /// </summary>
    public List<ColorType> GetQuestColors()
    {
        var colors = new List<ColorType>();
        foreach (var activeReq in this.ActiveRequirements(PlayerProgress.Current))
        {
            var req = activeReq as ColorCompositionRequirement;
            if (req != null && !colors.Contains(req.colorType))
                colors.Add(req.colorType);
        }
        return colors;
    }


    /// <summary>
    /// Builds the colors to avoid as the complement of each active ColorTypeRequirement's allowed
    /// list, unioning the results when several such requirements apply.
    /// </summary>
    public List<ColorType> GetAvoidColors()
    {
        var colors = new List<ColorType>();
        foreach (var activeReq in this.ActiveRequirements(PlayerProgress.Current))
        {
            var req = activeReq as ColorTypeRequirement;
            // A null or empty allowedTypes counts as no restriction and contributes nothing,
            // rather than excluding every color.
            if (req != null && req.allowedTypes != null && req.allowedTypes.Count > 0)
            {
                // Example: with enum values A, B and C and allowedTypes {A}, B and C are added; a
                // second requirement allowing {A, B} then adds nothing, because C is already
                // present.
                foreach (ColorType ct in System.Enum.GetValues(typeof(ColorType)))
                {
                    if (!req.allowedTypes.Contains(ct) && !colors.Contains(ct))
                        colors.Add(ct);
                }
            }
        }
        return colors;
    }

    /// <summary>
    /// Same pattern as GetQuestColors for FabricCompositionRequirement; fabricType is null-checked
    /// because FabricType, unlike ColorType, is compared with null and so is a reference type.
    /// </summary>
    public List<FabricType> GetQuestFabricTypes()
    {
        var fabricTypes = new List<FabricType>();
        foreach (var activeReq in this.ActiveRequirements(PlayerProgress.Current))
        {
            var req = activeReq as FabricCompositionRequirement;
            if (req != null && req.fabricType != null && !fabricTypes.Contains(req.fabricType))
                fabricTypes.Add(req.fabricType);
        }
        return fabricTypes;
    }


    /// <summary>
    /// Fabric counterpart of GetAvoidColors: each active FabricTypeRequirement with a non-empty
    /// allowed list contributes every fabric it does not allow, and an empty or null list
    /// contributes none.
    /// </summary>
    public List<FabricType> GetAvoidFabricTypes()
    {
        var fabricTypes = new List<FabricType>();
        foreach (var activeReq in this.ActiveRequirements(PlayerProgress.Current))
        {
            var req = activeReq as FabricTypeRequirement;
            if (req != null && req.allowedTypes != null && req.allowedTypes.Count > 0)
            {
                // Candidates come from FabricType.AllFabricTypes, so only fabric types in that
                // collection can ever be reported as avoided.
                foreach (FabricType ct in FabricType.AllFabricTypes)
                {
                    if (!req.allowedTypes.Contains(ct) && !fabricTypes.Contains(ct))
                        fabricTypes.Add(ct);
                }
            }
        }
        return fabricTypes;
    }

    /// <summary>
    /// The explicit -1 for NotStarted makes the rest NotCompleted 0, Failed 1, Succeeded 2 and
    /// Excelled 3, so the default value of an uninitialised field of this type is NotCompleted, not
    /// NotStarted.
    /// </summary>
    public enum QuestOutcome
    {
        NotStarted = -1, NotCompleted, Failed, Succeeded, Excelled
    }
}
