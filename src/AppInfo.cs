/*
 * Asset that stores a Steam app id, a build server version string and a demo flag.
 */
using UnityEngine;

public class AppInfo : ScriptableObject {
    public uint steamAppId;
    public string buildServerVersion;
    public bool isDemo;
}
