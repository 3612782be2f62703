/*
 * Runs the pause menu: it slides and fades the menu in and out, saves and quits or reloads, resets
 * progress, and edits the options held in PlayerOptions.Current. OnEnable pushes stored options
 * into the controls. Update then copies control values back into the options every frame and
 * reapplies audio, so the controls must be loaded before the first Update or stored values would
 * be overwritten. Awake builds the resolution list that LoadResolution and the resolution buttons
 * index into. Resolution, full-screen and frame-limit choices each cycle through a fixed set and
 * write the choice straight to the options and the screen.
 */
using System;
using System.Collections.Generic;
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Set at the start of Show and cleared once Hide's fade ends; it is also set in Awake when the
    /// menu starts active. Show returns early for a menu that is already up or still fading out.
    /// </summary>
    public bool IsShowing { get; private set; }
    
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private RectTransform menuRoot;
    public GameObject confirmDialog;
    public GameObject exportSaveButton;
    public Slider masterVolumeSlider;
    public Slider musicVolumeSlider;
    public Toggle sewingAssistToggle;
    public Toggle rotationGizmoToggle;

    [SerializeField] private TextMeshProUGUI frameLimitText;
    [SerializeField] private TextMeshProUGUI resolutionText;
    [SerializeField] private TextMeshProUGUI fullScreenText;
    private List<ResolutionOnly> _validResolutions;
    private FPSLimit _currentFpsLimit;
    /// <summary>
    /// Index into _validResolutions of the size shown on the label.
    /// </summary>
    private int _currentResolution;
    private bool _isFullScreen;
    
    [SerializeField] private LanguageSelectorPopup languagePopup;
    
    [SerializeField] private AudioMixer audioMixer;
    
    private void Awake()
    {
        if (gameObject.activeInHierarchy)
        {
            IsShowing = true;
        }

        // Awake runs before OnEnable, so the list is ready when LoadResolution first reads it.
        LoadValidResolutions();
    }

    public void Show()
    {
        if (IsShowing)
            return;
        
        if ( SingletonBehaviour<SoundController>.HasInstance )
        {
            SingletonBehaviour<SoundController>.Instance.pauseOpenSound.Play();
        }
            
        IsShowing = true;

        languagePopup.Hide();
        gameObject.SetActive(true);
        // Starts the panel 1.25 screen heights below its rest position, for example -1350 on a
        // 1080-pixel screen, then eases it up to 0 over half a second.
        menuRoot.anchoredPosition = menuRoot.anchoredPosition.WithY(-Screen.height * 1.25f);
        Tween.UIAnchoredPositionY(menuRoot, 0, 0.5f, Ease.OutExpo);
        // The gizmo toggle is refreshed here on each Show, while the other controls are refreshed
        // in OnEnable.
        rotationGizmoToggle.isOn = PlayerOptions.Current.rotationGizmo;
        Tween.Alpha(canvasGroup, 1f, 0.25f);

        if (GameManager.CheatsEnabled)
        {
            exportSaveButton.gameObject.SetActive(true);
        }
    }

    public void About()
    {
        Application.OpenURL("https://store.steampowered.com/app/4019220/Dressmaker/");
    }
    
    public void SaveQuit()
    {
        PlayerOptions.Save();
        PlayerProgress.Save(null);
        Application.Quit();
    }

    public void SaveTitle()
    {
        PlayerOptions.Save();
        PlayerProgress.Save(null);
        SceneManager.LoadScene("TitleScreen");
    }

    public void ExportSave()
    {
        ExportUtility.ExportSave();
    }
        
    public void Hide(bool immediate = false)
    {
        PlayerOptions.Save();

        if (SingletonBehaviour<SoundController>.HasInstance)
        {
            SingletonBehaviour<SoundController>.Instance.pauseCloseSound.Play();
        }
        
        // Immediate hides skip the fade, so alpha is reset by hand to leave the group transparent
        // for the next Show's fade-in.
        if (immediate)
        {
            IsShowing = false;
            gameObject.SetActive(false);
            canvasGroup.alpha = 0;
            return;
        }

        // IsShowing stays true during the fade, so a Show call made before the fade completes
        // returns without reopening the menu.
        Tween.Alpha(canvasGroup, 0f, 0.2f).OnComplete(() =>
        {
            IsShowing = false;
            gameObject.SetActive(false);
        });
    }

    public void ChooseLanguage()
    {
        languagePopup.Show();
    }
    
    public void ConfirmReset()
    {
        // Progress is reset and the dress cleared before saving, so the empty state is what gets
        // written. The scene reload then rebuilds from that state.
        PlayerProgress.Reset();
        SingletonBehaviour<GameManager>.Instance.ClearDress();
        PlayerProgress.Save(null);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void PromptReset()
    {
        confirmDialog.SetActive(true);
    }
    
    void OnEnable()
    {
        // Loading the controls here rather than in Show means every activation starts from the
        // stored options.
        HideResetConfirm();
        
        musicVolumeSlider.value = PlayerOptions.Current.musicVolume;
        masterVolumeSlider.value = PlayerOptions.Current.masterVolume;
        ApplyAudioSettings();

        sewingAssistToggle.isOn = PlayerOptions.Current.sewingAssist;

        LoadFpsLimit();
        LoadResolution();
        LoadFullscreenMode();
    }

    private void Update()
    {
        // Runs every frame while the menu is active, so slider and toggle changes take effect
        // without change callbacks.
        PlayerOptions.Current.musicVolume = musicVolumeSlider.value;
        PlayerOptions.Current.masterVolume = masterVolumeSlider.value;
        ApplyAudioSettings();
        
        PlayerOptions.Current.sewingAssist = sewingAssistToggle.isOn;
        PlayerOptions.Current.rotationGizmo = rotationGizmoToggle.isOn;
    }

    public void ApplyAudioSettings()
    {
        PlayerOptions.Current.ApplyAudioSettings(audioMixer);
    }
    
    private void LoadValidResolutions()
    {
        _validResolutions = new List<ResolutionOnly>();        
        // Sizes below 1280 x 720 are dropped, and entries that differ only in refresh rate
        // collapse to one. For example, 1920 x 1080 at 60 Hz and at 144 Hz give a single entry.
        foreach (var resolutionOption in Screen.resolutions)
        {
            if (resolutionOption.width < 1280 || resolutionOption.height < 720)
                continue;
            
            var res = new ResolutionOnly { width = resolutionOption.width, height = resolutionOption.height };
            if (!_validResolutions.Contains(res))
            {
                _validResolutions.Add(res);
            }
        }
    }

    private void LoadResolution()
    {
        bool found = false;
        
        // A stored size of zero or less counts as none saved and leaves the screen as it is.
        if (PlayerOptions.Current.resolutionWidth > 0 && PlayerOptions.Current.resolutionHeight > 0)
        {
            Screen.SetResolution(PlayerOptions.Current.resolutionWidth, PlayerOptions.Current.resolutionHeight,Screen.fullScreenMode);
        }
        
        // The loop keeps the last matching index. With no match, the label shows the raw screen
        // size and _currentResolution keeps its previous value.
        for (int i = 0; i < _validResolutions.Count; i++)
        {
            var option = _validResolutions[i];
            if (option.width == Screen.width)
            {
                if (option.height == Screen.height)
                {
                    _currentResolution = i;
                    found = true;
                }
            }
        }
        resolutionText.text = found ? $"{_validResolutions[_currentResolution].width} x {_validResolutions[_currentResolution].height}" : $"{Screen.width} x {Screen.height}";
    }

    public void SetNextResolution()
    {
        if (_validResolutions.Count == 0)
            return;

        // Wraps around: with three entries, index 2 steps to 0.
        _currentResolution++;
        if (_currentResolution > _validResolutions.Count - 1)
        {
            _currentResolution = 0;
        }
        SetResolution(_validResolutions[_currentResolution]);
    }

    public void SetPrevResolution()
    {
        if (_validResolutions.Count == 0)
            return;

        // Wraps the other way: index 0 steps to the last entry.
        _currentResolution--;
        if (_currentResolution < 0)
        {
            _currentResolution = _validResolutions.Count - 1;
        }

        SetResolution(_validResolutions[_currentResolution]);
    }

    private void SetResolution(ResolutionOnly resolution)
    {
        PlayerOptions.Current.resolutionWidth = resolution.width;
        PlayerOptions.Current.resolutionHeight = resolution.height;

        // Keeps the current full-screen mode so only the size changes.
        var fullScreenMode = Screen.fullScreenMode;
            
        Screen.SetResolution(resolution.width, resolution.height, fullScreenMode);
        resolutionText.text = $"{resolution.width} x {resolution.height}";
    }

    private void LoadFullscreenMode()
    {
        _isFullScreen = PlayerOptions.Current.fullScreen;
        // Applies the stored mode to the stored size, or to the current size if none was saved,
        // since a size change only takes effect at the end of the frame.
        bool hasStoredSize = PlayerOptions.Current.resolutionWidth > 0 && PlayerOptions.Current.resolutionHeight > 0;
        int width = hasStoredSize ? PlayerOptions.Current.resolutionWidth : Screen.width;
        int height = hasStoredSize ? PlayerOptions.Current.resolutionHeight : Screen.height;
        Screen.SetResolution(width, height, _isFullScreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed);
        fullScreenText.text = _isFullScreen ? LocalizedContent.Get("UI", "FullScreen", "Full Screen") : LocalizedContent.Get("UI", "Windowed", "Windowed");
    }
    
    public void ToggleFullScreen()
    {
        SetFullScreenMode(!_isFullScreen);
    }

    private void SetFullScreenMode(bool fullScreen)
    {
        _isFullScreen = fullScreen;
        PlayerOptions.Current.fullScreen = fullScreen;
        // Switches the mode at the current screen size and leaves the size itself alone.
        Screen.SetResolution(Screen.width, Screen.height, fullScreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed);
        fullScreenText.text = _isFullScreen ? LocalizedContent.Get("UI", "FullScreen", "Full Screen") : LocalizedContent.Get("UI", "Windowed", "Windowed");
    }

    private void LoadFpsLimit()
    {
        // always set it
        Application.targetFrameRate = PlayerOptions.Current.targetFrameRate;
        
        // Any rate other than 30, 60 or 120, including the -1 written for no limit, maps to
        // NoLimit.
        switch (PlayerOptions.Current.targetFrameRate)
        {
            case 30:
                _currentFpsLimit = FPSLimit.Thirty;
                frameLimitText.text = "30";                
                return;
            
            case 60:
                _currentFpsLimit = FPSLimit.Sixty;
                frameLimitText.text = "60";                
                return;
            
            case 120:
                _currentFpsLimit = FPSLimit.OneTwenty;
                frameLimitText.text = "120";                
                return;
            
            default:
                _currentFpsLimit = FPSLimit.NoLimit;
                frameLimitText.text = LocalizedContent.Get("UI", "NoFpsLimit", "No Limit");               
                return;
        }
    }
    
    public void NextFpsLimit()
    {
        // Cycles in declaration order NoLimit, 30, 60, 120 and then wraps. This relies on the enum
        // values running from 0 to 3 without gaps.
        int total = Enum.GetNames(typeof(FPSLimit)).Length;
        int index = (int)_currentFpsLimit;
        index++;
        if (index >= total)
        {
            index = 0;
        }
        _currentFpsLimit = (FPSLimit)index;
        SetFpsLimit(_currentFpsLimit);
    }
    
    public void PrevFpsLimit()
    {
        int total = Enum.GetNames(typeof(FPSLimit)).Length;
        int index = (int)_currentFpsLimit;
        index--;
        if (index < 0)
        {
            index = total - 1;
        }
        _currentFpsLimit = (FPSLimit)index;
        SetFpsLimit(_currentFpsLimit);
    }

    private void SetFpsLimit(FPSLimit limit)
    {
        switch (limit)
        {
            case FPSLimit.NoLimit:
                PlayerOptions.Current.targetFrameRate = -1;
                break;
            case FPSLimit.Thirty:
                PlayerOptions.Current.targetFrameRate = 30;
                break;
            case FPSLimit.Sixty:
                PlayerOptions.Current.targetFrameRate = 60;
                break;
            case FPSLimit.OneTwenty:
                PlayerOptions.Current.targetFrameRate = 120;
                break;
        }
        
        Application.targetFrameRate = PlayerOptions.Current.targetFrameRate;
        // Re-reads the stored rate so the enum and the label come from the same mapping as on
        // load.
        LoadFpsLimit();
    }
    
    public void HideResetConfirm()
    {
        confirmDialog.SetActive(false);
    }

    /// <summary>
    /// Holds only width and height, so the default field-by-field struct equality used by Contains
    /// matches sizes regardless of refresh rate.
    /// </summary>
    private struct ResolutionOnly
    {
        public int width;
        public int height;
    }

    /// <summary>
    /// Order matters: Next and Prev step through these by their integer values.
    /// </summary>
    private enum FPSLimit
    {
        NoLimit,
        Thirty,
        Sixty,
        OneTwenty
    }
}
