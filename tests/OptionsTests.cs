/*
 * Tests for the options menu on the title screen and the pause menu in a game scene. They cover
 * volumes, toggles, resolution, frame limit, language, progress reset, saving, and recovery from a
 * broken options file. ReadBackOptions clears the cached PlayerOptions, so the assertions see the
 * options built again. LoadGameScene writes a save slot, makes it current, loads the
 * pattern-cutting scene and returns its pause menu.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Localization.Settings;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static MainScene;

public class OptionsTests : TitleAreaTest
{
    static PlayerOptions ReadBackOptions()
    {
        // Clearing the static makes the next PlayerOptions.Current build a fresh value instead of
        // returning the object the menu just changed.
        SetStatic(typeof(PlayerOptions), "_current", null);
        return PlayerOptions.Current;
    }

    static PauseMenu LoadGameScene(int slot, string playerName)
    {
        // The slot is saved before it is made current and before the scene loads, so the loaded
        // game reads this player name.
        SaveSlot(slot, playerName);
        PlayerProgress.CurrentSlot = slot;
        SceneManager.LoadScene(SceneNames.PatternCutting);
        GameManager.Instance.activeDress = null; // the scene holds no dress until one is loaded
        StandIn.RunFrame();
        return GameManager.Instance.optionsMenu;
    }

    [Fact]
    public void Options()
    {
        var title = LoadTitle();
        title.Options();
        var menu = title.optionsMenu;
        // One second of frames lets the menu slide fully into place, where menuRoot sits at y 0.
        StandIn.RunUntil(() => Time.time > 1f);
        Assert.Equal(0f, Get<RectTransform>(menu, "menuRoot").anchoredPosition.y, 3);

        menu.masterVolumeSlider.value = 0.5f;
        menu.musicVolumeSlider.value = 0f;
        menu.sewingAssistToggle.isOn = true;
        menu.rotationGizmoToggle.isOn = true;
        menu.SetNextResolution();
        menu.ToggleFullScreen();
        menu.NextFpsLimit();
        StandIn.RunFrame();
        var mixer = Get<AudioMixer>(menu, "audioMixer");
        // A volume of 0.5 gives 20 x log10(0.5) = -6.02 dB. A volume of 0 is clamped to -100 dB
        // rather than minus infinity.
        Assert.Equal(-6.02f, MixerValue(mixer, "MasterVolume"), 2);
        Assert.Equal(-100f, MixerValue(mixer, "MusicVolume"));
        // One step from the default resolution gives 1280 x 720, and the toggle switches to
        // windowed; one step of the frame limit gives 30.
        Assert.Equal((1280, 720, FullScreenMode.Windowed), (Screen.width, Screen.height, Screen.fullScreenMode));
        Assert.Equal(30, Application.targetFrameRate);

        menu.Hide();
        Assert.True(StandIn.RunUntil(() => !menu.IsShowing, 60));
        Assert.False(menu.gameObject.activeSelf);
        // Hiding the menu has to have saved every change made above.
        var o = ReadBackOptions();
        Assert.Equal((0.5f, 0f, true, true), (o.masterVolume, o.musicVolume, o.sewingAssist, o.rotationGizmo));
        Assert.Equal((1280, 720, false, 30), (o.resolutionWidth, o.resolutionHeight, o.fullScreen, o.targetFrameRate));
    }

    [Fact]
    public void OptionsLanguage()
    {
        var title = LoadTitle();
        title.Options();
        title.optionsMenu.ChooseLanguage();
        var popup = Get<LanguageSelectorPopup>(title.optionsMenu, "languagePopup");
        Assert.True(popup.gameObject.activeSelf);
        var buttons = Get<Transform>(popup, "buttonParent").GetComponentsInChildren<Button>();
        // The project's locales, English selected: English, Japanese, Chinese (Simplified).
        Assert.Equal(new[] { false, true, true }, buttons.Select(b => b.interactable));

        buttons[1].onClick.Invoke();
        Assert.Equal("ja", LocalizationSettings.SelectedLocale.Identifier.Code);
        Assert.False(popup.gameObject.activeSelf);
        Assert.Equal("ja", ReadBackOptions().preferredLanguage);

        // Started afresh, the game selects it again when it reads its options.
        StandIn.Reset();
        SetStatic(typeof(PlayerOptions), "_current", null);
        Assert.Equal("en", LocalizationSettings.SelectedLocale.Identifier.Code);
        LoadTitle();
        StandIn.RunFrame();
        Assert.Equal("ja", LocalizationSettings.SelectedLocale.Identifier.Code);
    }

    [Fact]
    public void OptionsResetProgress()
    {
        var menu = LoadGameScene(1, "Ada");
        Assert.Equal("Ada", PlayerProgress.Current.playerName);
        menu.PromptReset();
        Assert.True(menu.confirmDialog.activeSelf);
        var oldScene = GameManager.Instance;

        // Confirming replaces slot 1 with a fresh save named "Dressmaker" and reloads the game.
        // The old GameManager compares equal to null because Unity's == treats destroyed objects
        // as null.
        menu.ConfirmReset();
        StandIn.RunFrame();
        Assert.Equal("Dressmaker", PlayerProgress.Peek(1).playerName);
        Assert.True(oldScene == null);
        Assert.NotNull(GameManager.Instance);
    }

    [Fact]
    public void OptionsSaveAndQuit()
    {
        var menu = LoadGameScene(1, "Ada");
        PlayerProgress.Current.gold = 777;
        PlayerOptions.Current.musicVolume = 0.25f;
        menu.SaveQuit();
        StandIn.RunFrame();
        // Save-and-quit writes both the progress (gold 777) and the options (music 0.25) before it
        // asks to quit.
        Assert.True(StandIn.QuitRequested);
        Assert.Equal(777, PlayerProgress.Peek(1).gold);
        Assert.Equal(0.25f, ReadBackOptions().musicVolume);
    }

    [Fact]
    public void OptionsSaveToTitle()
    {
        var menu = LoadGameScene(1, "Ada");
        PlayerProgress.Current.gold = 777;
        menu.SaveTitle();
        StandIn.RunFrame();
        Assert.Equal(SceneNames.TitleScreen, ActiveScene);
        Assert.Equal(777, PlayerProgress.Peek(1).gold);
        // Returning to the title writes options.json as well as the slot.
        Assert.True(File.Exists(Path.Combine(DataPath, "options.json")));
    }

    [Fact]
    public void OptionsFpsLimitWrapsAround()
    {
        var title = LoadTitle();
        title.Options();
        var menu = title.optionsMenu;
        // Stepping back from the default wraps to the last choice, 120. Stepping forward from 120
        // wraps to -1, which is labelled "No Limit".
        menu.PrevFpsLimit();
        Assert.Equal(120, Application.targetFrameRate);
        menu.NextFpsLimit();
        Assert.Equal(-1, Application.targetFrameRate);
        Assert.Equal("No Limit", Get<TMPro.TextMeshProUGUI>(menu, "frameLimitText").text);
    }

    [Fact]
    public void OptionsFileCorruptFallsBackToDefaults()
    {
        var file = Path.Combine(DataPath, "options.json");
        // The JSON is cut off part-way, so it cannot be parsed.
        File.WriteAllText(file, "{ \"masterVolume\": ");
        var title = LoadTitle();
        // The mixer is set from default options, and the broken file is left untouched rather than
        // rewritten.
        Assert.Equal(0f, MixerValue(title.audioMixer, "MasterVolume"));
        Assert.Equal("{ \"masterVolume\": ", File.ReadAllText(file));
    }
}
