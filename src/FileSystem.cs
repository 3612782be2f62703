/*
 * Turns paths relative to Application.persistentDataPath into absolute, separator-normalized paths
 * and does JSON, text and binary file I/O on them. JSON saving serializes an object or a type's
 * static fields, can stamp a FILE_FORMAT field at index 0, and writes through WriteTextFile, which
 * writes a .tmp file and then swaps it into place. JSON loading reads the text, steps older
 * formats forward with UpgradeObject, then deserializes. The JSON, copy and delete methods catch
 * and log exceptions, while the plain read, write and search methods let them propagate.
 */
using System;
using System.IO;
using Framework;
using UnityEngine;

public static class FileSystem
{
    public static string GetAbsolutePath(string localPath)
    {
        // Path.Combine returns localPath unchanged when it is already rooted, so absolute paths
        // pass through and only get their separators normalized.
        return FormatPath(Path.Combine(Application.persistentDataPath, localPath));
    }

    public static string GetLocalPath(string absolutePath)
    {
        // Both sides are formatted so the prefix comparison is made with the same separators.
        // Substring(1) then drops the first character left after RemoveFromStart, the separator
        // that followed the root when the prefix was removed.
        return FormatPath(absolutePath).RemoveFromStart(FormatPath(Application.persistentDataPath)).Substring(1);
    }

    public static bool FileExists(string localPath)
    {
        return File.Exists(GetAbsolutePath(localPath));
    }

    public static bool DirectoryExists(string localPath)
    {
        return Directory.Exists(GetAbsolutePath(localPath));
    }

    public static string[] SearchForFiles(string localPath, string extension)
    {
        var absolutePath = GetAbsolutePath(localPath);

        if (Directory.Exists(absolutePath))
            return Directory.GetFiles(absolutePath, $"*{extension}", SearchOption.AllDirectories);

        return new string[0];
    }

    public static void SaveStaticFieldsToJSONFile(Type type, string localPath, int formatVersion = 0)
    {
        try
        {
            var serializer = new JSONSerializer();
            serializer.BeginSerialization(new JSONSerializer.Config { SerializeObjectReferences = false });
            var jsonObject = serializer.SerializeStaticFields(type) as JSONObject;

            if (formatVersion > 0)
                jsonObject.InsertField(new JSONField("FILE_FORMAT", formatVersion), 0);

            serializer.EndSerialization();
            // localPath is resolved against persistentDataPath inside WriteTextFile.
            WriteTextFile(localPath, jsonObject.GetJSONString(true));
        }
        catch (Exception e)
        {
            Debug.LogError("Error saving file: " + localPath + "\n\n" + e + "\n");
        }
    }

    public static void SaveObjectToJSONFile<T>(T content, string localPath, int formatVersion = 0) where T : class
    {
        // Resolved here so the error log shows the full path. WriteTextFile resolves it again,
        // which leaves a rooted path unchanged.
        var absolutePath = GetAbsolutePath(localPath);

        try
        {
            var serializer = new JSONSerializer();
            serializer.BeginSerialization(new JSONSerializer.Config { SerializeObjectReferences = false });
            var jsonObject = serializer.Serialize(content) as JSONObject;

            if (formatVersion > 0)
                jsonObject.InsertField(new JSONField("FILE_FORMAT", formatVersion), 0);

            serializer.EndSerialization();
            WriteTextFile(absolutePath, jsonObject.GetJSONString(true));
        }
        catch (Exception e)
        {
            Debug.LogError("Error saving file: " + absolutePath + "\n\n" + e + "\n");
        }
    }

    public static T LoadObjectFromJSONFile<T>(string filePath) where T : class
    {
        // A null procedure with version 0 makes UpgradeObject return the parsed object as it is.
        return LoadObjectFromJSONFile<T>(filePath, null, 0);
    }

