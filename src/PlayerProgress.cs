/*
 * Holds one player's saved progress and the static machinery that loads and writes it, one JSON
 * file per save slot chosen by CurrentSlot. Current lazily creates a default instance. Load
 * replaces it from disk through the migration hook and ValidateAndRepair, then rebuilds the live
 * dress. Save first copies the live dress back onto the active commission and flushes dirty
 * thumbnails, then writes the JSON and a small .cache file that the slot menu reads through
 * PeekCache. Unlocks are granted in two ways: the constructor and ValidateAndRepair replay every
 * condition already met, while ModifyPrestige and ModifyCharacterRelationship grant the levels a
 * change crosses.
 */
using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;

/// <summary>
/// The public fields below are the saved state: Save passes the whole object to
/// FileSystem.SaveObjectToJSONFile, and Load and Peek rebuild it with LoadObjectFromJSONFile.
/// </summary>
[System.Serializable]
public class PlayerProgress
{
    public string playerName;
    public int gold;

    /// <summary>
    /// Every path property reads this each time it is used, so it must be set to the slot you mean
    /// before calling Load, Save, Reset or HasSaveFile.
    /// </summary>
    public static int CurrentSlot = 0;

    /// <summary>
    /// Slot 0 keeps the plain name and any other slot gets its number appended, for example slot 2
    /// gives "player2.json". Backup, last-good, corrupt and cache files all take this name as their
    /// prefix.
    /// </summary>
    public static string SlotFileName(int slot)
        => slot == 0 ? "player.json" : $"player{slot}.json";

    /// <summary>
    /// This is a property rather than a constant, so changing CurrentSlot redirects every later
    /// read and write.
    /// </summary>
    private static string PLAYER_FILE_PATH => SlotFileName(CurrentSlot);

    public static string SaveFilePath => PLAYER_FILE_PATH;

    // --- Save/Load versioning ------------------------------------------

    /// <summary>Current PlayerProgress save format version. Bumped when fields
    /// are renamed, removed, or restructured so migrations can patch older files.</summary>
    private const int CURRENT_SAVE_VERSION = 1;

    // --- Relationship / Prestige ---
    public const int MaxRelationshipLevel = 5;
    /// <summary>
    /// Caps PrestigeLevel and the prestige unlock levels. GetRankTitle returns the max-rank text at
    /// this level or above.
    /// </summary>
    public const int MaxPrestigeLevel = 50;

    // --- One-time tutorial popups (never re-shown once true) ---
    public bool hasShownSketchTutorial;
    public bool hasShownCuttingTutorial;
    public bool hasShowStoreTutorial;
    public bool hasShownAccessoryStoreTutorial;
    public bool hasShownAccessoryPlaceTutorial;
    public bool hasShownMannequinTutorial;
    public bool hasShownSewingTutorial;
    public bool hasShownMeasuringTutorial;
    public bool hasShownApplyMeasurementTutorial;
    public bool hasShownPhotoTutorial;
    public bool hasShownNonComTutorial;
    public bool hasShownGiftingTutorial;

    /// <summary>
    /// The whole-number part is the prestige level, so 12.7 counts as level 12. The value itself is
    /// never clamped.
    /// </summary>
    public float prestige = 0;

    /// <summary>
    /// AutoSave compares Time.time against this. It is static, so it applies across every slot.
    /// </summary>
    private static float _lastAutosaveTime;
    /// <summary>
    /// Null means no progress is in memory, which is what HasSaveLoaded reports and what DeleteSlot
    /// restores for the current slot.
    /// </summary>
    private static PlayerProgress _current;

    /// <summary>
    /// Negative prestige reads as level 0 and anything past the cap reads as 50, so 63.2 gives 50.
    /// </summary>
    public int PrestigeLevel => Mathf.Clamp(Mathf.FloorToInt(prestige), 0, MaxPrestigeLevel);

    /// <summary>
    /// Null whenever no commission is selected.
    /// </summary>
    public QuestDefinition CurrentQuestDefinition
    {
        get
        {
            if (currentQuestState is null)
            {
                return null;
            }
            return currentQuestState.questDefinition;
        }
    }

    /// <summary>
    /// An index of -1, or one left out of range, yields null rather than throwing. Callers treat
    /// null as "no active commission".
    /// </summary>
    public QuestState currentQuestState
    {
        get
        {
            if (activeCommissionIndex < 0 || activeCommissionIndex >= activeCommissions.Count)
            {
                return null;
            }
            return activeCommissions[activeCommissionIndex];
        }
    }

    /// <summary>
    /// Gift quests are excluded, so only real dresses count. ModifyPrestige uses this count to
    /// shrink scaled gains.
    /// </summary>
    public int CompletedDressCount => completedQuests.Count(q => !q.questDefinition.IsGiftQuest());

    /// <summary>
    /// Both conditions are needed: the key must be present and its count must be above zero.
    /// </summary>
    public bool HasAccessoryItem(AccessoryDefinition accessoryDefinition)
    {
        return ownedAccessories.ContainsKey(accessoryDefinition) && ownedAccessories[accessoryDefinition] > 0;
    }

    /// <summary>
    /// Counts are floats, so fractional amounts can be consumed. The mismatch checks only log an
    /// error and then carry on with the subtraction.
    /// </summary>
    public void ConsumeAccessory(AccessoryDefinition accessoryDefinition, float amount)
    {
        if (!ownedAccessories.ContainsKey(accessoryDefinition))
        {
            Debug.LogError($"Tried to consume unowned accessory {accessoryDefinition}");
        }
        if (ownedAccessories[accessoryDefinition] < amount)
        {
            Debug.LogError($"Tried to consume more accessory than owned{accessoryDefinition}");
        }
        ownedAccessories[accessoryDefinition] -= amount;
        // Removing the entry at zero or below makes HasAccessoryItem false and AccessoryCount 0.
        // For example, 5 buttons minus 5 leaves 0 and the key is dropped.
        if (ownedAccessories[accessoryDefinition] <= 0)
        {
            ownedAccessories.Remove(accessoryDefinition);
        }
    }

