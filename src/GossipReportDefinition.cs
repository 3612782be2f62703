/*
 * Defines gossip reports as named scriptable enum values. Each is resolved on first read through
 * ScriptableEnum.GetValue and cached in a protected static field, and all reports are fetched
 * through ScriptableEnum.GetValues. Every report carries a serialized list of storylet
 * requirements and a prestigeReward amount. AreRequirementsMet decides whether a report can still
 * be shown for a given PlayerProgress: a report already in shownGossipReports is rejected, and
 * otherwise every non-null requirement must pass.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

[CreateAssetMenu(fileName = "Gossip Report Definition", menuName = "Scriptable Enum/Gossip Report Definition")]
public class GossipReportDefinition : ScriptableEnum
{
    /// <summary>
    /// Cache for AllGossipReportDefinitions. It is shared by all readers and filled only once a
    /// non-null array comes back.
    /// </summary>
    protected static GossipReportDefinition[] __allGossipReportDefinitions;
    public static new GossipReportDefinition[] AllGossipReportDefinitions
    {
        get
        {
            if (__allGossipReportDefinitions == null)
            {
                __allGossipReportDefinitions = ScriptableEnum.GetValues<GossipReportDefinition>();
            }
            // The returned array is the cached instance itself, so any change to its elements is
            // visible to later readers.
            return __allGossipReportDefinitions;
        }
    }
    /// <summary>
    /// Each report property below repeats this lazy pattern. The string literal is what selects the
    /// report, so the property and the literal can be renamed independently.
    /// </summary>
    protected static GossipReportDefinition __artShowTea;
    public static GossipReportDefinition ArtShowTea
    {
        get
        {
            // If GetValue returns null, the field stays null and the lookup is retried on the next
            // read.
            if (__artShowTea == null)
            {
                __artShowTea = ScriptableEnum.GetValue<GossipReportDefinition>("ArtShowTea");
            }
            return __artShowTea;
        }
    }
    protected static GossipReportDefinition __coronationTea;
    public static GossipReportDefinition CoronationTea
    {
        get
        {
            if (__coronationTea == null)
            {
                __coronationTea = ScriptableEnum.GetValue<GossipReportDefinition>("CoronationTea");
            }
            return __coronationTea;
        }
    }
    protected static GossipReportDefinition __dukeWeddingTea;
    public static GossipReportDefinition DukeWeddingTea
    {
        get
        {
            if (__dukeWeddingTea == null)
            {
                __dukeWeddingTea = ScriptableEnum.GetValue<GossipReportDefinition>("DukeWeddingTea");
            }
            return __dukeWeddingTea;
        }
    }
    protected static GossipReportDefinition __fundraiserComplete;
    public static GossipReportDefinition FundraiserComplete
    {
        get
        {
            if (__fundraiserComplete == null)
            {
                __fundraiserComplete = ScriptableEnum.GetValue<GossipReportDefinition>("FundraiserComplete");
            }
            return __fundraiserComplete;
        }
    }
    protected static GossipReportDefinition __funeralTea;
    public static GossipReportDefinition FuneralTea
    {
        get
        {
            if (__funeralTea == null)
            {
                __funeralTea = ScriptableEnum.GetValue<GossipReportDefinition>("FuneralTea");
            }
            return __funeralTea;
        }
    }
    protected static GossipReportDefinition __hedgeMazeTea;
    public static GossipReportDefinition HedgeMazeTea
    {
        get
        {
            if (__hedgeMazeTea == null)
            {
                __hedgeMazeTea = ScriptableEnum.GetValue<GossipReportDefinition>("HedgeMazeTea");
            }
            return __hedgeMazeTea;
        }
    }
    protected static GossipReportDefinition __marketTea;
    public static GossipReportDefinition MarketTea
    {
        get
        {
            if (__marketTea == null)
            {
                __marketTea = ScriptableEnum.GetValue<GossipReportDefinition>("MarketTea");
            }
            return __marketTea;
        }
    }
    protected static GossipReportDefinition __operaGalaTea;
    public static GossipReportDefinition OperaGalaTea
    {
        get
        {
            if (__operaGalaTea == null)
            {
                __operaGalaTea = ScriptableEnum.GetValue<GossipReportDefinition>("OperaGalaTea");
            }
            return __operaGalaTea;
        }
    }
    protected static GossipReportDefinition __petShowTea;
    public static GossipReportDefinition PetShowTea
    {
        get
        {
            if (__petShowTea == null)
            {
                __petShowTea = ScriptableEnum.GetValue<GossipReportDefinition>("PetShowTea");
            }
            return __petShowTea;
        }
    }
    protected static GossipReportDefinition __secretWeddingTea;
    public static GossipReportDefinition SecretWeddingTea
    {
        get
        {
            if (__secretWeddingTea == null)
            {
                __secretWeddingTea = ScriptableEnum.GetValue<GossipReportDefinition>("SecretWeddingTea");
            }
            return __secretWeddingTea;
        }
    }
    protected static GossipReportDefinition __sportsDayGossip;
    public static GossipReportDefinition SportsDayGossip
    {
        get
        {
            if (__sportsDayGossip == null)
            {
                __sportsDayGossip = ScriptableEnum.GetValue<GossipReportDefinition>("SportsDayGossip");
            }
            return __sportsDayGossip;
        }
    }
    protected static GossipReportDefinition __springFeteTea;
    public static GossipReportDefinition SpringFeteTea
    {
        get
        {
            if (__springFeteTea == null)
            {
                __springFeteTea = ScriptableEnum.GetValue<GossipReportDefinition>("SpringFeteTea");
            }
            return __springFeteTea;
        }
    }
    protected static GossipReportDefinition __stargazingTea;
    public static GossipReportDefinition StargazingTea
    {
        get
        {
            if (__stargazingTea == null)
            {
                __stargazingTea = ScriptableEnum.GetValue<GossipReportDefinition>("StargazingTea");
            }
            return __stargazingTea;
        }
    }
    protected static GossipReportDefinition __summerBallTea;
    public static GossipReportDefinition SummerBallTea
    {
        get
        {
            if (__summerBallTea == null)
            {
                __summerBallTea = ScriptableEnum.GetValue<GossipReportDefinition>("SummerBallTea");
            }
            return __summerBallTea;
        }
    }
    protected static GossipReportDefinition __welcomeMessage;
    public static GossipReportDefinition WelcomeMessage
    {
        get
        {
            if (__welcomeMessage == null)
            {
                __welcomeMessage = ScriptableEnum.GetValue<GossipReportDefinition>("WelcomeMessage");
            }
            return __welcomeMessage;
        }
    }

    /// <summary>
    /// Header groups the following fields under a label in the Unity inspector. SerializeReference
    /// lets the list hold instances of StoryletRequirement subclasses, stored by reference rather
    /// than by value.
    /// </summary>
    [Header("Storylet Requirements")]
    [SerializeReference, EditableReference]
    public List<StoryletRequirement> requirements = new List<StoryletRequirement>();
    /// <summary>
    /// New instances start with a reward of 2, and assets can override it. Nothing in this class
    /// reads the value.
    /// </summary>
    public float prestigeReward = 2;

    /// <summary>
    /// progress must not be null, since its shownGossipReports field is read before anything else.
    /// </summary>
    public bool AreRequirementsMet(PlayerProgress progress)
    {
        // Once a report is in shownGossipReports it is never eligible again, regardless of its
        // requirements.
        if (progress.shownGossipReports.Contains(this))
        {
            return false;
        }
        foreach (StoryletRequirement requirement in requirements)
        {
            // Null list entries are ignored, so a list holding only nulls passes. The first unmet
            // requirement returns false and the rest are not checked; for example, with
            // requirements [null, A, B] where A fails, the result is false and B.IsMet is never
            // called.
            if (requirement != null && !requirement.IsMet(progress))
            {
                return false;
            }
        }
        // Reached only when the report is unshown and no non-null requirement failed, which
        // includes an empty list.
        return true;
    }
}
