/*
 * Drives the title area through what a player can do: the splash timing and skip, the title
 * buttons, the cheat key chord, save import, and the three-slot save popup with new game,
 * continue, delete and cache handling. TitleAreaTest resets scenes and session statics before each
 * test. LoadTitle loads the title scene, switches off what the tests check, builds the slot
 * buttons and runs one frame. SaveSlot puts a save on disk but leaves nothing loaded, so each test
 * starts from files alone. Frames are advanced through StandIn, and the timing checks read
 * Time.time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;
using static MainScene;

/// <summary>
/// Start-up area: the player's scene table, the session state the game keeps in statics cleared, and what the title
/// scene's file would have set (inactive particles, popup and menu; three save slot buttons).
/// </summary>
public abstract class TitleAreaTest : GameTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one and keeps statics
    /// such as cached options or the title's haveShown flag from leaking between tests.
    /// </summary>
    protected TitleAreaTest()
    {
        Program.RegisterScenes();
        NewSession();
        SetStatic(typeof(PlayerOptions), "_current", null);
        SetStatic(typeof(TitleScreen), "haveShown", false);
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    protected static TitleScreen LoadTitle()
    {
        SceneManager.LoadScene(SceneNames.TitleScreen);
        var title = UnityEngine.Object.FindObjectOfType<TitleScreen>();
        // These objects are switched off first, so the assertions see only what the title's own
        // start code turns back on.
        Get<GameObject>(title, "englishParticles").SetActive(false);
        Get<GameObject>(title, "chineseParticles").SetActive(false);
        title.importSaveButton.SetActive(false);
        title.saveSlotPopup.popupRoot.SetActive(false);
        title.optionsMenu.gameObject.SetActive(false);
        // The menu's showing flag is reset through reflection as well, so the menu reads as closed
        // and not only as inactive.
        typeof(PauseMenu).GetProperty(nameof(PauseMenu.IsShowing)).SetValue(title.optionsMenu, false);
        // Three slot buttons are built with slot numbers 0 to 2, which match their array index,
        // and each is wired back to the popup; tests rely on this when they click slot 1 or 2.
        title.saveSlotPopup.slots = Enumerable.Range(0, 3).Select(i =>
        {
            var button = StandIn.FillPlaceholders(new GameObject("Slot " + i).AddComponent<SaveSlotButton>());
            button.slot = i;
            button.popup = title.saveSlotPopup;
            return button;
        }).ToArray();
        // One frame lets the title's start code run against the prepared objects before the caller
        // looks at them.
        StandIn.RunFrame();
        return title;
    }

    /// <summary>
    /// Fails the test when the mixer exposes no parameter of that name, instead of passing back a
    /// default value.
    /// </summary>
    protected static float MixerValue(AudioMixer mixer, string name)
    {
        Assert.True(mixer.GetFloat(name, out var value));
        return value;
    }

    /// <summary>
    /// Clearing _current before writing makes Current fetch a record for this slot. Clearing it
    /// again afterwards and resetting the slot to 0 means the next reader has to load from disk.
    /// </summary>
    protected static void SaveSlot(int slot, string playerName, float prestige = 0)
    {
        PlayerProgress.CurrentSlot = slot;
        SetStatic(typeof(PlayerProgress), "_current", null);
        PlayerProgress.Current.playerName = playerName;
        PlayerProgress.Current.prestige = prestige;
        PlayerProgress.Save();
        SetStatic(typeof(PlayerProgress), "_current", null);
        PlayerProgress.CurrentSlot = 0;
    }
}

public class TitleTests : TitleAreaTest
{
    [Fact]
    public void Splash()
    {
        SceneManager.LoadScene(SceneNames.Splash);
        // RunUntil reports whether the condition came true within 600 frames. The check below
        // expects 0.5 + 2.5 + 1 = 4 s, with 0.2 s of slack for frame steps.
        Assert.True(StandIn.RunUntil(() => ActiveScene == SceneNames.TitleScreen, 600));
        // fade in 0.5 s, wait 2.5 s, wipe 1 s
        Assert.InRange(Time.time, 4f, 4.2f);
    }

    [Fact]
    public void SplashAnyKeySkipsTheWait()
    {
        SceneManager.LoadScene(SceneNames.Splash);
        StandIn.RunUntil(() => Time.time >= 1f);
        StandIn.PressKey(KeyCode.Space);
        // Worked timing: one second passes, then the wipe at three times the speed takes about 1/3
        // s. The switch therefore lands near 1.33 s, inside the 1.3 to 1.45 window.
        Assert.True(StandIn.RunUntil(() => ActiveScene == SceneNames.TitleScreen, 600));
        // the wait ends at once and the wipe runs three times faster
        Assert.InRange(Time.time, 1.3f, 1.45f);
    }

    [Fact]
    public void TitleScreenStart()
    {
        PlayerOptions.Current.musicVolume = 0.1f;
        var title = LoadTitle();
        // A volume of 0.1 must reach the mixer as -20, which matches 20·log10(0.1); the comparison
        // is made to three decimal places.
        Assert.Equal(-20f, MixerValue(title.audioMixer, "MusicVolume"), 3);
        Assert.True(Get<GameObject>(title, "englishParticles").activeSelf);
        Assert.False(Get<GameObject>(title, "chineseParticles").activeSelf);
        Assert.False(title.importSaveButton.activeSelf);
    }

    [Fact]
    public void TitleScreenPlay()
    {
        var title = LoadTitle();
        title.Play();
        Assert.True(title.saveSlotPopup.popupRoot.activeSelf);
        // No save was written in this test, so every slot has to show its empty state.
        Assert.All(title.saveSlotPopup.slots, s => Assert.True(s.emptyState.activeSelf));
    }

    [Fact]
    public void TitleScreenOptions()
    {
        var title = LoadTitle();
        title.Options();
        Assert.True(title.optionsMenu.IsShowing);
        Assert.True(title.optionsMenu.gameObject.activeSelf);
    }

    [Fact]
    public void TitleScreenExit()
    {
        var title = LoadTitle();
        title.Exit();
        // A result under the 120-frame budget means Exit's quit request arrived in time.
        Assert.True(StandIn.RunUntilQuit(120) < 120);
    }

    [Fact]
    public void TitleScreenWishlistOnSteamAndJoinDiscord()
    {
        var title = LoadTitle();
        var output = new StringWriter();
        var stdout = Console.Out;
        // The opened links are written to the console as lines starting with "Application.OpenURL:
        // ", so output is captured here. The finally block restores the real writer even if a call
        // throws.
        Console.SetOut(output);
        try
        {
            title.WishlistOnSteam();
            title.JoinDiscord();
        }
        finally { Console.SetOut(stdout); }
        // Splitting on newlines and dropping empty entries leaves one line per call, in call
        // order.
        var lines = output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        Assert.StartsWith("Application.OpenURL: https://store.steampowered.com/app/", lines[0]);
        Assert.StartsWith("Application.OpenURL: https://discord.gg/", lines[1]);
    }

    [Fact]
    public void TitleScreenCheats()
    {
        var title = LoadTitle();
        // Shift, Control and C are all held down, and one frame lets the title read the chord.
        StandIn.PressKey(KeyCode.LeftShift);
        StandIn.PressKey(KeyCode.LeftControl);
        StandIn.PressKey(KeyCode.C);
        StandIn.RunFrame();
        Assert.True(GameManager.CheatsEnabled);
        Assert.True(title.importSaveButton.activeSelf);

        // cheats stay on for the session: the options show the export button, a new title scene the import button
        title.Options();
        Assert.True(title.optionsMenu.exportSaveButton.activeSelf);
        Assert.True(LoadTitle().importSaveButton.activeSelf);
    }

    [Fact]
    public void TitleScreenImportSave()
    {
        // A real save is written to slot 2 and its file renamed, so the import has to read the
        // picked path and not the slot's own file.
        SaveSlot(2, "Imported", prestige: 3);
        var picked = Path.Combine(DataPath, "Save_export.json");
        File.Move(Path.Combine(DataPath, "player2.json"), picked);
        var title = LoadTitle();
        using (new FileDialog(picked))
        {
            title.ImportSave();
        }
        // The imported save goes into slot 0, even though it was exported from slot 2, and the
        // game then moves on to pattern cutting.
        Assert.Equal(0, PlayerProgress.CurrentSlot);
        Assert.Equal("Imported", PlayerProgress.Peek(0).playerName);
        Assert.True(StandIn.RunUntil(() => ActiveScene == SceneNames.PatternCutting, 120));
    }

    [Fact]
    public void TitleScreenImportSaveNothingPicked()
    {
        var title = LoadTitle();
        using (new FileDialog())
        {
            title.ImportSave();
        }
        // A condition that never comes true makes this run all 120 frames, which gives any delayed
        // scene change time to show up.
        StandIn.RunUntil(() => false, 120);
        Assert.Equal(SceneNames.TitleScreen, ActiveScene);
        Assert.False(PlayerProgress.HasSaveLoaded);
        Assert.Empty(Directory.GetFiles(DataPath));
    }

    [Fact]
    public void SaveSlots()
    {
        // Prestige 7.5 must show as the rank text Apprentice III. With no dress thumbnail saved,
        // slot 1 shows the placeholder instead.
        SaveSlot(1, "Ada", prestige: 7.5f);
        var title = LoadTitle();
        title.Play();
        var slots = title.saveSlotPopup.slots;
        Assert.True(slots[0].emptyState.activeSelf);
        Assert.True(slots[1].filledState.activeSelf);
        Assert.True(slots[1].deleteButton.activeSelf);
        Assert.Equal("Apprentice III", slots[1].rankText.text);
        Assert.True(slots[1].noThumbnail.activeSelf);
        Assert.True(slots[2].emptyState.activeSelf);
    }

    [Fact]
    public void SaveSlotsShowTheLastDressThumbnail()
    {
        PlayerProgress.CurrentSlot = 1;
        var tex = new Texture2D(4, 4);
        // A completed quest carrying a 4×4 texture marked dirty is saved to slot 1; the width of 4
        // read back below proves the slot button loaded it.
        PlayerProgress.Current.completedQuests.Add(new QuestState { thumbnailGuid = "dress-1", thumbnailTex = tex, thumbnailDirty = true });
        PlayerProgress.Save();
        PlayerProgress.CurrentSlot = 0;
        var title = LoadTitle();
        title.Play();
        var slot = title.saveSlotPopup.slots[1];
        Assert.Equal(4, slot.thumbnail.texture.width);
        Assert.True(slot.thumbnail.gameObject.activeSelf);
        Assert.False(slot.noThumbnail.activeSelf);
    }

    [Fact]
    public void SaveSlotsNewGame()
    {
        var title = LoadTitle();
        title.Play();
        // Clicking an empty slot selects it and creates its save file at once, before the new-game
        // scene loads.
        title.saveSlotPopup.slots[2].OnClicked();
        Assert.Equal(2, PlayerProgress.CurrentSlot);
        Assert.True(File.Exists(Path.Combine(DataPath, "player2.json")));
        Assert.True(StandIn.RunUntil(() => ActiveScene == SceneNames.NewGame, 120));

        // The name screen: the random button goes through the names, the accepted one starts a fresh game.
        var nameInput = UnityEngine.Object.FindObjectOfType<NameInput>();
        // Two known names replace the list; the two random presses must yield both of them in
        // either order, which the sort allows for.
        Set(nameInput, "randomNames", new[] { "Ada", "Bea" });
        var field = Get<TMPro.TMP_InputField>(nameInput, "inputField");
        nameInput.RandomName();
        var first = field.text;
        nameInput.RandomName();
        Assert.Equal(new[] { "Ada", "Bea" }, new[] { first, field.text }.OrderBy(n => n));
        // Gold is set to 5 beforehand, so reading 400 after accepting shows that AcceptName starts
        // a fresh game.
        PlayerProgress.Current.gold = 5;
        field.text = "Cleo";
        nameInput.AcceptName();
        Assert.Equal(400, PlayerProgress.Current.gold);
        Assert.True(StandIn.RunUntil(() => ActiveScene == SceneNames.PatternCutting, 120));
        StandIn.RunFrame();
        Assert.Equal(2, PlayerProgress.CurrentSlot);
        Assert.Equal("Cleo", PlayerProgress.Current.playerName);
    }

    [Fact]
    public void SaveSlotsContinue()
    {
        SaveSlot(1, "Ada");
        var title = LoadTitle();
        title.Play();
        title.saveSlotPopup.slots[1].OnClicked();
        Assert.True(StandIn.RunUntil(() => ActiveScene == SceneNames.PatternCutting, 120));
        StandIn.RunFrame();
        Assert.Equal(1, PlayerProgress.CurrentSlot);
        Assert.Equal("Ada", PlayerProgress.Current.playerName);
    }

    [Fact]
    public void SaveSlotsDelete()
    {
        SaveSlot(1, "Ada");
        var title = LoadTitle();
        title.Play();
        var popup = title.saveSlotPopup;
        // The first delete is cancelled and must keep the file. The second is confirmed and must
        // empty the slot and leave no file in the data folder, cache included.
        popup.slots[1].OnDeleteClicked();
        Assert.True(popup.deleteConfirmDialog.activeSelf);
        popup.OnCancelDelete();
        Assert.False(popup.deleteConfirmDialog.activeSelf);
        Assert.True(PlayerProgress.SlotExists(1));

        popup.slots[1].OnDeleteClicked();
        popup.OnConfirmDelete();
        Assert.False(popup.deleteConfirmDialog.activeSelf);
        Assert.True(popup.slots[1].emptyState.activeSelf);
        Assert.Empty(Directory.GetFiles(DataPath));
    }

    [Fact]
    public void SaveSlotsSecondClickWhileLaunchingIsIgnored()
    {
        SaveSlot(1, "Ada");
        var title = LoadTitle();
        title.Play();
        // The first click starts the launch; a second click on slot 2 while it runs must neither
        // switch slots nor create slot 2's file.
        title.saveSlotPopup.slots[1].OnClicked();
        title.saveSlotPopup.slots[2].OnClicked();
        Assert.Equal(1, PlayerProgress.CurrentSlot);
        Assert.False(PlayerProgress.SlotExists(2));
    }

    [Fact]
    public void SaveSlotCacheRebuiltWhenMissingAndIgnoredWithoutASave()
    {
        // Slot 1's cache is moved to slot 2's name. Slot 1 must still show as filled and get its
        // cache rebuilt, while slot 2, which has a cache but no save, stays empty.
        SaveSlot(1, "Ada");
        var cache = Path.Combine(DataPath, "player1.json.cache");
        File.Move(cache, Path.Combine(DataPath, "player2.json.cache"));
        var title = LoadTitle();
        title.Play();
        Assert.True(title.saveSlotPopup.slots[1].filledState.activeSelf);
        Assert.True(File.Exists(cache));
        Assert.True(title.saveSlotPopup.slots[2].emptyState.activeSelf);
    }
}