    public static T LoadObjectFromJSONFile<T>(string localPath, JSONUpgradeProcedure upgradeProcedure, int latestFormatVersion) where T : class
    {
        var absolutePath = GetAbsolutePath(localPath);

        try
        {
            var jsonText = File.ReadAllText(absolutePath);
            var jsonObject = UpgradeObject(new JSONObject(jsonText), upgradeProcedure, latestFormatVersion);

            // Null here means an upgrade step gave up. The method then falls through to return
            // null, as it does after a logged exception.
            if (jsonObject != null)
            {
                var deserializer = new JSONDeserializer();
                deserializer.BeginDeserialization();
                var obj = deserializer.Deserialize<T>(jsonObject);
                deserializer.EndDeserialization();
                return obj;
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Error loading file: " + absolutePath + "\n\n" + e + "\n");
        }

        return null;
    }

    public static void LoadStaticFieldsFromJSONFile(Type type, string localPath)
    {
        LoadStaticFieldsFromJSONFile(type, localPath, null, 0);
    }

    public static void LoadStaticFieldsFromJSONFile(Type type, string localPath, JSONUpgradeProcedure upgradeProcedure, int latestFormatVersion)
    {
        var absolutePath = GetAbsolutePath(localPath);

        try
        {
            var jsonText = File.ReadAllText(absolutePath);
            var jsonObject = UpgradeObject(new JSONObject(jsonText), upgradeProcedure, latestFormatVersion);
            var deserializer = new JSONDeserializer();
            deserializer.BeginDeserialization();
            deserializer.DeserializeStaticFields(type, jsonObject);
            deserializer.EndDeserialization();
        }
        catch (Exception e)
        {
            Debug.LogError("Error loading file: " + absolutePath + "\n\n" + e + "\n");
        }
    }

    public static void CopyFile(string sourceLocalPath, string destLocalPath)
    {
        string absoluteSourcePath = GetAbsolutePath(sourceLocalPath);
        string absoluteDestPath = GetAbsolutePath(destLocalPath);

        try
        {
            // Create the destination directory if it doesn't exist
            EnsureDirectoryExists(absoluteDestPath);

            // Copy the file, overwriting if it already exists
            File.Copy(absoluteSourcePath, absoluteDestPath, true);
        }
        catch (Exception e)
        {
            Debug.LogError("Error copying file: " + absoluteSourcePath + " -> " + absoluteDestPath + "\n\n" + e + "\n");
        }
    }

    public static void DeleteFile(string localPath)
    {
        string absolutePath = GetAbsolutePath(localPath);

        try
        {
            // File.Delete does nothing when only the file is missing, so errors logged here come
            // from cases such as a missing folder or denied access.
            File.Delete(absolutePath);
        }
        catch (Exception e)
        {
            Debug.LogError("Error deleting file: " + absolutePath + "\n\n" + e + "\n");
        }
    }

    public static string ReadTextFile(string localPath)
    {
        return File.ReadAllText(GetAbsolutePath(localPath));
    }

    public static byte[] ReadBinaryFile(string localPath)
    {
        return File.ReadAllBytes(GetAbsolutePath(localPath));
    }

    public static byte[][] ReadSplitBinaryFile(string localPath)
    {
        // Reads the layout WriteSplitBinaryFile produces: a count, then that many lengths, then
        // the blocks in the same order.
        using (var reader = new MemoryReader(File.ReadAllBytes(GetAbsolutePath(localPath))))
        {
            var bytes = new byte[reader.ReadInt()][];
            var lengths = new int[bytes.Length];

            for (int i = 0; i < bytes.Length; i++)
                lengths[i] = reader.ReadInt();

            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = reader.ReadBytes(lengths[i]);

            return bytes;
        }
    }

    public static void WriteSplitBinaryFile(string localPath, params byte[][] bytes)
    {
        var absolutePath = GetAbsolutePath(localPath);
        EnsureDirectoryExists(absolutePath);

        using (var writer = new MemoryWriter())
        {
            // For two arrays of 3 and 5 bytes this writes count 2, lengths 3 and 5, then the 8
            // data bytes back to back, so all lengths are known before any block is read.
            writer.Write(bytes.Length);

            for (int i = 0; i < bytes.Length; i++)
                writer.Write(bytes[i].Length);

            for (int i = 0; i < bytes.Length; i++)
                writer.Write(bytes[i]);

            File.WriteAllBytes(absolutePath, writer.GetAllBytes());
        }
    }

    public static void WriteBinaryFile(string localPath, byte[] bytes)
    {
        var absolutePath = GetAbsolutePath(localPath);
        EnsureDirectoryExists(absolutePath);

        // Write to temp file first, then atomically replace
        var tempPath = absolutePath + ".tmp";
        File.WriteAllBytes(tempPath, bytes);
        ReplaceFile(tempPath, absolutePath);
    }

    public static void WriteTextFile(string localPath, string text)
    {
        var absolutePath = GetAbsolutePath(localPath);
        EnsureDirectoryExists(absolutePath);

        // Write to temp file first, then atomically replace
        var tempPath = absolutePath + ".tmp";
        File.WriteAllText(tempPath, text);
        ReplaceFile(tempPath, absolutePath);
    }

    private static void ReplaceFile(string sourcePath, string destinationPath)
    {
        // File.Replace needs an existing destination, so a first write falls back to File.Move.
        // The null argument means no backup copy is kept.
        if (File.Exists(destinationPath))
            File.Replace(sourcePath, destinationPath, null);
        else
            File.Move(sourcePath, destinationPath);
    }

    private static void EnsureDirectoryExists(string absolutePath)
    {
        // Takes the folder part of a file path, so callers pass the file's path, not the folder's.
        var directoryPath = Path.GetDirectoryName(absolutePath);

        if (!Directory.Exists(directoryPath))
            Directory.CreateDirectory(directoryPath);
    }

    private static JSONObject UpgradeObject(JSONObject jsonObject, JSONUpgradeProcedure upgradeProcedure, int latestVersion)
    {
        if (upgradeProcedure != null)
        {
            // A file with no FILE_FORMAT field counts as version 0.
            if (!jsonObject.TryGetFieldValue("FILE_FORMAT", out int version))
                version = 0;

            // One step runs per version, each receiving the version it upgrades from. A version 1
            // file with latestVersion 3 runs steps 1 and 2, and a file already at or past
            // latestVersion runs none.
            for (int v = version; v < latestVersion; v++)
            {
                jsonObject = upgradeProcedure(jsonObject, v);

                // A null from any step stops the chain, and the caller gets null.
                if (jsonObject == null)
                    return null;
            }
        }

        return jsonObject;
    }

    private static string FormatPath(string path)
    {
        // Backslashes on Windows, forward slashes elsewhere, so every returned path uses one
        // separator style.
        return Framework.Runtime.IsWindows ? path.Replace('/', '\\') : path.Replace('\\', '/');
    }
}