    /// <summary>
    /// Returns 0 for accessories that are absent or have run out.
    /// </summary>
    public float AccessoryCount(AccessoryDefinition accessoryDefinition)
    {
        if (!HasAccessoryItem(accessoryDefinition))
        {
            return 0;
        }
        return this.ownedAccessories[accessoryDefinition];
    }

    /// <summary>
    /// Creates the entry on first add and accumulates on later adds. For example, 5 plus 2 gives 7.
    /// </summary>
    public void AddAccessoryItem(AccessoryDefinition accessoryDefinition, float amount)
    {
        if (!ownedAccessories.ContainsKey(accessoryDefinition))
        {
            ownedAccessories.Add(accessoryDefinition, amount);
        }
        else
        {
            ownedAccessories[accessoryDefinition] += amount;
        }
    }

    /// <summary>Slot-aware backup path.</summary>
    public static string BackupFilePath => PLAYER_FILE_PATH + ".bak";
    /// <summary>
    /// Load copies the slot's file here after each successful load of the slot's own save.
    /// DeleteSlot removes it along with the other sibling files.
    /// </summary>
    public static string LastGoodFilePath => PLAYER_FILE_PATH + ".lastgood";

    /// <summary>
    /// Replaces the current slot's progress with a fresh default and writes it at once. Each Reset
    /// overwrites the previous .bak copy.
    /// </summary>
    public static void Reset()
    {
        if (SingletonBehaviour<GameManager>.HasInstance)
        {
            SingletonBehaviour<GameManager>.Instance.ClearDress();
        }

        // Back up the existing save before wiping it
        if (FileSystem.FileExists(PLAYER_FILE_PATH))
        {
            FileSystem.CopyFile(PLAYER_FILE_PATH, BackupFilePath);
        }

        // The fresh object must be in _current before Save, because Save with no argument writes
        // _current.
        _current = new PlayerProgress();
        Save();
    }

    public List<GarmentComponent> unlockedPatterns = new List<GarmentComponent>();
    public List<Fabric> unlockedFabrics = new List<Fabric>();
    public List<FabricPiece> ownedFabricPieces = new List<FabricPiece>();
    public List<AccessoryDefinition> unlockedAccessories = new List<AccessoryDefinition>();
    /// <summary>
    /// Maps each accessory to a float count. ConsumeAccessory removes an entry once it drops to
    /// zero.
    /// </summary>
    public Dictionary<AccessoryDefinition, float> ownedAccessories = new Dictionary<AccessoryDefinition, float>();

    public List<GossipReportDefinition> shownGossipReports = new List<GossipReportDefinition>();
    public List<DialogueStoryletDefinition> shownDialogueStorylets = new List<DialogueStoryletDefinition>();
    public List<ConversationPieceDefinition> shownConversationPieces = new List<ConversationPieceDefinition>();

    /// <summary>
    /// Raw float per character. Its whole-number part, clamped 0..MaxRelationshipLevel, is the
    /// relationship level that drives pattern unlocks.
    /// </summary>
    public Dictionary<CharacterDefinition, float> characterRelationships = new Dictionary<CharacterDefinition, float>();

    /// <summary>
    /// Bust, waist and hips per character in centimetres. Entries are created on demand by
    /// UpdateCharacterMeasurements.
    /// </summary>
    public Dictionary<CharacterDefinition, CharacterMeasurements> characterMeasurementsCm = new Dictionary<CharacterDefinition, CharacterMeasurements>();

    /// <summary>
    /// A flag that was never set reads as false through GetStoryFlag.
    /// </summary>
    public Dictionary<StoryFlag, bool> storyFlags = new Dictionary<StoryFlag, bool>();
    public Dictionary<StoryVariable, float> numericVariables = new Dictionary<StoryVariable, float>();

    public List<QuestState> activeCommissions = new List<QuestState>();
    /// <summary>
    /// -1 means no commission is selected. ArchiveQuest and ValidateAndRepair keep it at -1 or
    /// inside the list's range.
    /// </summary>
    public int activeCommissionIndex = -1;
    public List<QuestState> completedQuests = new List<QuestState>();

    /// <summary>
    /// Receives fabrics unlocked through a prestige level above 0. Level-0 unlocks are never added
    /// here or to newAccessories.
    /// </summary>
    public List<Fabric> newFabrics = new List<Fabric>();

    public List<AccessoryDefinition> newAccessories = new();

    /// <summary>
    /// Sets up a brand-new save. The unlock replays and starting items run here, so every fresh
    /// save, including those made by Reset and by a failed Load, starts with them.
    /// </summary>
    public PlayerProgress()
    {
        playerName = "Dressmaker";
        gold = 400;
        unlockedPatterns = new List<GarmentComponent>();
        unlockedFabrics = new List<Fabric>();
        ownedFabricPieces = new List<FabricPiece>();
        unlockedAccessories = new List<AccessoryDefinition>();
        ownedAccessories = new Dictionary<AccessoryDefinition, float>();
        characterRelationships = new Dictionary<CharacterDefinition, float>();
        characterMeasurementsCm = new Dictionary<CharacterDefinition, CharacterMeasurements>();
        storyFlags = new Dictionary<StoryFlag, bool>();

        newAccessories = new();
        newFabrics = new();

        ApplyStartingUnlocks();
        // At prestige 0 this grants only items whose prestigeUnlockLevel is 0, and none of them go
        // into the new-item lists.
        ApplyAllReachedPrestigeUnlocks();
        AddStartingItems();
    }

