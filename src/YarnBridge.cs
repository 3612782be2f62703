/*
 * Exposes game state and actions to Yarn Spinner dialogue. YarnFunction methods return values that
 * scripts can test, and YarnCommand methods change progress or drive scene singletons. Most read
 * or write PlayerProgress.Current directly, resolving script names through ScriptableEnum lookups
 * or enum parsing, and gold, prestige and relationship changes go through GameManager. Unknown
 * flag, variable and outcome names log a warning and fall back to false, to 0 or to no change.
 * Only modify_relationship needs a live instance, because CurrentCharacter is instance state set
 * from outside.
 */
using System;
using System.Linq;
using Framework;
using UnityEngine;
using Yarn.Unity;

public class YarnBridge : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake, and ModifyRelationship reads CurrentCharacter through it.
    /// </summary>
    public static YarnBridge Instance { get; private set; }
    /// <summary>
    /// Assigned by outside code. While it is null, modify_relationship only logs a warning.
    /// </summary>
    public CharacterDefinition CurrentCharacter { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    [YarnFunction("get_prestige")]
    public static float GetPrestige()
    {
        return PlayerProgress.Current.prestige;
    }

    [YarnFunction("get_relationship")]
    public static float GetRelationship(string characterName)
    {
        // Maps the script's name to a CharacterDefinition asset, and the relationship value is
        // read straight from saved progress.
        var character = ScriptableEnum.GetValue<CharacterDefinition>(characterName);
        return PlayerProgress.Current.GetCharacterRelationship(character);
    }

    [YarnFunction("has_flag")]
    public static bool HasFlag(string flagName)
    {
        // Flags are parsed case-sensitively, unlike story variables and quest outcomes, and an
        // unknown name reads as false after a warning.
        if (Enum.TryParse<StoryFlag>(flagName, out var flag))
        {
            return PlayerProgress.Current.GetStoryFlag(flag);
        }
        Debug.LogWarning("Unknown story flag: " + flagName);
        return false;
    }

    [YarnCommand("unlock_achievement")]
    public static void UnlockAchievement(string apiName)
    {
        // The name is passed through unchanged, so the script must give the achievement's API name
        // exactly.
        SteamAchievements.Unlock(apiName);
    }

    [YarnFunction("has_completed_quest")]
    public static bool HasCompletedQuest(string questName)
    {
        var quest = ScriptableEnum.GetValue<QuestDefinition>(questName);
        return PlayerProgress.Current.HasCompletedQuest(quest);
    }

    [YarnFunction("quest_outcome")]
    public static int GetQuestOutcome(string questName)
    {
        var quest = ScriptableEnum.GetValue<QuestDefinition>(questName);
        var state = PlayerProgress.Current.GetQuestState(quest);
        // No recorded state yields 0. Otherwise the outcome enum's numeric value is returned, so
        // scripts compare against those numbers.
        return state == null ? 0 : (int)state.outcome;
    }


    [YarnFunction("most_used_fabric_type")]
    public static string GetMostUsedFabricType(string questName)
    {
        var quest = ScriptableEnum.GetValue<QuestDefinition>(questName);
        var state = PlayerProgress.Current.GetQuestState(quest);
        // The empty string covers three cases: no quest state, a state without a dress, or no
        // most-used fabric type.
        if (state?.dress == null) return "";

        FabricType type = state.dress.GetMostUsedFabricType();
        // Lowercased so the name can sit mid-sentence in dialogue.
        if (type != null) return type.PrettyName.ToLower();

        return "";
    }

    [YarnFunction("most_used_color")]
    public static string GetMostUsedColor(string questName)
    {
        var quest = ScriptableEnum.GetValue<QuestDefinition>(questName);
        var state = PlayerProgress.Current.GetQuestState(quest);
        MonoBehaviour.print($"Finding most used color for {questName}, quest exists: {state != null}");
        if (state?.dress == null) return "";

        ColorType? color = state.dress.GetMostUsedColor();
        // The colour is localized before lowercasing, so the result follows the active language.
        if (color != null) return LocalizedContent.ToLocalized(color.Value).ToLower();

        return "";
    }

    [YarnFunction("has_item")]
    public static bool HasItem(string itemName, string itemType)
    {
        // Only the type is lowercased, so "Fabric" matches "fabric". itemName must equal the asset
        // name exactly, and any other type returns false.
        return itemType.ToLower() switch
        {
            "fabric"    => PlayerProgress.Current.unlockedFabrics.Any(f => f.name == itemName),
            "pattern"   => PlayerProgress.Current.unlockedPatterns.Any(p => p.name == itemName),
            "accessory" => PlayerProgress.Current.unlockedAccessories.Any(a => a.name == itemName),
            _           => false
        };
    }


    [YarnCommand("set_flag")]
    public static void SetFlag(string flagName, bool value)
    {
        if (Enum.TryParse<StoryFlag>(flagName, out var flag))
        {
            PlayerProgress.Current.SetStoryFlag(flag, value);
            Debug.Log($"Yarn set storyflag {flag} to {value}");
        }
        else
        {
            Debug.LogWarning("Unknown story flag: " + flagName);
        }
    }

    [YarnCommand("skip_tutorial")]
    public static void SkipTutorial()
    {
        SingletonBehaviour<FrontDesk>.Instance.AcceptQuestSkipTutorial();
    }

    [YarnCommand("set_quest_outcome")]
    public static void SetQuestOutcome(string outcomeName)
    {
        // Parsed ignoring case, so "failed" and "Failed" both match.
        if (Enum.TryParse<QuestDefinition.QuestOutcome>(outcomeName, ignoreCase: true, out var outcome))
        {
            // Any outcome is stored on the current quest state first, and Failed is then replaced
            // below.
            PlayerProgress.Current.currentQuestState.outcome = outcome;

            // A failed outcome is not kept. The quest goes back to NotCompleted, its dress is
            // reopened with finished set to false, and the scene's dress is rebuilt from that
            // state.
            if (outcome == QuestDefinition.QuestOutcome.Failed)
            {
                var state = PlayerProgress.Current.currentQuestState;
                // The active dress's state is taken before ClearDress runs, then handed to the
                // fresh Dress built from the prefab.
                state.dress = SingletonBehaviour<GameManager>.Instance.activeDress.state;
                state.dress.finished = false;
                state.outcome = QuestDefinition.QuestOutcome.NotCompleted;

                SingletonBehaviour<PhotoScene>.Instance.ClearDisplayDress();
                SingletonBehaviour<GameManager>.Instance.ClearDress();

                var dress = UnityEngine.Object.Instantiate<Dress>(SingletonBehaviour<GameManager>.Instance.dressPrefab);
                // The new dress becomes activeDress before Initialize and LoadDressState run on
                // the saved state.
                SingletonBehaviour<GameManager>.Instance.activeDress = dress;
                dress.Initialize(state.dress, false);
                dress.LoadDressState();
            }
        }
        else
        {
            Debug.LogWarning("Unknown quest outcome: " + outcomeName);
        }
    }

    [YarnCommand("set_portrait_special")]
    public static void SetPortraitSpecial(int index)
    {
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSpecial(index);
    }

    [YarnCommand("set_portrait_happy")]
    public static void SetPortraitHappy()
    {
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitHappy();
    }

    [YarnCommand("set_portrait_sad")]
    public static void SetPortraitSad()
    {
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSad();
    }

    [YarnCommand("set_portrait_neutral")]
    public static void SetPortraitNeutral()
    {
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitNeutral();
    }
    
    [YarnCommand("set_portrait_kroq_happy")]
    public static void SetPortraitKroqHappy()
    {
        // Each Kroq command enables that portrait first. It then picks special index 0 for
        // neutral, 1 for happy or 2 for sad.
        SingletonBehaviour<FrontDesk>.Instance.EnableKroq();
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSpecial(1);
    }

    [YarnCommand("set_portrait_kroq_sad")]
    public static void SetPortraitKroqSad()
    {
        SingletonBehaviour<FrontDesk>.Instance.EnableKroq();
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSpecial(2);
    }

    [YarnCommand("set_portrait_kroq_neutral")]
    public static void SetPortraitKroqNeutral()
    {
        SingletonBehaviour<FrontDesk>.Instance.EnableKroq();
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSpecial(0);
    }

    [YarnCommand("set_portrait_selafie_happy")]
    public static void SetPortraitSelafieHappy()
    {
        // Selafie commands work the same way, on special indices 3 for neutral, 4 for happy and 5
        // for sad.
        SingletonBehaviour<FrontDesk>.Instance.EnableSelafie();
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSpecial(4);
    }

    [YarnCommand("set_portrait_selafie_sad")]
    public static void SetPortraitSelafieSad()
    {
        SingletonBehaviour<FrontDesk>.Instance.EnableSelafie();
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSpecial(5);
    }

    [YarnCommand("set_portrait_selafie_neutral")]
    public static void SetPortraitSelafieNeutral()
    {
        SingletonBehaviour<FrontDesk>.Instance.EnableSelafie();
        SingletonBehaviour<FrontDesk>.Instance.SetPortraitSpecial(3);
    }

    [YarnCommand("cat_return")]
    public static void CatReturn()
    {
        SingletonBehaviour<Cat>.Instance.Return();
    }

    [YarnCommand("cat_hiss")]
    public static void CatHiss()
    {
        SingletonBehaviour<Cat>.Instance.Hiss();
    }
    
    [YarnCommand("cat_leave")]
    public static void CatLeave()
    {
        SingletonBehaviour<Cat>.Instance.Leave();
    }

    [YarnCommand("cat_pet")]
    public static void CatPet()
    {
        SingletonBehaviour<Cat>.Instance.Pet();
    }

    [YarnCommand("modify_relationship")]
    public static void ModifyRelationship(float delta)
    {
        // Nothing changes if no YarnBridge has awoken or no current character is set.
        if (Instance == null || Instance.CurrentCharacter == null)
        {
            Debug.LogWarning("No current character set for modify_relationship");
            return;
        }

        var character = Instance.CurrentCharacter;
        // The change goes through GameManager, and the log reads back the resulting value from
        // saved progress.
        SingletonBehaviour<GameManager>.Instance.ModifyRelationship(character, delta);
        Debug.Log($"Yarn modified relationship with {character.name}, is now {PlayerProgress.Current.GetCharacterRelationship(character)}");
    }

    [YarnCommand("unlock_fabric")]
    public static void UnlockFabric(string fabricName)
    {
        var fabric = ScriptableEnum.GetValue<Fabric>(fabricName);
        // A name that resolves to null, or a fabric already unlocked, does nothing. Repeating the
        // command therefore adds no duplicate and shows no second notification.
        if (fabric != null && !PlayerProgress.Current.unlockedFabrics.Contains(fabric))
        {
            PlayerProgress.Current.unlockedFabrics.Add(fabric);
            // The notification is skipped when NotificationHandler.Instance is null, but the
            // unlock itself still stands.
            SingletonBehaviour<NotificationHandler>.Instance?.ShowNotification(fabric.name + " unlocked", 3f);
        }
    }

    [YarnCommand("unlock_pattern")]
    public static void UnlockPattern(string patternName)
    {
        // Same guard and notification as UnlockFabric, for patterns looked up as GarmentComponent
        // assets.
        var pattern = ScriptableEnum.GetValue<GarmentComponent>(patternName);
        if (pattern != null && !PlayerProgress.Current.unlockedPatterns.Contains(pattern))
        {
            PlayerProgress.Current.unlockedPatterns.Add(pattern);
            SingletonBehaviour<NotificationHandler>.Instance?.ShowNotification(pattern.name + " unlocked", 3f);
        }
    }

    [YarnCommand("unlock_accessory")]
    public static void UnlockAccessory(string accessoryName)
    {
        // Same guard and notification again, for accessories.
        var accessory = ScriptableEnum.GetValue<AccessoryDefinition>(accessoryName);
        if (accessory != null && !PlayerProgress.Current.unlockedAccessories.Contains(accessory))
        {
            PlayerProgress.Current.unlockedAccessories.Add(accessory);
            SingletonBehaviour<NotificationHandler>.Instance?.ShowNotification(accessory.name + " unlocked", 3f);
        }
    }

    [YarnCommand("add_prestige")]
    public static void AddPrestige(float amount)
    {
        // Prestige and gold changes from dialogue go through GameManager rather than editing
        // PlayerProgress directly.
        SingletonBehaviour<GameManager>.Instance.ModifyPrestige(amount, scale: false);
    }
    
    [YarnCommand("add_gold")]
    public static void AddGold(int amount)
    {
        SingletonBehaviour<GameManager>.Instance.AddGold(amount);
    }
    
    [YarnFunction("get_variable")]
    public static float GetVariable(string variableName)
    {
        // Case-insensitive parse, and an unknown name logs a warning and reads as 0.
        if (Enum.TryParse<StoryVariable>(variableName, ignoreCase: true, out var variable))
            return PlayerProgress.Current.GetNumericVariable(variable);

        Debug.LogWarning("Unknown story variable: " + variableName);
        return 0f;
    }

    [YarnCommand("set_variable")]
    public static void SetVariable(string variableName, float value)
    {
        if (Enum.TryParse<StoryVariable>(variableName, ignoreCase: true, out var variable))
        {
            PlayerProgress.Current.SetNumericVariable(variable, value);
            Debug.Log($"Yarn set variable {variable} to {value}");
        }
        else
        {
            Debug.LogWarning("Unknown story variable: " + variableName);
        }
    }

    [YarnCommand("modify_variable")]
    public static void ModifyVariable(string variableName, float delta)
    {
        if (Enum.TryParse<StoryVariable>(variableName, ignoreCase: true, out var variable))
        {
            // Read-modify-write: a stored 1 with delta 0.5 becomes 1.5. An unknown name changes
            // nothing.
            float current = PlayerProgress.Current.GetNumericVariable(variable);
            PlayerProgress.Current.SetNumericVariable(variable, current + delta);
            Debug.Log($"Yarn modified variable {variable} by {delta}, now {current + delta}");
        }
        else
        {
            Debug.LogWarning("Unknown story variable: " + variableName);
        }
    }
    
    [YarnFunction("poetic_poem")]
    public static string PoeticPoem()
    {
        // Each stanza choice is a stored numeric variable reduced to 0, 1 or 2 by PoeticChoice.
        int s1 = PoeticChoice(StoryVariable.PoeticStanza1);
        int s2 = PoeticChoice(StoryVariable.PoeticStanza2);
        int s3 = PoeticChoice(StoryVariable.PoeticStanza3);
        // Builds six newline-separated lines, alternating a fixed setup line with the chosen
        // variant. Choices 1, 0 and 2 select the tags ending _1_1, _2_0 and _3_2.
        return Fragment("marie_poem_setup1") + "\n" + Fragment($"marie_poem_1_{s1}") + "\n"
             + Fragment("marie_poem_setup2") + "\n" + Fragment($"marie_poem_2_{s2}") + "\n"
             + Fragment("marie_poem_setup3") + "\n" + Fragment($"marie_poem_3_{s3}");
    }

    /// <summary>
    /// Each tag function reuses the same stanza choice as the poem, so its text matches the variant
    /// shown there.
    /// </summary>
    [YarnFunction("poetic_tag1")]
    public static string PoeticTag1() => Fragment($"marie_tag_1_{PoeticChoice(StoryVariable.PoeticStanza1)}");

    [YarnFunction("poetic_tag2")]
    public static string PoeticTag2() => Fragment($"marie_tag_2_{PoeticChoice(StoryVariable.PoeticStanza2)}");

    [YarnFunction("poetic_tag3")]
    public static string PoeticTag3() => Fragment($"marie_tag_3_{PoeticChoice(StoryVariable.PoeticStanza3)}");

    /// <summary>
    /// Rounds to the nearest integer, then clamps. 2.6 rounds to 3 and clamps to 2, and -0.4 gives
    /// 0, so out-of-range values still select variant 0, 1 or 2.
    /// </summary>
    private static int PoeticChoice(StoryVariable variable)
        => Mathf.Clamp(Mathf.RoundToInt(PlayerProgress.Current.GetNumericVariable(variable)), 0, 2);

    /// <summary>
    /// Prefixing "line:" forms the line ID that GetLocalizedLineText resolves in the current
    /// language.
    /// </summary>
    private static string Fragment(string tag)
        => SingletonBehaviour<GameManager>.Instance.GetLocalizedLineText("line:" + tag);
}
