/*
 * Tests round-trip PlayerProgress through JSON files under DataPath: saving and reloading a new
 * game with a commission, version upgrade steps in FileSystem, recovery from a corrupt file, the
 * last-good and backup copies, repair of edited saves, per-slot files with caches and thumbnails,
 * and the autosave interval. The save slot is static state, so each test starts from slot 0 and
 * the slot test moves it to 2 itself. Several tests edit player.json as raw text between Save and
 * Load, so they depend on the exact key and spacing format the saver writes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Framework;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    /// <summary>
    /// Runs before every test, because the slot test leaves CurrentSlot at 2 and later tests would
    /// otherwise read and write player2.json.
    /// </summary>
    public SaveTests() => PlayerProgress.CurrentSlot = 0;

    private string FileText(string localPath) => File.ReadAllText(Path.Combine(DataPath, localPath));

    /// <summary>
    /// Plain text replacement, so the from string must match the saved JSON exactly (for example
    /// "gold": 275 with one space); a mismatch leaves the file unchanged.
    /// </summary>
    private void EditSave(string from, string to) =>
        File.WriteAllText(Path.Combine(DataPath, "player.json"), FileText("player.json").Replace(from, to));

    // A new game with a commission in hand: the quest for Vivian's dress, one panel cut from the linen.
    private static PlayerProgress NewGameWithCommission()
    {
        // Resets to a fresh game first; the values set afterwards sit on top of its defaults.
        PlayerProgress.Reset();
        var progress = PlayerProgress.Current;
        progress.gold = 275;
        progress.ModifyCharacterRelationship(CharacterDefinition.Vivian, 1.5f);
        // Adds to the starting count: 5 black buttons plus 2 gives the 7 checked after loading.
        progress.AddAccessoryItem(AccessoryDefinition.ButtonRoundABlack, 2);
        var dress = new DressState
        {
            bodiceDefinition = BodiceDefinition.SquareBodice,
            skirtDefinition = ScriptableEnum.GetValue<SkirtDefinition>("Pencil Skirt"),
            panelStates = new List<PanelState> { new PanelState { fabric = Fabric.LinenCoolGrey, hasBeenCut = true, cutPos = new Vector3(1, 2, 3) } },
            measurements = new Measurements { bust = 0.6f, waist = 0.45f, hips = 0.6f },
        };
        progress.activeCommissions.Add(new QuestState { questDefinition = QuestDefinition.Quest0, dress = dress, dressRecipient = CharacterDefinition.Vivian });
        // Points the current quest at the single commission just added, so currentQuestState
        // resolves to it after loading.
        progress.activeCommissionIndex = 0;
        return progress;
    }

    [Fact]
    public void ProgressSaveAndLoad()
    {
        var saved = NewGameWithCommission();
        PlayerProgress.Save();

        var loaded = PlayerProgress.Load();

        Assert.NotSame(saved, loaded);
        Assert.Equal(275, loaded.gold);
        // Lists the default patterns beside the two used by the dress, in stored order.
        Assert.Equal(new[] { "Square Bodice", "Pencil Skirt", "No Collar", "No Sleeves" }, loaded.unlockedPatterns.Select(p => p.name));
        Assert.Equal(new[] { "CottonDarkGrey", "LinenCoolGrey" }, loaded.unlockedFabrics.Select(f => f.name).OrderBy(n => n));
        Assert.Equal(new[] { (Fabric.CottonDarkGrey, 3f), (Fabric.LinenCoolGrey, 3f) }, loaded.ownedFabricPieces.Select(p => (p.fabric, p.length)));
        Assert.Equal(5, loaded.AccessoryCount(AccessoryDefinition.ButtonRoundAWhite));
        Assert.Equal(7, loaded.AccessoryCount(AccessoryDefinition.ButtonRoundABlack));
        Assert.Equal(1.5f, loaded.GetCharacterRelationship(CharacterDefinition.Vivian));
        Assert.Same(QuestDefinition.Quest0, loaded.CurrentQuestDefinition);
        var dress = loaded.currentQuestState.dress;
        Assert.Same(CharacterDefinition.Vivian, loaded.currentQuestState.dressRecipient);
        Assert.Same(BodiceDefinition.SquareBodice, dress.bodiceDefinition);
        Assert.Equal("Pencil Skirt", dress.skirtDefinition.name);
        Assert.Same(Fabric.LinenCoolGrey, dress.panelStates.Single().fabric);
        Assert.Equal(new Vector3(1, 2, 3), dress.panelStates[0].cutPos);
        Assert.Equal(0.45f, dress.measurements.waist);
    }

    [Fact]
    public void UpgradeStepsRunFromTheFilesVersionAndANullStepRejectsTheFile()
    {
        // Written at version 1, so loading for version 3 must apply the upgrade callback for
        // versions 1 and 2.
        FileSystem.SaveObjectToJSONFile(new SaveSlotCache { playerName = "Ada", prestige = 2 }, "cache.json", 1);
        var steps = new List<int>();

        var upgraded = FileSystem.LoadObjectFromJSONFile<SaveSlotCache>("cache.json", (json, version) =>
        {
            steps.Add(version);
            // Each step adds 1, so prestige 2 passes through two steps to reach 4.
            json["prestige"] = (float)json["prestige"] + 1;
            return json;
        }, 3);
        // A null returned at version 2 stops the upgrade, and the whole load returns null.
        var rejected = FileSystem.LoadObjectFromJSONFile<SaveSlotCache>("cache.json", (json, version) => version == 2 ? null : json, 3);

        Assert.Equal(new[] { 1, 2 }, steps);
        Assert.Equal("Ada", upgraded.playerName);
        Assert.Equal(4, upgraded.prestige);
        Assert.Null(rejected);
    }

    [Fact]
    public void ACorruptSaveGivesFreshProgressAndKeepsTheFileAsCorrupt()
    {
        // Truncated JSON that cannot be parsed.
        File.WriteAllText(Path.Combine(DataPath, "player.json"), "{ \"gold\": 12, ");

        var progress = PlayerProgress.Load();

        // Fresh defaults: 400 gold and two fabric pieces, the same values the reset tests see.
        Assert.Equal(400, progress.gold);
        Assert.Equal(2, progress.ownedFabricPieces.Count);
        Assert.Equal("{ \"gold\": 12, ", FileText("player.json.corrupt"));
    }

    [Fact]
    public void LoadKeepsALastGoodCopyAndANewGameBacksUpTheOldSave()
    {
        PlayerProgress.Reset();
        PlayerProgress.Current.gold = 123;
        PlayerProgress.Save();
        var goodSave = FileText("player.json");

        // A successful Load writes player.json.lastgood, and Reset then moves the old save to
        // player.json.bak.
        PlayerProgress.Load();
        PlayerProgress.Reset();
        var backup = PlayerProgress.Load(PlayerProgress.BackupFilePath);

        Assert.Equal(goodSave, FileText("player.json.lastgood"));
        Assert.Equal(goodSave, FileText("player.json.bak"));
        Assert.Equal(123, backup.gold);
        // After Reset, slot 0's file holds fresh progress with 400 gold, while the 123-gold save
        // survives only in the backup.
        Assert.Equal(400, PlayerProgress.Peek(0).gold);
    }

    [Fact]
    public void LoadRepairsMissingAssetsNullsAndOutOfRangeValues()
    {
        NewGameWithCommission();
        PlayerProgress.Save();
        EditSave("\"Vivian\"", "\"Nobody\"");
        EditSave("\"LinenCoolGrey\"", "\"Gone Linen\"");
        EditSave("\"activeCommissionIndex\": 0", "\"activeCommissionIndex\": 7");
        EditSave("\"gold\": 275", "\"gold\": -5");
        EditSave("\"playerName\": \"Dressmaker\"", "\"playerName\": null");
        EditSave("\"completedQuests\": []", "\"completedQuests\": null");

        var loaded = PlayerProgress.Load();

        // The relationship with an unknown character is dropped rather than kept under a missing
        // asset.
        Assert.Empty(loaded.characterRelationships);
        Assert.Null(loaded.currentQuestState.dressRecipient);
        Assert.Null(loaded.currentQuestState.dress.panelStates[0].fabric);
        // The piece of the missing fabric is removed from the owned pieces, while the panel that
        // used it keeps a null fabric.
        Assert.Equal(new[] { Fabric.CottonDarkGrey }, loaded.ownedFabricPieces.Select(p => p.fabric));
        Assert.Contains(Fabric.LinenCoolGrey, loaded.unlockedFabrics);
        // Index 7 is out of range for one commission and falls back to 0; gold of -5 is raised to
        // 0, and null fields get defaults.
        Assert.Equal(0, loaded.activeCommissionIndex);
        Assert.Equal(0, loaded.gold);
        Assert.Equal("Dressmaker", loaded.playerName);
        Assert.Empty(loaded.completedQuests);
    }

    [Fact]
    public void SlotsHaveTheirOwnFilesCachesAndThumbnails()
    {
        PlayerProgress.CurrentSlot = 2;
        var progress = NewGameWithCommission();
        progress.playerName = "Ada";
        progress.currentQuestState.thumbnailGuid = "guid1";
        progress.currentQuestState.thumbnailTex = new Texture2D(4, 4);
        progress.currentQuestState.thumbnailDirty = true;
        PlayerProgress.Save();
        // Thumbnails are written by guid only when thumbnailDirty is set, under a folder that all
        // slots share.
        var thumbnail = Path.Combine(DataPath, "thumbnails", "guid1.png");

        Assert.True(File.Exists(Path.Combine(DataPath, "player2.json")));
        Assert.True(File.Exists(thumbnail));
        Assert.Null(PlayerProgress.Peek(0));
        Assert.Equal("Ada", PlayerProgress.Peek(2).playerName);
        Assert.Same(progress, PlayerProgress.Current);

        // With the cache deleted, PeekCache rebuilds it from player2.json and writes it back.
        File.Delete(Path.Combine(DataPath, "player2.json.cache"));
        var cache = PlayerProgress.PeekCache(2);
        Assert.Equal(("Ada", "guid1"), (cache.playerName, cache.lastDressThumbnailGuid));
        Assert.Equal(new[] { "guid1" }, cache.thumbnailGuids);
        Assert.True(File.Exists(Path.Combine(DataPath, "player2.json.cache")));

        PlayerProgress.Load();
        PlayerProgress.DeleteSlot(2);
        // After DeleteSlot only the shared thumbnails folder remains: the save, its copies, its
        // cache and its thumbnail are all gone.
        Assert.Equal(new[] { "thumbnails" }, Directory.GetFileSystemEntries(DataPath).Select(Path.GetFileName));
        Assert.False(File.Exists(thumbnail));
        Assert.Null(PlayerProgress.PeekCache(2));
        Assert.Equal("Dressmaker", PlayerProgress.Current.playerName);
    }

    [Fact]
    public void AutoSaveWritesAtMostOnceAMinute()
    {
        PlayerProgress.Load();
        // A huge time step puts the first AutoSave past any earlier write, so it saves at once.
        StandIn.RunFrame(100000f);
        PlayerProgress.AutoSave();
        Assert.True(PlayerProgress.HasSaveFile());

        File.Delete(Path.Combine(DataPath, "player.json"));
        // 59 s after the last save is too soon, but a further 2 s makes 61 s and allows the next
        // write.
        StandIn.RunFrame(59f);
        PlayerProgress.AutoSave();
        Assert.False(PlayerProgress.HasSaveFile());
        StandIn.RunFrame(2f);
        PlayerProgress.AutoSave();
        Assert.True(PlayerProgress.HasSaveFile());
    }
}