    /// <summary>
    /// Two 3-long fabric pieces plus 5 each of the white and black round buttons. Dictionary.Add
    /// depends on the dictionary being freshly made, because a key already present would throw.
    /// </summary>
    private void AddStartingItems()
    {
        var fabricPiece = new FabricPiece();
        fabricPiece.fabric = Fabric.CottonDarkGrey;
        fabricPiece.length = 3;
        ownedFabricPieces.Add(fabricPiece);
        fabricPiece = new FabricPiece();
        fabricPiece.fabric = Fabric.LinenCoolGrey;
        fabricPiece.length = 3;
        ownedFabricPieces.Add(fabricPiece);
        ownedAccessories.Add(AccessoryDefinition.ButtonRoundAWhite, 5);
        ownedAccessories.Add(AccessoryDefinition.ButtonRoundABlack, 5);
    }

    /// <summary>
    /// Does nothing when no StartingUnlocks asset is available. Null and already-unlocked patterns
    /// are skipped, so running it again adds nothing new.
    /// </summary>
    private void ApplyStartingUnlocks()
    {
        var starting = StartingUnlocks.Instance;
        if (starting == null)
        {
            return;
        }
        foreach (var p in starting.patterns)
        {
            if (p != null && !unlockedPatterns.Contains(p))
            {
                unlockedPatterns.Add(p);
            }
        }
    }

    /// <summary>
    /// True for any completed state of this quest, whether it succeeded or failed.
    /// </summary>
    public bool HasCompletedQuest(QuestDefinition quest)
    {
        return completedQuests.Contains(q => q.questDefinition == quest);
    }

    /// <summary>
    /// True only if a completed state of this quest has its success flag set.
    /// </summary>
    public bool WasQuestSucceeded(QuestDefinition quest)
    {
        return completedQuests.Contains(q => q.questDefinition == quest && q.success);
    }

    /// <summary>
    /// Searches completed quests only and returns the first match, so active commissions never show
    /// up here.
    /// </summary>
    public QuestState GetQuestState(QuestDefinition quest)
    {
        foreach (var questState in completedQuests)
        {
            if (questState.questDefinition == quest)
            {
                return questState;
            }
        }
        return null;
    }

    /// <summary>
    /// Moves the state from active to completed. The selected index is kept but pulled back into
    /// range.
    /// </summary>
    public void ArchiveQuest(QuestState qs)
    {
        completedQuests.Add(qs);
        activeCommissions.Remove(qs);
        if (activeCommissions.Count == 0)
        {
            activeCommissionIndex = -1;
        }
        else
        {
            // For example, with three commissions and index 2, archiving the selected one leaves a
            // count of 2 and an index of Min(2, 1) = 1. An index of -1 stays -1.
            activeCommissionIndex = Mathf.Min(activeCommissionIndex, activeCommissions.Count - 1);
        }
    }

    // --- Relationship / Prestige ---

    public string GetRankTitle() => GetRankTitle(Mathf.FloorToInt(prestige));

    /// <summary>Builds the rank title for any prestige level, for callers that need a banner for a level other than
    /// the player's current one — e.g. prestige-tier unlock popups, which announce the tier just crossed. Joins the
    /// localized title and tier, without touching player.json.</summary>
    public static string GetRankTitle(int prestigeLevel)
    {
        // At or above the cap every level shares one max-rank string.
        if (prestigeLevel >= MaxPrestigeLevel)
        {
            return LocalizedContent.Get("UI", "MaxRankTitle", "Max rank");
        }

        // Five tiers per title. Level 12 gives titleIndex 2 and tierIndex 2, which look up keys
        // "RankTitle2" and "RankTier2" and join them with a space. C# integer division truncates
        // toward zero, so a negative level such as -3 gives title 0 and tier key "RankTier-3".
        var titleIndex = prestigeLevel / 5;
        var tierIndex = prestigeLevel % 5;
        var title = LocalizedContent.Get("UI", $"RankTitle{titleIndex}", "No Rank");
        var tier = LocalizedContent.Get("UI", $"RankTier{tierIndex}", "");
        return $"{title} {tier}";
    }

    /// <summary>
    /// Changes which commission is being worked on. An out-of-range index is logged and ignored,
    /// and so is the one already selected.
    /// </summary>
    public void SwitchActiveCommission(int newIndex)
    {
        if (newIndex < 0 || newIndex >= activeCommissions.Count)
        {
            Debug.LogError($"Invalid commission index: {newIndex}");
            return;
        }
        if (newIndex == activeCommissionIndex)
        {
            Debug.Log($"Tried to switch to an already active commission");
            return;
        }
        //Save the current state of the dress onto the parent quest.
        if (currentQuestState is not null)
        {
            // The outgoing quest's state must be captured before the index changes, since
            // currentQuestState reads the index. A dress without a bodice is not copied, so the
            // quest keeps its earlier saved dress.
            if (SingletonBehaviour<GameManager>.HasInstance
                && SingletonBehaviour<GameManager>.Instance.activeDress != null
                && SingletonBehaviour<GameManager>.Instance.activeDress.state.bodiceDefinition != null)
            {
                currentQuestState.dress = SingletonBehaviour<GameManager>.Instance.activeDress.state;
            }
            if (SingletonBehaviour<Sketchbook>.HasInstance)
            {
                currentQuestState.sketchbookColorFills = SingletonBehaviour<Sketchbook>.Instance.sketchbookSprite.GetColorFills();
                currentQuestState.previewBodice = SingletonBehaviour<Sketchbook>.Instance.SelectedBodice;
                currentQuestState.previewCollar = SingletonBehaviour<Sketchbook>.Instance.SelectedCollar;
                currentQuestState.previewSleeve = SingletonBehaviour<Sketchbook>.Instance.SelectedSleeve;
                currentQuestState.previewSkirt = SingletonBehaviour<Sketchbook>.Instance.SelectedSkirt;
            }
        }
        // Only after the switch do ClearDress and LoadCurrentQuestDress run, so they act on the
        // new commission.
        activeCommissionIndex = newIndex;
        if (SingletonBehaviour<GameManager>.HasInstance)
        {
            SingletonBehaviour<GameManager>.Instance.ClearDress();
            SingletonBehaviour<GameManager>.Instance.LoadCurrentQuestDress();
        }
        // Runs even when no GameManager exists, flagging the cutting room's cutouts after the
        // dress change.
        CuttingRoom.Instance.MarkCutoutsDirty();
    }

