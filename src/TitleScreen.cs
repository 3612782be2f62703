/*
 * Runs the title menu. Start applies the saved audio settings, wipes the screen in, picks the
 * particle set by the selected locale, shows the import button when cheats are on, and plays the
 * entry sound. The public methods are button handlers for importing a save, options, slot
 * selection, external links and exiting. Update turns cheats on with Left Ctrl+Left Shift+C.
 */
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.Audio;
using SoundManager;
using UnityEngine.Localization.Settings;
using UnityEngine.SceneManagement;

public class TitleScreen : MonoBehaviour
{
    public AudioMixer audioMixer;
    public PauseMenu optionsMenu;
    public SaveSlotPopup saveSlotPopup;
    [SerializeField] GameObject englishParticles;
    [SerializeField] GameObject chineseParticles;
    public GameObject importSaveButton;
    /// <summary>
    /// Static, so it stays set when the title scene loads again, and the quit handler is added only
    /// once.
    /// </summary>
    static bool haveShown;

    public EffectSoundBank enterSound;

    private void Start()
    {
        PlayerOptions.Current.ApplyAudioSettings(audioMixer);
        ScreenWipe.Instance.WipeIn();

        if (!haveShown)
        {
            haveShown = true;
            Application.wantsToQuit += WantsToQuit;
        }

        if (LocalizationSettings.SelectedLocale.Identifier == "zh-Hans")
        {
            chineseParticles.SetActive(true);
        }
        else
        {
            englishParticles.SetActive(true);
        }

        if (GameManager.CheatsEnabled)
        {
            importSaveButton.gameObject.SetActive(true);
        }
        enterSound.Play();
    }

    /// <summary>
    /// Returning true lets the application quit go ahead.
    /// </summary>
    public static bool WantsToQuit()
    {
        Application.Quit();
        return true;
    }

    public void ImportSave()
    {
        // An import always writes to slot 0, and the progress is saved and the scene changed only
        // when the import returns a result.
        PlayerProgress.CurrentSlot = 0;
        var importedProgress = ExportUtility.ImportSave();
        if (importedProgress != null)
        {
            PlayerProgress.Save();

            ScreenWipe.Instance.WipeOut(() => { SceneManager.LoadScene("PatternCutting"); });
        }
    }

    public void Options()
    {
        optionsMenu.Show();
    }

    public void Play()
    {
        saveSlotPopup.Show();
    }

    public void WishlistOnSteam()
    {
        Application.OpenURL("https://store.steampowered.com/app/4019220/Dressmaker/");
    }

    public void JoinDiscord()
    {
        Application.OpenURL("https://discord.gg/tBa93Rzgj5");
    }

    public void Exit()
    {
        ScreenWipe.Instance.WipeOut(() => { Application.Quit(); });
    }

    private void Update()
    {
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.C))
        {
            GameManager.CheatsEnabled = true;
            importSaveButton.gameObject.SetActive(true);
        }
    }
}
