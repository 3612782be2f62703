/*
 * Moves dress designs and player saves between the game and user-chosen files through native
 * dialogs. Exports offer a save dialog with a timestamped default name and return false when no
 * path is chosen. Imports offer a single-file open dialog and return null when nothing is picked.
 * Dresses are serialized to JSON and deserialized back, while saves are copied as the file
 * PlayerProgress writes and read back through PlayerProgress.Load.
 */
using System;
using System.IO;
using SFB;
using UnityEngine;

public static class ExportUtility
{
    private static readonly ExtensionFilter[] DressExtensions = new [] {
        new ExtensionFilter("Dress Files", "dress")
    };

    private static readonly ExtensionFilter[] SaveExtensions = new [] {
        new ExtensionFilter("Save Files", "json")
    };

    public static bool ExportDress(DressState dressState)
    {
        if (dressState == null)
        {
            Debug.LogWarning("No dress state to export");
            return false;
        }

        // The local-time stamp down to the second gives each export a distinct default name.
        var defaultFileName = $"Dress_{DateTime.Now:yyyyMMdd_HHmmss}.dress";
        var path = StandaloneFileBrowser.SaveFilePanel("Export Dress", "", defaultFileName, DressExtensions);

        if (string.IsNullOrEmpty(path))
            return false;

        // The path is absolute, and Path.Combine inside GetAbsolutePath returns a rooted second
        // argument unchanged, so the file lands where the user chose.
        FileSystem.SaveObjectToJSONFile(dressState, path);
        Debug.Log($"Dress exported to: {path}");
        return true;
    }

    public static DressState ImportDress()
    {
        var paths = StandaloneFileBrowser.OpenFilePanel("Import Dress", "", DressExtensions, false);

        if (paths.Length == 0 || string.IsNullOrEmpty(paths[0]))
            return null;

        var jsonText = File.ReadAllText(paths[0]);
        var jsonObject = new Framework.JSONObject(jsonText);
        var deserializer = new Framework.JSONDeserializer();
        deserializer.BeginDeserialization();
        var dressState = deserializer.Deserialize<DressState>(jsonObject);
        deserializer.EndDeserialization();

        Debug.Log($"Dress imported from: {paths[0]}");
        return dressState;
    }

    public static bool ExportSave()
    {
        // Runs before the copy, so whatever Save writes is what gets exported.
        PlayerProgress.Save();

        var sourcePath = FileSystem.GetAbsolutePath(PlayerProgress.SaveFilePath);
        var defaultFileName = $"Save_{DateTime.Now:yyyyMMdd_HHmmss}.json";
        var destPath = StandaloneFileBrowser.SaveFilePanel("Export Save", "", defaultFileName, SaveExtensions);

        if (string.IsNullOrEmpty(destPath))
            return false;

        // Overwrite is allowed because the save dialog can return an existing file the user chose
        // to replace.
        File.Copy(sourcePath, destPath, true);
        Debug.Log($"Save exported to: {destPath}");
        return true;
    }

    public static PlayerProgress ImportSave()
    {
        var paths = StandaloneFileBrowser.OpenFilePanel("Import Save", "", SaveExtensions, false);

        if (paths.Length == 0 || string.IsNullOrEmpty(paths[0]))
            return null;

        Debug.Log($"Save imported from: {paths[0]}");
        return PlayerProgress.Load(paths[0]);
    }
}
