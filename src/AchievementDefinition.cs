/*
 * Defines achievement assets as a scriptable enum. Each named static property looks up one
 * instance by a string key through the ScriptableEnum base on first read and then serves it from a
 * static field. AllAchievementDefinitions caches the whole set in the same way. Each asset holds a
 * list of StoryletRequirement entries, and AreRequirementsMet passes only when every entry passes
 * for a given PlayerProgress.
 */
using Framework;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Achievement Definition", menuName = "Scriptable Enum/Achievement Definition")]
public class AchievementDefinition : ScriptableEnum
{
    /// <summary>
    /// Starts null and is filled on the first read of AllAchievementDefinitions. Being protected, a
    /// derived type can also assign it directly and bypass the lookup.
    /// </summary>
    protected static AchievementDefinition[] __allAchievementDefinitions;
    public static AchievementDefinition[] AllAchievementDefinitions
    {
        get
        {
            // After the first call every caller gets the same array instance, so anything written
            // into its slots is seen by all later readers.
            if (__allAchievementDefinitions == null)
            {
                __allAchievementDefinitions = GetValues<AchievementDefinition>();
            }
            return __allAchievementDefinitions;
        }
    }

    /// <summary>
    /// Each named value uses the same trio: a backing field whose name is the property name with a
    /// double underscore and a lowercased first letter, the property, and a key string identical to
    /// the property name. A new entry should copy that shape.
    /// </summary>
    protected static AchievementDefinition __aDORA_CAMPAIGN;
    public static AchievementDefinition ADORA_CAMPAIGN
    {
        get
        {
            // This is Unity's overloaded equality, so a destroyed asset compares as null and is
            // looked up again rather than returned stale.
            if (__aDORA_CAMPAIGN == null)
            {
                // If the lookup returns null for this key, the field stays null and the lookup
                // runs again on every later read.
                __aDORA_CAMPAIGN = GetValue<AchievementDefinition>("ADORA_CAMPAIGN");
            }
            return __aDORA_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __aLICE_CAMPAIGN;
    public static AchievementDefinition ALICE_CAMPAIGN
    {
        get
        {
            if (__aLICE_CAMPAIGN == null)
            {
                __aLICE_CAMPAIGN = GetValue<AchievementDefinition>("ALICE_CAMPAIGN");
            }
            return __aLICE_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __aRT_CAMPAIGN;
    public static AchievementDefinition ART_CAMPAIGN
    {
        get
        {
            if (__aRT_CAMPAIGN == null)
            {
                __aRT_CAMPAIGN = GetValue<AchievementDefinition>("ART_CAMPAIGN");
            }
            return __aRT_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __bALL_CAMPAIGN;
    public static AchievementDefinition BALL_CAMPAIGN
    {
        get
        {
            if (__bALL_CAMPAIGN == null)
            {
                __bALL_CAMPAIGN = GetValue<AchievementDefinition>("BALL_CAMPAIGN");
            }
            return __bALL_CAMPAIGN;
        }
    }

    /// <summary>
    /// Unlike most neighbouring keys, this one does not end in _CAMPAIGN; the lookup uses only the
    /// literal string, so the suffix has no effect on how the value is found.
    /// </summary>
    protected static AchievementDefinition __bERTY_UNLOCK;
    public static AchievementDefinition BERTY_UNLOCK
    {
        get
        {
            if (__bERTY_UNLOCK == null)
            {
                __bERTY_UNLOCK = GetValue<AchievementDefinition>("BERTY_UNLOCK");
            }
            return __bERTY_UNLOCK;
        }
    }

    protected static AchievementDefinition __cORONATION_CAMPAIGN;
    public static AchievementDefinition CORONATION_CAMPAIGN
    {
        get
        {
            if (__cORONATION_CAMPAIGN == null)
            {
                __cORONATION_CAMPAIGN = GetValue<AchievementDefinition>("CORONATION_CAMPAIGN");
            }
            return __cORONATION_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __dOROTHY_CAMPAIGN;
    public static AchievementDefinition DOROTHY_CAMPAIGN
    {
        get
        {
            if (__dOROTHY_CAMPAIGN == null)
            {
                __dOROTHY_CAMPAIGN = GetValue<AchievementDefinition>("DOROTHY_CAMPAIGN");
            }
            return __dOROTHY_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __dUKE_CAMPAIGN;
    public static AchievementDefinition DUKE_CAMPAIGN
    {
        get
        {
            if (__dUKE_CAMPAIGN == null)
            {
                __dUKE_CAMPAIGN = GetValue<AchievementDefinition>("DUKE_CAMPAIGN");
            }
            return __dUKE_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __eDITH_CAMPAIGN;
    public static AchievementDefinition EDITH_CAMPAIGN
    {
        get
        {
            if (__eDITH_CAMPAIGN == null)
            {
                __eDITH_CAMPAIGN = GetValue<AchievementDefinition>("EDITH_CAMPAIGN");
            }
            return __eDITH_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __fIONA_CAMPAIGN;
    public static AchievementDefinition FIONA_CAMPAIGN
    {
        get
        {
            if (__fIONA_CAMPAIGN == null)
            {
                __fIONA_CAMPAIGN = GetValue<AchievementDefinition>("FIONA_CAMPAIGN");
            }
            return __fIONA_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __fUNERAL_CAMPAIGN;
    public static AchievementDefinition FUNERAL_CAMPAIGN
    {
        get
        {
            if (__fUNERAL_CAMPAIGN == null)
            {
                __fUNERAL_CAMPAIGN = GetValue<AchievementDefinition>("FUNERAL_CAMPAIGN");
            }
            return __fUNERAL_CAMPAIGN;
        }
    }

    /// <summary>
    /// Being static, this cache belongs to the loaded script domain rather than to any scene, so it
    /// survives scene changes.
    /// </summary>
    protected static AchievementDefinition __gALA_CAMPAIGN;
    public static AchievementDefinition GALA_CAMPAIGN
    {
        get
        {
            if (__gALA_CAMPAIGN == null)
            {
                __gALA_CAMPAIGN = GetValue<AchievementDefinition>("GALA_CAMPAIGN");
            }
            return __gALA_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __hEDGE_CAMPAIGN;
    public static AchievementDefinition HEDGE_CAMPAIGN
    {
        get
        {
            if (__hEDGE_CAMPAIGN == null)
            {
                __hEDGE_CAMPAIGN = GetValue<AchievementDefinition>("HEDGE_CAMPAIGN");
            }
            return __hEDGE_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __mARIE_CAMPAIGN;
    public static AchievementDefinition MARIE_CAMPAIGN
    {
        get
        {
            if (__mARIE_CAMPAIGN == null)
            {
                __mARIE_CAMPAIGN = GetValue<AchievementDefinition>("MARIE_CAMPAIGN");
            }
            return __mARIE_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __mARKET_CAMPAIGN;
    public static AchievementDefinition MARKET_CAMPAIGN
    {
        get
        {
            if (__mARKET_CAMPAIGN == null)
            {
                __mARKET_CAMPAIGN = GetValue<AchievementDefinition>("MARKET_CAMPAIGN");
            }
            return __mARKET_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __pETSHOW_CAMPAIGN;
    public static AchievementDefinition PETSHOW_CAMPAIGN
    {
        get
        {
            if (__pETSHOW_CAMPAIGN == null)
            {
                __pETSHOW_CAMPAIGN = GetValue<AchievementDefinition>("PETSHOW_CAMPAIGN");
            }
            return __pETSHOW_CAMPAIGN;
        }
    }

    /// <summary>
    /// This key ends in _QUESTS, yet it follows the same lookup and caching path as the campaign
    /// keys.
    /// </summary>
    protected static AchievementDefinition __pIGEON_QUESTS;
    public static AchievementDefinition PIGEON_QUESTS
    {
        get
        {
            if (__pIGEON_QUESTS == null)
            {
                __pIGEON_QUESTS = GetValue<AchievementDefinition>("PIGEON_QUESTS");
            }
            return __pIGEON_QUESTS;
        }
    }

    protected static AchievementDefinition __pRIYA_CAMPAIGN;
    public static AchievementDefinition PRIYA_CAMPAIGN
    {
        get
        {
            if (__pRIYA_CAMPAIGN == null)
            {
                __pRIYA_CAMPAIGN = GetValue<AchievementDefinition>("PRIYA_CAMPAIGN");
            }
            return __pRIYA_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __pRUDENCE_CAMPAIGN;
    public static AchievementDefinition PRUDENCE_CAMPAIGN
    {
        get
        {
            if (__pRUDENCE_CAMPAIGN == null)
            {
                __pRUDENCE_CAMPAIGN = GetValue<AchievementDefinition>("PRUDENCE_CAMPAIGN");
            }
            return __pRUDENCE_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __rOSE_CAMPAIGN;
    public static AchievementDefinition ROSE_CAMPAIGN
    {
        get
        {
            if (__rOSE_CAMPAIGN == null)
            {
                __rOSE_CAMPAIGN = GetValue<AchievementDefinition>("ROSE_CAMPAIGN");
            }
            return __rOSE_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __sEANCE_CAMPAIGN;
    public static AchievementDefinition SEANCE_CAMPAIGN
    {
        get
        {
            if (__sEANCE_CAMPAIGN == null)
            {
                __sEANCE_CAMPAIGN = GetValue<AchievementDefinition>("SEANCE_CAMPAIGN");
            }
            return __sEANCE_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __sPORT_CAMPAIGN;
    public static AchievementDefinition SPORT_CAMPAIGN
    {
        get
        {
            if (__sPORT_CAMPAIGN == null)
            {
                __sPORT_CAMPAIGN = GetValue<AchievementDefinition>("SPORT_CAMPAIGN");
            }
            return __sPORT_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __sPRING_CAMPAIGN;
    public static AchievementDefinition SPRING_CAMPAIGN
    {
        get
        {
            if (__sPRING_CAMPAIGN == null)
            {
                __sPRING_CAMPAIGN = GetValue<AchievementDefinition>("SPRING_CAMPAIGN");
            }
            return __sPRING_CAMPAIGN;
        }
    }

    protected static AchievementDefinition __sTARGAZING_CAMPAIGN;
    public static AchievementDefinition STARGAZING_CAMPAIGN
    {
        get
        {
            if (__sTARGAZING_CAMPAIGN == null)
            {
                __sTARGAZING_CAMPAIGN = GetValue<AchievementDefinition>("STARGAZING_CAMPAIGN");
            }
            return __sTARGAZING_CAMPAIGN;
        }
    }

    /// <summary>
    /// The key here is mixed case, unlike the upper-case keys around it. A lookup with the
    /// upper-case form would use a different string.
    /// </summary>
    protected static AchievementDefinition __testAchievement;
    public static AchievementDefinition TestAchievement
    {
        get
        {
            if (__testAchievement == null)
            {
                __testAchievement = GetValue<AchievementDefinition>("TestAchievement");
            }
            return __testAchievement;
        }
    }

    protected static AchievementDefinition __vIVIAN_CAMPAIGN;
    public static AchievementDefinition VIVIAN_CAMPAIGN
    {
        get
        {
            if (__vIVIAN_CAMPAIGN == null)
            {
                __vIVIAN_CAMPAIGN = GetValue<AchievementDefinition>("VIVIAN_CAMPAIGN");
            }
            return __vIVIAN_CAMPAIGN;
        }
    }

    /// <summary>
    /// The properties appear in alphabetical order of their keys. That order plays no part in
    /// lookup; AllAchievementDefinitions returns whatever GetValues yields.
    /// </summary>
    protected static AchievementDefinition __wEDDING_CAMPAIGN;
    public static AchievementDefinition WEDDING_CAMPAIGN
    {
        get
        {
            if (__wEDDING_CAMPAIGN == null)
            {
                __wEDDING_CAMPAIGN = GetValue<AchievementDefinition>("WEDDING_CAMPAIGN");
            }
            return __wEDDING_CAMPAIGN;
        }
    }

	/// <summary>
	/// SerializeReference stores each element by reference with its concrete type, so the list can
	/// hold different StoryletRequirement subclasses. The initializer means a freshly created
	/// instance starts with an empty list rather than null.
	/// </summary>
	[SerializeReference, EditableReference]
	public List<StoryletRequirement> requirements = new List<StoryletRequirement>();

    /// <summary>
    /// Returns the asset's object name, so renaming the asset changes the value this reports.
    /// </summary>
    public string SteamApiName => name;

    /// <summary>
    /// Passes with no requirements at all. For entries [met, unmet, met] it returns false at the
    /// second, and the third is never evaluated, so any work inside a later IsMet is skipped after
    /// a failure.
    /// </summary>
    public bool AreRequirementsMet(PlayerProgress progress)
    {
        foreach (StoryletRequirement requirement in requirements)
        {
            if (!requirement.IsMet(progress))
                return false;
        }

        return true;
    }
}