    /// <summary>
    /// Grants every unlock without changing prestige or relationship values.
    /// </summary>
    public void UnlockEverything()
    {
        // 1000 is above every level the prestige rules use, so each item with a
        // prestigeUnlockLevel from 0 up to 1000 is unlocked.
        ApplyUnlocksForPrestigeLevel(1000);
        foreach (var c in CharacterDefinition.AllCharacterDefinitions)
        {
            for (int level = 1; level <= MaxRelationshipLevel; level++)
            {
                ApplyPatternsForRelationshipLevel(c, level);
            }
        }
        // Items marked -1 are unlocked here only when running in the editor.
        if (Application.isEditor)
        {
            UnlockHiddenItems();
        }
    }

    /// <summary>
    /// Total length across all pieces. It is 0 when the player owns none.
    /// </summary>
    public float GetOwnedFabricLength()
    {
        float length = 0;
        foreach (var f in ownedFabricPieces)
        {
            length += f.length;
        }

        return length;
    }

    // --- Persistence -----------------------------------------------
    public static bool HasSaveLoaded => _current != null;

    /// <summary>
    /// Reading Current before Load creates a default progress without touching disk. After that
    /// read, HasSaveLoaded also reports true.
    /// </summary>
    public static PlayerProgress Current
    {
        get
        {
            if (_current == null)
            {
                _current = new PlayerProgress();
            }
            return _current;
        }
    }

    /// <summary>
    /// Checks only the slot currently selected by CurrentSlot.
    /// </summary>
    public static bool HasSaveFile()
    {
        return FileSystem.FileExists(PLAYER_FILE_PATH);
    }

    /// <summary>
    /// Checks a slot without changing CurrentSlot.
    /// </summary>
    public static bool SlotExists(int slot) => FileSystem.FileExists(SlotFileName(slot));

    /// <summary>Loads a slot's save without making it the Current slot and without clearing the
    /// scene — for menu previews. Returns null if the slot is empty or the file is unreadable.</summary>
    public static PlayerProgress Peek(int slot)
    {
        var path = SlotFileName(slot);
        if (!FileSystem.FileExists(path))
        {
            return null;
        }

        // Uses the same migration hook and version as Load, but leaves _current, the .corrupt file
        // and the .lastgood copy alone.
        var progress = FileSystem.LoadObjectFromJSONFile<PlayerProgress>(
            path,
            new JSONUpgradeProcedure(MigrateSaveData),
            CURRENT_SAVE_VERSION);
        // The repair pass, including its unlock replays, changes only this peeked copy and nothing
        // on disk.
        progress?.ValidateAndRepair();
        return progress;
    }

    /// <summary>
    /// Removes a slot's save, its siblings and its thumbnails.
    /// </summary>
    public static void DeleteSlot(int slot)
    {
        // Delete the slot's thumbnails, as listed in its cache.
        var cache = PeekCache(slot);
        // The cache must be read before the save file is deleted, because PeekCache returns null
        // once the slot file is gone. A cache that PeekCache rebuilds and writes here is deleted
        // again below.
        if (cache != null)
        {
            foreach (var guid in cache.thumbnailGuids)
            {
                ScreenshotCapture.DeleteThumbnail(guid);
            }
        }

        var path = SlotFileName(slot);
        FileSystem.DeleteFile(path);
        FileSystem.DeleteFile(path + ".bak");
        FileSystem.DeleteFile(path + ".lastgood");
        FileSystem.DeleteFile(path + ".corrupt"); // sibling written by Load on a failed load
        FileSystem.DeleteFile(path + ".cache");

        // Clear the in-memory copy if it's this slot.
        if (slot == CurrentSlot)
        {
            // Clearing the in-memory copy makes the next Current read produce a fresh default.
            // CurrentSlot itself is not changed.
            _current = null;
        }
    }

    /// <summary>Newest quest's thumbnail, for the menu card. Prefers the current commission,
    /// then completed quests, then the other active commissions.</summary>
    public string LastDressThumbnailGuid()
    {
        // A guid counts only if its thumbnail file exists, so quests without a written thumbnail
        // are passed over. Returns null when none exists.
        if (currentQuestState != null
            && ScreenshotCapture.ThumbnailExists(currentQuestState.thumbnailGuid))
        {
            return currentQuestState.thumbnailGuid;
        }

        // Walks backwards because ArchiveQuest appends, so the last completed quest is the newest.
        for (var i = completedQuests.Count - 1; i >= 0; i--)
        {
            if (ScreenshotCapture.ThumbnailExists(completedQuests[i].thumbnailGuid))
            {
                return completedQuests[i].thumbnailGuid;
            }
        }

        // Newest unfinished first, same short-circuit as the completed loop above.
        for (var i = activeCommissions.Count - 1; i >= 0; i--)
        {
            if (ScreenshotCapture.ThumbnailExists(activeCommissions[i].thumbnailGuid))
            {
                return activeCommissions[i].thumbnailGuid;
            }
        }

        return null;
    }

