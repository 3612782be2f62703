/*
 * Keeps one lazily loaded static instance backed by options.json. The first read of Current loads
 * the file, falls back to defaults if the file is missing or unreadable, and reselects the saved
 * language. Save writes the instance back, Reset replaces it with defaults and saves, and
 * ApplyAudioSettings converts the linear volumes for an audio mixer.
 */
using System;
using UnityEngine.Audio;
using UnityEngine.Localization.Settings;

/// <summary>
/// Player-controlled settings that are consistent across all save files.
/// </summary>
[Serializable]
public class PlayerOptions
{
    private const string OPTIONS_FILE_PATH = "options.json";

    public float masterVolume = 1;
    public float musicVolume = 1;
    public bool fullScreen = true;
    public int targetFrameRate = -1;
    public int resolutionWidth = 1920;
    public int resolutionHeight = 1080;
    public string preferredLanguage = "";
    public bool sewingAssist;
    public bool rotationGizmo;

    private static PlayerOptions _current;

    public static PlayerOptions Current
    {
        get
        {
            if (_current == null)
            {
                Load();
            }
        
            return _current;
        }
    }

    public static void Save()
    {
        // If nothing was loaded yet, Current loads the file or defaults first, so the call always
        // writes a full instance.
        FileSystem.SaveObjectToJSONFile(_current ?? Current, OPTIONS_FILE_PATH);
    }

    private static void Load()
    {
        if (!FileSystem.FileExists(OPTIONS_FILE_PATH))
        {
            _current = new PlayerOptions();
            return;
        }

        _current = FileSystem.LoadObjectFromJSONFile<PlayerOptions>(OPTIONS_FILE_PATH);
        if (_current == null)
        {
            UnityEngine.Debug.LogWarning("Options file corrupted. Using defaults.");
            _current = new PlayerOptions();
        }

        // The saved language is selected again when it is one of the project's locales.
        var locale = LocalizationSettings.AvailableLocales.GetLocale(_current.preferredLanguage);
        if (locale != null) LocalizationSettings.SelectedLocale = locale;
    }

    public void ApplyAudioSettings(AudioMixer audioMixer)
    {
        if (musicVolume > 0)
        {
            // Converts a linear volume to decibels: 1 gives 0 dB, 0.5 gives about -6 dB, and 0.1
            // gives -20 dB. Zero or below maps to -100, because the logarithm of such values is
            // undefined.
            audioMixer.SetFloat("MusicVolume", UnityEngine.Mathf.Log10(musicVolume) * 20);
        }
        else
        {
            audioMixer.SetFloat("MusicVolume", -100);
        }
        
        if (masterVolume > 0)
        {
            audioMixer.SetFloat("MasterVolume", UnityEngine.Mathf.Log10(masterVolume) * 20);
        }
        else
        {
            audioMixer.SetFloat("MasterVolume", -100);
        }
    }

    public static void Reset()
    {
        // Overwrites the saved file with the defaults at once.
        _current = new PlayerOptions();
        Save();
    }
}
