/*
 * Defines a bodice kind of garment component as a scriptable-enum value, and gives named, lazily
 * cached static access to each known bodice. Each static property pairs a protected backing field
 * with a getter. On a read that finds the field null, the getter asks Framework.ScriptableEnum for
 * the instance matching a fixed string and stores what it gets. AllBodiceDefinitions does the same
 * for the whole list through GetValues. Once a non-null result is stored, later reads return it
 * with no new lookup. Each instance records its collar style, whether it takes sleeves, which
 * skirt type it pairs with and which components it rules out, and it reports its component type as
 * Bodice with a localized display name.
 */
using UnityEngine;
using Framework;


/// <summary>
/// The attribute adds a create entry under the Scriptable Enum menu path, and new assets made from
/// it start with the file name Bodice Definition; instances of this class are what the typed
/// lookups below return.
/// </summary>
[CreateAssetMenu(fileName = "Bodice Definition", menuName = "Scriptable Enum/Bodice Definition")]
public class BodiceDefinition : GarmentComponent
{
    /// <summary>
    /// Shared cache for the full set, held in a static so every caller reads the same array. It is
    /// protected, so a subclass can read it or set it back to null, which makes the next read of
    /// AllBodiceDefinitions query again.
    /// </summary>
    protected static BodiceDefinition[] __allBodiceDefinitions;
    public static BodiceDefinition[] AllBodiceDefinitions
    {
        get
        {
            // The query runs only while the cache is null. An empty array is not null, so if
            // GetValues returns zero elements that empty result is kept and no later read queries
            // again. A null result is not kept, and the next read tries again.
            if (__allBodiceDefinitions == null)
            {
                // The query takes only the type and no name, so its result does not depend on
                // which named properties this class declares.
                __allBodiceDefinitions = Framework.ScriptableEnum.GetValues<BodiceDefinition>();
            }
            // The same array object goes to every caller, so a change made to an element through
            // one caller's reference is seen by all later readers.
            return __allBodiceDefinitions;
        }
    }
    
    
    /// <summary>
    /// Each single-value property from here down has the same shape: a protected static backing
    /// field that starts null, and a read-only getter that fills it from one name lookup.
    /// </summary>
    protected static BodiceDefinition __apronBodice;
    public static BodiceDefinition ApronBodice
    {
        get
        {
            // The null test comes before each return, so a successful lookup runs once and later
            // reads cost only the test. If the lookup yields null, nothing is stored and every
            // later read repeats the call.
            if (__apronBodice == null)
            {
                // The text passed here is the lookup key and the C# property name plays no part in
                // it. Renaming ApronBodice in code leaves lookups unchanged, while editing this
                // string changes which value, if any, comes back.
                __apronBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Apron Bodice");
            }
            return __apronBodice;
        }
    }
    
    
    protected static BodiceDefinition __auroraBodice;
    public static BodiceDefinition AuroraBodice
    {
        get
        {
            if (__auroraBodice == null)
            {
                // No lock guards the check and the assignment. Two threads reading this property
                // for the first time at once may each run the lookup; both write the same field,
                // and the later write stands.
                __auroraBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Aurora Bodice");
            }
            return __auroraBodice;
        }
    }
    
    
    protected static BodiceDefinition __belladonnaBodice;
    public static BodiceDefinition BelladonnaBodice
    {
        get
        {
            if (__belladonnaBodice == null)
            {
                __belladonnaBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Belladonna Bodice");
            }
            return __belladonnaBodice;
        }
    }
    
    
    protected static BodiceDefinition __beltedJacketBodice;
    public static BodiceDefinition BeltedJacketBodice
    {
        get
        {
            if (__beltedJacketBodice == null)
            {
                __beltedJacketBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Belted Jacket Bodice");
            }
            return __beltedJacketBodice;
        }
    }
    
    
    protected static BodiceDefinition __blackWidowBodice;
    public static BodiceDefinition BlackWidowBodice
    {
        get
        {
            if (__blackWidowBodice == null)
            {
                // Black Widow Bodice and Widow Bodice further down are separate keys with separate
                // backing fields, so reading one never fills or changes the other.
                __blackWidowBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Black Widow Bodice");
            }
            return __blackWidowBodice;
        }
    }
    
    
    protected static BodiceDefinition __boleroBodice;
    public static BodiceDefinition BoleroBodice
    {
        get
        {
            if (__boleroBodice == null)
            {
                __boleroBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Bolero Bodice");
            }
            return __boleroBodice;
        }
    }
    
    
    protected static BodiceDefinition __bustierBodice;
    public static BodiceDefinition BustierBodice
    {
        get
        {
            if (__bustierBodice == null)
            {
                __bustierBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Bustier Bodice");
            }
            return __bustierBodice;
        }
    }
    
    
    protected static BodiceDefinition __carmillaBodice;
    public static BodiceDefinition CarmillaBodice
    {
        get
        {
            if (__carmillaBodice == null)
            {
                __carmillaBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Carmilla Bodice");
            }
            return __carmillaBodice;
        }
    }
    
    
    protected static BodiceDefinition __cinchedBlouse;
    public static BodiceDefinition CinchedBlouse
    {
        get
        {
            if (__cinchedBlouse == null)
            {
                // This key ends in Blouse rather than Bodice, so keys share no common suffix, and
                // none can be built by adding a fixed word to a base name.
                __cinchedBlouse = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Cinched Blouse");
            }
            return __cinchedBlouse;
        }
    }
    
    
    protected static BodiceDefinition __cinchedKeyholeBlouse;
    public static BodiceDefinition CinchedKeyholeBlouse
    {
        get
        {
            if (__cinchedKeyholeBlouse == null)
            {
                __cinchedKeyholeBlouse = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Cinched Keyhole Blouse");
            }
            return __cinchedKeyholeBlouse;
        }
    }
    
    
    protected static BodiceDefinition __coatDressBodice;
    public static BodiceDefinition CoatDressBodice
    {
        get
        {
            if (__coatDressBodice == null)
            {
                __coatDressBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Coat Dress Bodice");
            }
            return __coatDressBodice;
        }
    }
    
    
    protected static BodiceDefinition __corsetBodice;
    public static BodiceDefinition CorsetBodice
    {
        get
        {
            if (__corsetBodice == null)
            {
                __corsetBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Corset Bodice");
            }
            return __corsetBodice;
        }
    }
    
    
    protected static BodiceDefinition __delilahBodice;
    public static BodiceDefinition DelilahBodice
    {
        get
        {
            if (__delilahBodice == null)
            {
                __delilahBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Delilah Bodice");
            }
            return __delilahBodice;
        }
    }
    
    
    protected static BodiceDefinition __dirndl;
    public static BodiceDefinition Dirndl
    {
        get
        {
            if (__dirndl == null)
            {
                // The key is the single word Dirndl with no Bodice suffix, and it matches the
                // property name letter for letter.
                __dirndl = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Dirndl");
            }
            return __dirndl;
        }
    }
    
    
    protected static BodiceDefinition __doubleBreastedBodice;
    public static BodiceDefinition DoubleBreastedBodice
    {
        get
        {
            if (__doubleBreastedBodice == null)
            {
                __doubleBreastedBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Double Breasted Bodice");
            }
            return __doubleBreastedBodice;
        }
    }
    
    
    protected static BodiceDefinition __elevatedDirndl;
    public static BodiceDefinition ElevatedDirndl
    {
        get
        {
            if (__elevatedDirndl == null)
            {
                // Elevated comes first in this key, while PrincessVElevatedBodice and
                // SweetheartBodiceElevated place it later, so where the word goes must be copied
                // from each key rather than taken from a pattern.
                __elevatedDirndl = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Elevated Dirndl");
            }
            return __elevatedDirndl;
        }
    }
    
    
    protected static BodiceDefinition __elevatedRuffledSquareBodice;
    public static BodiceDefinition ElevatedRuffledSquareBodice
    {
        get
        {
            if (__elevatedRuffledSquareBodice == null)
            {
                __elevatedRuffledSquareBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Elevated Ruffled Square Bodice");
            }
            return __elevatedRuffledSquareBodice;
        }
    }
    
    
    protected static BodiceDefinition __elevatedScoopBodice;
    public static BodiceDefinition ElevatedScoopBodice
    {
        get
        {
            if (__elevatedScoopBodice == null)
            {
                __elevatedScoopBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Elevated Scoop Bodice");
            }
            return __elevatedScoopBodice;
        }
    }
    
    
    protected static BodiceDefinition __elevatedScoopRuffleBodice;
    public static BodiceDefinition ElevatedScoopRuffleBodice
    {
        get
        {
            if (__elevatedScoopRuffleBodice == null)
            {
                __elevatedScoopRuffleBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Elevated Scoop Ruffle Bodice");
            }
            return __elevatedScoopRuffleBodice;
        }
    }
    
    
    protected static BodiceDefinition __elevatedStays;
    public static BodiceDefinition ElevatedStays
    {
        get
        {
            if (__elevatedStays == null)
            {
                // This key uses the plural Stays, while FrontLaceStay below uses the singular
                // Stay; each string is matched just as written.
                __elevatedStays = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Elevated Stays");
            }
            return __elevatedStays;
        }
    }
    
    
    protected static BodiceDefinition __empirePrincessBodice;
    public static BodiceDefinition EmpirePrincessBodice
    {
        get
        {
            if (__empirePrincessBodice == null)
            {
                __empirePrincessBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Empire Princess Bodice");
            }
            return __empirePrincessBodice;
        }
    }
    
    
    protected static BodiceDefinition __flaredBugoniaBodice;
    public static BodiceDefinition FlaredBugoniaBodice
    {
        get
        {
            if (__flaredBugoniaBodice == null)
            {
                __flaredBugoniaBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Flared Bugonia Bodice");
            }
            return __flaredBugoniaBodice;
        }
    }
    
    
    protected static BodiceDefinition __frontLaceBodice;
    public static BodiceDefinition FrontLaceBodice
    {
        get
        {
            if (__frontLaceBodice == null)
            {
                __frontLaceBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Front Lace Bodice");
            }
            return __frontLaceBodice;
        }
    }
    
    
    protected static BodiceDefinition __frontLaceStay;
    public static BodiceDefinition FrontLaceStay
    {
        get
        {
            if (__frontLaceStay == null)
            {
                // Front Lace Stay and Front Lace Bodice share their first two words but are
                // different keys, each cached in its own field.
                __frontLaceStay = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Front Lace Stay");
            }
            return __frontLaceStay;
        }
    }
    
    
    protected static BodiceDefinition __gatsbyBodice;
    public static BodiceDefinition GatsbyBodice
    {
        get
        {
            if (__gatsbyBodice == null)
            {
                __gatsbyBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Gatsby Bodice");
            }
            return __gatsbyBodice;
        }
    }
    
    
    protected static BodiceDefinition __halterNeckBodice;
    public static BodiceDefinition HalterNeckBodice
    {
        get
        {
            if (__halterNeckBodice == null)
            {
                __halterNeckBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Halter Neck Bodice");
            }
            return __halterNeckBodice;
        }
    }
    
    
    protected static BodiceDefinition __jacketVBodice;
    public static BodiceDefinition JacketVBodice
    {
        get
        {
            if (__jacketVBodice == null)
            {
                // In the key the lone letter V stands between spaces, as in Jacket V Bodice, while
                // the property name runs the words together as JacketVBodice.
                __jacketVBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Jacket V Bodice");
            }
            return __jacketVBodice;
        }
    }
    
    
    protected static BodiceDefinition __jacketYokedBodice;
    public static BodiceDefinition JacketYokedBodice
    {
        get
        {
            if (__jacketYokedBodice == null)
            {
                __jacketYokedBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Jacket Yoked Bodice");
            }
            return __jacketYokedBodice;
        }
    }
    
    
    protected static BodiceDefinition __kaftanWrapBodice;
    public static BodiceDefinition KaftanWrapBodice
    {
        get
        {
            if (__kaftanWrapBodice == null)
            {
                __kaftanWrapBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Kaftan Wrap Bodice");
            }
            return __kaftanWrapBodice;
        }
    }
    
    
    protected static BodiceDefinition __katarinaBodice;
    public static BodiceDefinition KatarinaBodice
    {
        get
        {
            if (__katarinaBodice == null)
            {
                __katarinaBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Katarina Bodice");
            }
            return __katarinaBodice;
        }
    }
    
    
    protected static BodiceDefinition __kimonoBodice;
    public static BodiceDefinition KimonoBodice
    {
        get
        {
            if (__kimonoBodice == null)
            {
                __kimonoBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Kimono Bodice");
            }
            return __kimonoBodice;
        }
    }
    
    
    protected static BodiceDefinition __landGirlBodice;
    public static BodiceDefinition LandGirlBodice
    {
        get
        {
            if (__landGirlBodice == null)
            {
                __landGirlBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Land Girl Bodice");
            }
            return __landGirlBodice;
        }
    }
    
    
    protected static BodiceDefinition __milkmaidBodice;
    public static BodiceDefinition MilkmaidBodice
    {
        get
        {
            if (__milkmaidBodice == null)
            {
                __milkmaidBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Milkmaid Bodice");
            }
            return __milkmaidBodice;
        }
    }
    
    
    protected static BodiceDefinition __oneShoulderBodice;
    public static BodiceDefinition OneShoulderBodice
    {
        get
        {
            if (__oneShoulderBodice == null)
            {
                __oneShoulderBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("One Shoulder Bodice");
            }
            return __oneShoulderBodice;
        }
    }
    
    
    protected static BodiceDefinition __plungingNecklineBodice;
    public static BodiceDefinition PlungingNecklineBodice
    {
        get
        {
            if (__plungingNecklineBodice == null)
            {
                __plungingNecklineBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Plunging Neckline Bodice");
            }
            return __plungingNecklineBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessBodice;
    public static BodiceDefinition PrincessBodice
    {
        get
        {
            if (__princessBodice == null)
            {
                // The properties are ordered alphabetically by key string, with the shorter key
                // first where one key begins with another. For example, Princess Bodice comes
                // before Princess Heart Bodice, and Ruffle Bodice before Ruffle Bodice Straight; a
                // new entry placed by its key keeps that order.
                __princessBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess Bodice");
            }
            return __princessBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessHeartBodice;
    public static BodiceDefinition PrincessHeartBodice
    {
        get
        {
            if (__princessHeartBodice == null)
            {
                __princessHeartBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess Heart Bodice");
            }
            return __princessHeartBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessScoopBodice;
    public static BodiceDefinition PrincessScoopBodice
    {
        get
        {
            if (__princessScoopBodice == null)
            {
                __princessScoopBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess Scoop Bodice");
            }
            return __princessScoopBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessScoopRuffleBodice;
    public static BodiceDefinition PrincessScoopRuffleBodice
    {
        get
        {
            if (__princessScoopRuffleBodice == null)
            {
                // Each set of modifiers is a key of its own, so Princess Scoop Bodice and Princess
                // Scoop Ruffle Bodice are looked up separately, not built from one another.
                __princessScoopRuffleBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess Scoop Ruffle Bodice");
            }
            return __princessScoopRuffleBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessVBodice;
    public static BodiceDefinition PrincessVBodice
    {
        get
        {
            if (__princessVBodice == null)
            {
                __princessVBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess V Bodice");
            }
            return __princessVBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessVElevatedBodice;
    public static BodiceDefinition PrincessVElevatedBodice
    {
        get
        {
            if (__princessVElevatedBodice == null)
            {
                // Here Elevated falls after Princess V and before Bodice, a third placement beside
                // the Elevated-first and Elevated-last keys elsewhere in this class.
                __princessVElevatedBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess V Elevated Bodice");
            }
            return __princessVElevatedBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessVElevatedRuffleBodice;
    public static BodiceDefinition PrincessVElevatedRuffleBodice
    {
        get
        {
            if (__princessVElevatedRuffleBodice == null)
            {
                __princessVElevatedRuffleBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess V Elevated Ruffle Bodice");
            }
            return __princessVElevatedRuffleBodice;
        }
    }
    
    
    protected static BodiceDefinition __princessVRuffleBodice;
    public static BodiceDefinition PrincessVRuffleBodice
    {
        get
        {
            if (__princessVRuffleBodice == null)
            {
                __princessVRuffleBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Princess V Ruffle Bodice");
            }
            return __princessVRuffleBodice;
        }
    }
    
    
    protected static BodiceDefinition __queenAnneBodice;
    public static BodiceDefinition QueenAnneBodice
    {
        get
        {
            if (__queenAnneBodice == null)
            {
                __queenAnneBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Queen Anne Bodice");
            }
            return __queenAnneBodice;
        }
    }
    
    
    protected static BodiceDefinition __ruchedBodice;
    public static BodiceDefinition RuchedBodice
    {
        get
        {
            if (__ruchedBodice == null)
            {
                __ruchedBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Ruched Bodice");
            }
            return __ruchedBodice;
        }
    }
    
    
    protected static BodiceDefinition __ruchedSweetheartBodice;
    public static BodiceDefinition RuchedSweetheartBodice
    {
        get
        {
            if (__ruchedSweetheartBodice == null)
            {
                // Ruched Sweetheart Bodice and Sweetheart Bodice are separate keys; a read of this
                // property never fills the SweetheartBodice field below.
                __ruchedSweetheartBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Ruched Sweetheart Bodice");
            }
            return __ruchedSweetheartBodice;
        }
    }
    
    
    protected static BodiceDefinition __ruffleApronBodice;
    public static BodiceDefinition RuffleApronBodice
    {
        get
        {
            if (__ruffleApronBodice == null)
            {
                __ruffleApronBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Ruffle Apron Bodice");
            }
            return __ruffleApronBodice;
        }
    }
    
    
    protected static BodiceDefinition __ruffleBodice;
    public static BodiceDefinition RuffleBodice
    {
        get
        {
            if (__ruffleBodice == null)
            {
                __ruffleBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Ruffle Bodice");
            }
            return __ruffleBodice;
        }
    }
    
    
    protected static BodiceDefinition __ruffleBodiceStraight;
    public static BodiceDefinition RuffleBodiceStraight
    {
        get
        {
            if (__ruffleBodiceStraight == null)
            {
                // The modifier Straight follows Bodice in this key, so RuffleBodiceStraight and
                // RuffleBodice are separate values with separate caches.
                __ruffleBodiceStraight = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Ruffle Bodice Straight");
            }
            return __ruffleBodiceStraight;
        }
    }
    
    
    protected static BodiceDefinition __ruffledSquareBodice;
    public static BodiceDefinition RuffledSquareBodice
    {
        get
        {
            if (__ruffledSquareBodice == null)
            {
                // The key spells Ruffled with a final d, unlike the Ruffle used in Ruffle Bodice
                // and Ruffle Apron Bodice, so the two spellings are not interchangeable in
                // lookups.
                __ruffledSquareBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Ruffled Square Bodice");
            }
            return __ruffledSquareBodice;
        }
    }
    
    
    protected static BodiceDefinition __saxBodice;
    public static BodiceDefinition SaxBodice
    {
        get
        {
            if (__saxBodice == null)
            {
                __saxBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Sax Bodice");
            }
            return __saxBodice;
        }
    }
    
    
    protected static BodiceDefinition __singleKeyholeBodice;
    public static BodiceDefinition SingleKeyholeBodice
    {
        get
        {
            if (__singleKeyholeBodice == null)
            {
                __singleKeyholeBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Single Keyhole Bodice");
            }
            return __singleKeyholeBodice;
        }
    }
    
    
    protected static BodiceDefinition __splitCrewNeckBodice;
    public static BodiceDefinition SplitCrewNeckBodice
    {
        get
        {
            if (__splitCrewNeckBodice == null)
            {
                __splitCrewNeckBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Split Crew Neck Bodice");
            }
            return __splitCrewNeckBodice;
        }
    }
    
    
    protected static BodiceDefinition __squareBodice;
    public static BodiceDefinition SquareBodice
    {
        get
        {
            if (__squareBodice == null)
            {
                __squareBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Square Bodice");
            }
            return __squareBodice;
        }
    }
    
    
    protected static BodiceDefinition __straplessBodice;
    public static BodiceDefinition StraplessBodice
    {
        get
        {
            if (__straplessBodice == null)
            {
                __straplessBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Strapless Bodice");
            }
            return __straplessBodice;
        }
    }
    
    
    protected static BodiceDefinition __sweetMaidenBodice;
    public static BodiceDefinition SweetMaidenBodice
    {
        get
        {
            if (__sweetMaidenBodice == null)
            {
                __sweetMaidenBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Sweet Maiden Bodice");
            }
            return __sweetMaidenBodice;
        }
    }
    
    
    protected static BodiceDefinition __sweetheartBodice;
    public static BodiceDefinition SweetheartBodice
    {
        get
        {
            if (__sweetheartBodice == null)
            {
                __sweetheartBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Sweetheart Bodice");
            }
            return __sweetheartBodice;
        }
    }
    
    
    protected static BodiceDefinition __sweetheartBodiceElevated;
    public static BodiceDefinition SweetheartBodiceElevated
    {
        get
        {
            if (__sweetheartBodiceElevated == null)
            {
                // Elevated comes last in this key, after Bodice, unlike Elevated Scoop Bodice
                // where it leads.
                __sweetheartBodiceElevated = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Sweetheart Bodice Elevated");
            }
            return __sweetheartBodiceElevated;
        }
    }
    
    
    protected static BodiceDefinition __twilightHourBodice;
    public static BodiceDefinition TwilightHourBodice
    {
        get
        {
            if (__twilightHourBodice == null)
            {
                __twilightHourBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Twilight Hour Bodice");
            }
            return __twilightHourBodice;
        }
    }
    
    
    protected static BodiceDefinition __vYokedBodice;
    public static BodiceDefinition VYokedBodice
    {
        get
        {
            if (__vYokedBodice == null)
            {
                // This key starts with the lone letter V and a space, which places it ahead of
                // Viper Bodice in the ordering used here.
                __vYokedBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("V Yoked Bodice");
            }
            return __vYokedBodice;
        }
    }
    
    
    protected static BodiceDefinition __viperBodice;
    public static BodiceDefinition ViperBodice
    {
        get
        {
            if (__viperBodice == null)
            {
                __viperBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Viper Bodice");
            }
            return __viperBodice;
        }
    }
    
    
    protected static BodiceDefinition __waistcoatBodice;
    public static BodiceDefinition WaistcoatBodice
    {
        get
        {
            if (__waistcoatBodice == null)
            {
                __waistcoatBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Waistcoat Bodice");
            }
            return __waistcoatBodice;
        }
    }
    
    
    protected static BodiceDefinition __waterfallBodice;
    public static BodiceDefinition WaterfallBodice
    {
        get
        {
            if (__waterfallBodice == null)
            {
                __waterfallBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Waterfall Bodice");
            }
            return __waterfallBodice;
        }
    }
    
    
    protected static BodiceDefinition __widowBodice;
    public static BodiceDefinition WidowBodice
    {
        get
        {
            if (__widowBodice == null)
            {
                __widowBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Widow Bodice");
            }
            return __widowBodice;
        }
    }
    
    
    protected static BodiceDefinition __wrapBodice;
    public static BodiceDefinition WrapBodice
    {
        get
        {
            if (__wrapBodice == null)
            {
                __wrapBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Wrap Bodice");
            }
            return __wrapBodice;
        }
    }
    
    
    protected static BodiceDefinition __yokedShirtBodice;
    public static BodiceDefinition YokedShirtBodice
    {
        get
        {
            if (__yokedShirtBodice == null)
            {
                __yokedShirtBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Yoked Shirt Bodice");
            }
            return __yokedShirtBodice;
        }
    }
    
    
    protected static BodiceDefinition __yokedShirtVNeckBodice;
    public static BodiceDefinition YokedShirtVNeckBodice
    {
        get
        {
            if (__yokedShirtVNeckBodice == null)
            {
                // This is the longest multi-word key here, Yoked Shirt V Neck Bodice; every space
                // in it must match for the lookup to find the value.
                __yokedShirtVNeckBodice = Framework.ScriptableEnum.GetValue<BodiceDefinition>("Yoked Shirt V Neck Bodice");
            }
            return __yokedShirtVNeckBodice;
        }
    }

    /// <summary>
    /// Left unassigned, the field holds the enum's zero value; whether that value is None depends
    /// on the declaration of CollarType.
    /// </summary>
    public CollarDefinition.CollarType collarType;
    public bool UsesCollars
    {
        get
        {
            // Worked from the field on each read, with no cache. A bodice whose collarType is None
            // gives false, and any other CollarType gives true, so a change to collarType at run
            // time changes the answer at once.
            return (collarType != CollarDefinition.CollarType.None);
        }
    }

    /// <summary>
    /// Fixed result independent of any field. Because it overrides the base property, a read
    /// through a GarmentComponent reference to any instance of this class also yields Bodice.
    /// </summary>
    public override GarmentComponent.Type type
    {
        get
        {
            return GarmentComponent.Type.Bodice;
        }
    }
    public override string GarmentComponentTypeName
    {
        // Get is passed a table name, a key path and the plain text Bodice. Nothing is stored
        // here, so each read makes a new call and returns whatever Get gives at that moment.
        get { return LocalizedContent.Get("Content", "GarmentType/Bodice", "Bodice"); }
    }

    /// <summary>
    /// The initializer makes true the starting value for a new instance; a value set on the
    /// instance replaces it.
    /// </summary>
    public bool usesSleeves = true;
    /// <summary>
    /// With no initializer this starts at the SkirtType zero value, and this class reads it
    /// nowhere.
    /// </summary>
    public SkirtDefinition.SkirtType skirtType;

    /// <summary>
    /// No initializer, so the field starts null until assigned; code reading it has to cope with
    /// null as well as with an empty array.
    /// </summary>
    public GarmentComponent[] excludedComponents;
}