    /// <summary>
    /// For example, slot 2 gives "player2.json.cache".
    /// </summary>
    private static string CacheFilePath(int slot) => SlotFileName(slot) + ".cache";

    /// <summary>
    /// Snapshot of what the slot menu shows, built from this instance rather than from disk.
    /// </summary>
    public SaveSlotCache BuildCache()
    {
        var cache = new SaveSlotCache
        {
            playerName = playerName,
            prestige = prestige,
            lastDressThumbnailGuid = LastDressThumbnailGuid()
        };
        // Every thumbnail this slot owns, active and completed, for DeleteSlot.
        foreach (var qs in activeCommissions)
        {
            // Empty or null guids are skipped, so the list holds only thumbnails that have an id.
            // DeleteSlot later deletes each listed guid.
            if (!string.IsNullOrEmpty(qs.thumbnailGuid))
            {
                cache.thumbnailGuids.Add(qs.thumbnailGuid);
            }
        }
        foreach (var qs in completedQuests)
        {
            if (!string.IsNullOrEmpty(qs.thumbnailGuid))
            {
                cache.thumbnailGuids.Add(qs.thumbnailGuid);
            }
        }
        return cache;
    }

    /// <summary>Cheap read for the menu's save slot list — reads the slot's cache file when it
    /// is available. Rebuilds the cache from the full save if the slot has none or the cache is unreadable.</summary>
    public static SaveSlotCache PeekCache(int slot)
    {
        // With no save file, any leftover cache is ignored.
        if (!SlotExists(slot))
        {
            return null;
        }

        // A cache that exists and parses is returned as it is, with no check against the save.
        // Save rewrites the cache on every call, which keeps the two in step.
        if (FileSystem.FileExists(CacheFilePath(slot)))
        {
            var cached = FileSystem.LoadObjectFromJSONFile<SaveSlotCache>(CacheFilePath(slot));
            if (cached != null)
            {
                return cached;
            }
        }

        // This is the fallback used when the cache is missing or unreadable; a full Peek of an
        // unreadable save also gives null.
        var progress = Peek(slot);
        if (progress == null)
        {
            return null;
        }

        // Backfill so the next load is the cheap path.
        var fresh = progress.BuildCache();
        FileSystem.SaveObjectToJSONFile(fresh, CacheFilePath(slot));
        return fresh;
    }

    /// <summary>
    /// With no argument, writes _current to the current slot. With an argument, writes that object
    /// to the current slot's path instead and skips achievements. The live dress is always copied
    /// onto _current, never onto pp.
    /// </summary>
    public static void Save(PlayerProgress pp = null)
    {
        // Capture live scene state back into Current before committing.
        if (SingletonBehaviour<GameManager>.HasInstance
            && SingletonBehaviour<GameManager>.Instance.activeDress != null
            && SingletonBehaviour<GameManager>.Instance.activeDress.state.bodiceDefinition != null
            && _current.currentQuestState != null)
        {
            _current.currentQuestState.dress = SingletonBehaviour<GameManager>.Instance.activeDress.state;
        }

        // Thumbnails are written before the JSON and cache that list their guids.
        FlushDirtyThumbnails(pp ?? _current);
        if (pp == null)
        {
            FileSystem.SaveObjectToJSONFile<PlayerProgress>(_current, PLAYER_FILE_PATH);
        }
        else
        {
            FileSystem.SaveObjectToJSONFile<PlayerProgress>(pp, PLAYER_FILE_PATH);
        }
        // The cache is rebuilt from the same object just saved and uses the same CurrentSlot as
        // the save path.
        FileSystem.SaveObjectToJSONFile(
            (pp ?? _current).BuildCache(),
            CacheFilePath(CurrentSlot));

        // Achievements are only evaluated when saving the current progress.
        if (pp == null)
        {
            SteamAchievements.EvaluateAll(_current);
        }
    }

    /// <summary>Thumbnails are marked dirty but not written at the moment the state
    /// changes — this is where they actually hit disk, as part of Save().
    /// Covers both active and completed quests.</summary>
    private static void FlushDirtyThumbnails(PlayerProgress pp)
    {
        foreach (var qs in pp.activeCommissions)
        {
            FlushThumbnail(qs);
        }
        foreach (var qs in pp.completedQuests)
        {
            FlushThumbnail(qs);
        }
    }

    public static void AutoSave()
    {
        // Saves at most once per 60 seconds of Time.time. For example, with the last autosave at
        // 0, the first save happens once Time.time passes 60. It never creates progress, so it
        // does nothing before something is loaded.
        if (Time.time - _lastAutosaveTime > 60 && _current != null)
        {
            _lastAutosaveTime = Time.time;
            Save();
        }
    }

    private static void FlushThumbnail(QuestState qs)
    {
        // Skips quests that have no pending change or no texture to write.
        if (qs == null || !qs.thumbnailDirty || qs.thumbnailTex == null)
        {
            return;
        }

        ScreenshotCapture.WriteThumbnailPng(qs.thumbnailGuid, qs.thumbnailTex);
        // Clearing the flag stops later Saves from rewriting the same PNG.
        qs.thumbnailDirty = false;
    }

    /// <summary>Loads the current slot's save, or the file at overridePath if given, and makes it Current.</summary>
    public static PlayerProgress Load(string overridePath = null)
    {
        // overridePath loads another file into Current, but later Saves still write to the current
        // slot's path.
        var path = overridePath ?? PLAYER_FILE_PATH;
        Debug.Log("Loading " + path);
        // A missing file gives a default progress in memory only. Nothing is written until the
        // next Save.
        if (!FileSystem.FileExists(path))
        {
            _current = new PlayerProgress();
            return _current;
        }

        // The migration hook runs on the parsed JSON before it becomes a PlayerProgress.
        _current = FileSystem.LoadObjectFromJSONFile<PlayerProgress>(
            path,
            new JSONUpgradeProcedure(MigrateSaveData),
            CURRENT_SAVE_VERSION);

        if (_current == null)
        {
            Debug.LogWarning("Save file corrupted or incompatible. Starting fresh.");
            // The unreadable file is copied to .corrupt before anything else happens. The original
            // stays in place until the next Save overwrites it.
            FileSystem.CopyFile(path, path + ".corrupt");
            _current = new PlayerProgress();
            return _current;
        }

        // Repair missing or invalid data in the loaded save.
        _current.ValidateAndRepair();

        // Only snapshot a .lastgood copy when loading the current slot's own file.
        if (overridePath == null)
        {
            // Copies the on-disk file that just parsed. Repairs made in memory reach disk only on
            // the next Save.
            FileSystem.CopyFile(PLAYER_FILE_PATH, LastGoodFilePath);
        }

        // Restore dress state if possible.
        if (Application.isPlaying && SingletonBehaviour<GameManager>.HasInstance)
        {
            // The dress is restored only when running in play mode with a GameManager, and only if
            // the active commission saved a dress with a bodice.
            var currentQuestState = _current.currentQuestState;
            if (currentQuestState != null && currentQuestState.dress != null && currentQuestState.dress.bodiceDefinition != null)
            {
                SingletonBehaviour<GameManager>.Instance.ClearDress();
                var dressObj = MonoBehaviour.Instantiate(SingletonBehaviour<GameManager>.Instance.dressPrefab);
                SingletonBehaviour<GameManager>.Instance.activeDress = dressObj;
                dressObj.Initialize(currentQuestState.dress, false);
                // A dress that fails to load is torn down. Its saved state is dropped from the
                // quest, so the next Save writes null rather than the failing state.
                try
                {
                    dressObj.LoadDressState();
                }
                catch (System.Exception e)
                {
                    Debug.LogError("EXCEPTION WHILE LOADING DRESS, WE ARE PRETTY SCREWED ");
                    Debug.LogError(e);
                    SingletonBehaviour<GameManager>.Instance.ClearDress();
                    currentQuestState.dress = null;
                }
            }
            // Refreshes the sidebar after every load in play mode, even when no dress was
            // restored.
            SingletonBehaviour<SidebarInventory>.Instance.RefreshAccessories();
        }

        return _current;
    }

    /// <summary>Migration hook — takes the JSONObject parsed from a save file created by an
    /// older build and patches it up to the current schema before deserialization.
    /// If a field is removed or renamed in a future build, patch the jsonObj here
    /// (typically via jsonObj["FieldName"]) to migrate.
    ///
    /// Important: any one-time setup that lives in the PlayerProgress constructor (unlocking starter content,
    /// adding starter items, etc.) must NOT be replayed from here — it would fire every time we migrate an old save.</summary>
    private static JSONObject MigrateSaveData(JSONObject jsonObj, int fromVersion)
    {
        // No version-specific patch is applied: fromVersion is not read and the parsed object
        // passes through unchanged.
        return jsonObj;
    }

    /// <summary>Post-load sanity pass. Even with migration, a save could have null lists, null entries and
    /// out-of-range indexes. Recreates missing collections, drops entries that no longer resolve, clamps the
    /// active commission index and reapplies unlocks.</summary>
    public void ValidateAndRepair()
    {
        // Ensure lists/dictionaries exist (defensive against schema drift).
        if (unlockedPatterns == null) { unlockedPatterns = new List<GarmentComponent>(); }
        // Each collection is recreated empty if a save lacks it, so later code can use them
        // without null checks.
        if (unlockedFabrics == null) { unlockedFabrics = new List<Fabric>(); }
        if (ownedFabricPieces == null) { ownedFabricPieces = new List<FabricPiece>(); }
        if (ownedAccessories == null) { ownedAccessories = new Dictionary<AccessoryDefinition, float>(); }
        if (characterRelationships == null) { characterRelationships = new Dictionary<CharacterDefinition, float>(); }
        if (characterMeasurementsCm == null) { characterMeasurementsCm = new Dictionary<CharacterDefinition, CharacterMeasurements>(); }
        if (storyFlags == null) { storyFlags = new Dictionary<StoryFlag, bool>(); }
        if (numericVariables == null) { numericVariables = new Dictionary<StoryVariable, float>(); }
        if (completedQuests == null) { completedQuests = new List<QuestState>(); }
        if (activeCommissions == null) { activeCommissions = new List<QuestState>(); }
        if (unlockedAccessories == null) { unlockedAccessories = new List<AccessoryDefinition>(); }
        if (shownGossipReports == null) { shownGossipReports = new List<GossipReportDefinition>(); }
        if (shownDialogueStorylets == null) { shownDialogueStorylets = new List<DialogueStoryletDefinition>(); }
        if (shownConversationPieces == null) { shownConversationPieces = new List<ConversationPieceDefinition>(); }
        if (newAccessories == null) { newAccessories = new List<AccessoryDefinition>(); }
        if (newFabrics == null) { newFabrics = new List<Fabric>(); }

        // Remove entries that fail to resolve. Unity ScriptableObject refs deserialize as null when the asset
        // is missing or renamed, so these never error out — they just vanish from the list.
        unlockedPatterns.RemoveAll(p => p == null);
        // A fabric piece whose fabric or material no longer resolves is removed outright, along
        // with its length.
        ownedFabricPieces.RemoveAll(f => f == null || f.fabric == null || f.fabric.material == null);
        // Unlocked fabrics are dropped on the same missing-material rule as the owned pieces
        // above.
        unlockedFabrics.RemoveAll(f => f == null || f.material == null);
        completedQuests?.RemoveAll(q => q == null);
        activeCommissions?.RemoveAll(q => q == null);
        // Drop unlocked accessories whose prefab ref is gone — active accessory objects
        // instantiated later would otherwise null-ref.
        unlockedAccessories.RemoveAll(a => a == null || a.prefab == null);
        shownGossipReports.RemoveAll(g => g == null);
        shownDialogueStorylets.RemoveAll(d => d == null);
        shownConversationPieces.RemoveAll(c => c == null);

        // Clamp the active commission index.
        if (activeCommissions.Count == 0)
        {
            // An empty list always forces -1.
            activeCommissionIndex = -1;
        }
        else
        {
            // Unlike ArchiveQuest, this forces a selection whenever commissions exist. With three
            // commissions, -1 becomes 0 and 7 becomes 2.
            activeCommissionIndex = Mathf.Clamp(activeCommissionIndex, 0, activeCommissions.Count - 1);
        }

        // Name/gold defaults — an old save's name could be missing or its gold negative.
        if (playerName == null) { playerName = "Dressmaker"; }
        // Negative gold becomes 0, and any other value is kept.
        gold = Mathf.Max(gold, 0);

        // All three replays skip what is already unlocked, so calling them on every load only adds
        // content whose condition the save now meets.
        ApplyStartingUnlocks();
        ApplyAllReachedRelationshipUnlocks();
        ApplyAllReachedPrestigeUnlocks();
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so any change a caller makes alters the
    /// save.
    /// </summary>
    public Dictionary<AccessoryDefinition, float> GetAccessoryCounts()
    {
        return ownedAccessories;
    }

    // --- Character Relationship ---
    public float GetCharacterRelationship(CharacterDefinition character)
    {
        // A null character reads as 0, and so does a character with no stored value.
        if (character == null)
        {
            return 0;
        }

        return characterRelationships.TryGetValue(character, out var v) ? v : 0;
    }

    public CharacterMeasurements GetCharacterMeasurements(CharacterDefinition character)
    {
        // No null guard here, and Dictionary.TryGetValue throws on a null key. The returned object
        // is the stored one, so edits to it persist.
        return characterMeasurementsCm.TryGetValue(character, out var v) ? v : null;
    }

    public void UpdateCharacterMeasurements(
        CharacterDefinition character,
        float bust,
        float waist,
        float hips)
    {
        // The entry is created on first update. Every update then overwrites all three
        // measurements.
        if (!characterMeasurementsCm.TryGetValue(character, out var m))
        {
            m = new CharacterMeasurements();
            characterMeasurementsCm[character] = m;
        }

        m.bust = bust;
        m.waist = waist;
        m.hips = hips;
    }

    /// <summary>
    /// Stores the raw, unclamped sum. For example, 1.6 plus 2.0 gives 3.6, so the old level is 1,
    /// the new level is 3, and the patterns for levels 2 and 3 are unlocked.
    /// </summary>
    public float ModifyCharacterRelationship(CharacterDefinition character, float delta)
    {
        var oldValue = GetCharacterRelationship(character);
        var newValue = oldValue + delta;
        characterRelationships[character] = newValue;

        // Unlock the patterns of each level crossed, up to the maximum level.
        var oldLevel = Mathf.Clamp(Mathf.FloorToInt(oldValue), 0, MaxRelationshipLevel);
        var newLevel = Mathf.Clamp(Mathf.FloorToInt(newValue), 0, MaxRelationshipLevel);

        // A negative or small delta leaves newLevel at or below oldLevel, so nothing unlocks.
        // Patterns are never taken away.
        for (var level = oldLevel + 1; level <= newLevel; level++)
        {
            ApplyPatternsForRelationshipLevel(character, level);
        }

        return newValue;
    }

    /// <summary>
    /// Null characters and patterns already unlocked are skipped.
    /// </summary>
    private void ApplyPatternsForRelationshipLevel(CharacterDefinition character, int level)
    {
        if (character == null)
        {
            return;
        }

        foreach (var p in character.GetPatternsUnlockedAtLevel(level))
        {
            if (!unlockedPatterns.Contains(p))
            {
                unlockedPatterns.Add(p);
            }
        }
    }

    private void ApplyAllReachedRelationshipUnlocks()
    {
        // Restores unlocks if the save was loaded with relationship
        // values higher than what unlocked them.
        foreach (var kvp in characterRelationships)
        {
            // A value of 4.2 replays levels 1 through 4. A value of 0 or less replays nothing.
            var level = Mathf.Clamp(
                Mathf.FloorToInt(kvp.Value),
                0,
                MaxRelationshipLevel);

            for (var l = 1; l <= level; l++)
            {
                ApplyPatternsForRelationshipLevel(kvp.Key, l);
            }
        }
    }

    public float ModifyPrestige(float delta, bool scale = false)
    {
        var oldPrestige = prestige;
        if (scale)
        {
            // For example, a delta of 3 with 6 completed dresses gives 3 × 6 / 12 = 1.5. With no
            // completed dresses the delta is unchanged.
            delta *= 6f / (6 + CompletedDressCount); // gains shrink as more dresses are completed
        }
        var newPrestige = oldPrestige + delta;

        prestige = newPrestige;

        var oldLevel = Mathf.Clamp(Mathf.FloorToInt(oldPrestige), 0, MaxPrestigeLevel);
        var newLevel = Mathf.Clamp(Mathf.FloorToInt(newPrestige), 0, MaxPrestigeLevel);

        // The unlock is cumulative up to newLevel, so a jump from 2 to 5 also grants levels 3 and
        // 4. Once level 50 is reached, further gains unlock nothing.
        if (newLevel > oldLevel)
        {
            ApplyUnlocksForPrestigeLevel(newLevel);
        }

        return newPrestige;
    }

    /// <summary>
    /// Unlocks every fabric and accessory whose prestigeUnlockLevel is -1. Accessories without a
    /// prefab are left out, matching the repair rule in ValidateAndRepair.
    /// </summary>
    private void UnlockHiddenItems()
    {
        foreach (var f in Fabric.AllFabrics)
        {
            if (f.prestigeUnlockLevel == -1 && !unlockedFabrics.Contains(f))
            {
                unlockedFabrics.Add(f);
                if (f.prestigeUnlockLevel > 0)
                {
                    newFabrics.Add(f);
                }
            }
        }
        foreach (var a in AccessoryDefinition.AllAccessoryDefinitions)
        {
            if (a.prestigeUnlockLevel == -1 && !unlockedAccessories.Contains(a) && a.prefab != null)
            {
                unlockedAccessories.Add(a);
                if (a.prestigeUnlockLevel > 0)
                {
                    newAccessories.Add(a);
                }
            }
        }
    }

    /// <summary>
    /// Grants every item whose prestigeUnlockLevel is from 0 up to level and that is not yet
    /// unlocked. For example, level 3 covers levels 0 through 3, and items marked -1 are never
    /// included.
    /// </summary>
    private void ApplyUnlocksForPrestigeLevel(int level)
    {
        foreach (var f in Fabric.AllFabrics)
        {
            if (f.prestigeUnlockLevel >= 0 && f.prestigeUnlockLevel <= level && !unlockedFabrics.Contains(f))
            {
                unlockedFabrics.Add(f);
                // Only items above level 0 are flagged as new, so starting items are never
                // announced.
                if (f.prestigeUnlockLevel > 0)
                {
                    newFabrics.Add(f);
                }
            }
        }
        foreach (var a in AccessoryDefinition.AllAccessoryDefinitions)
        {
            if (a.prestigeUnlockLevel >= 0 && a.prestigeUnlockLevel <= level && !unlockedAccessories.Contains(a))
            {
                unlockedAccessories.Add(a);
                if (a.prestigeUnlockLevel > 0)
                {
                    newAccessories.Add(a);
                }
            }
        }
    }

    private void ApplyAllReachedPrestigeUnlocks()
    {
        // Covers fresh saves and migrated old saves.
        var level = Mathf.Clamp(
            Mathf.FloorToInt(prestige),
            0,
            MaxPrestigeLevel);

        // Clamped to 50 here, whereas UnlockEverything passes 1000.
        ApplyUnlocksForPrestigeLevel(level);
    }

    /// <summary>
    /// The range is half-open, from oldLevel exclusive to newLevel inclusive: 4 to 6 picks levels 5
    /// and 6. Ownership is not checked, so already-unlocked fabrics are listed too.
    /// </summary>
    public List<Fabric> FabricsUnlockedBetween(int oldLevel, int newLevel)
    {
        var results = new List<Fabric>();

        foreach (var f in Fabric.AllFabrics)
        {
            if (f.prestigeUnlockLevel > oldLevel &&
                f.prestigeUnlockLevel <= newLevel)
            {
                results.Add(f);
            }
        }

        return results;
    }

    /// <summary>
    /// Uses the same half-open level range as FabricsUnlockedBetween, also without checking
    /// ownership.
    /// </summary>
    public List<AccessoryDefinition> AccessoriesUnlockedBetween(int oldLevel, int newLevel)
    {
        var results = new List<AccessoryDefinition>();

        foreach (var a in AccessoryDefinition.AllAccessoryDefinitions)
        {
            if (a.prestigeUnlockLevel > oldLevel &&
                a.prestigeUnlockLevel <= newLevel)
            {
                results.Add(a);
            }
        }

        return results;
    }

    /// <summary>
    /// Uses the same half-open range over relationship levels, with duplicates removed. It neither
    /// clamps the levels nor null-checks the character.
    /// </summary>
    public List<GarmentComponent> PatternsUnlockedBetween(
        CharacterDefinition character,
        int oldLevel,
        int newLevel)
    {
        var results = new List<GarmentComponent>();

        for (var level = oldLevel + 1; level <= newLevel; level++)
        {
            var patterns = character.GetPatternsUnlockedAtLevel(level);

            foreach (var p in patterns)
            {
                if (!results.Contains(p))
                {
                    results.Add(p);
                }
            }
        }

        return results;
    }

    // --- Story Flags ---
    public bool GetStoryFlag(StoryFlag flag)
    {
        // A flag that was never set reads as false.
        return storyFlags.TryGetValue(flag, out var value) && value;
    }

    public void SetStoryFlag(StoryFlag flag, bool value)
    {
        storyFlags[flag] = value;
    }

    // --- Numeric Variables ---
    public float GetNumericVariable(StoryVariable variable)
    {
        // A variable that was never set reads as 0.
        return numericVariables.TryGetValue(variable, out var value) ? value : 0;
    }

    public void SetNumericVariable(StoryVariable variable, float value)
    {
        numericVariables[variable] = value;
    }
}
