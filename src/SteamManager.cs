/*
 * Starts Steamworks once per run. Before the first scene loads, it creates a persistent GameObject
 * with this component, and that component's Awake initialises the API and sets Initialized, the
 * flag every Steam call in this code checks. While Steam is initialised, Update pumps its
 * callbacks every frame and quitting shuts the API down.
 */
using System;
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized { get; private set; }

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    private static void Bootstrap()
    {
        var go = new GameObject("SteamManager");
        DontDestroyOnLoad(go);
        go.AddComponent<SteamManager>();
    }

    private void Awake()
    {
        try
        {
            // Outside the editor, RestartAppIfNecessary returns true when the game was not
            // launched through Steam; the game then quits so Steam can relaunch it.
            if (!Application.isEditor && SteamAPI.RestartAppIfNecessary(new AppId_t(GameManager.AppInfo.steamAppId)))
            {
                Application.Quit();
                return;
            }
        }
        catch (DllNotFoundException e)
        {
            Debug.LogError("steam_api library not found: " + e);
            return;
        }

        Initialized = SteamAPI.Init();
        if (Initialized)
        {
            Debug.Log("Steam initialized as " + SteamFriends.GetPersonaName());
        }
        else
        {
            Debug.LogWarning("SteamAPI.Init failed, running without Steam");
        }
    }

    private void Update()
    {
        if (Initialized)
        {
            SteamAPI.RunCallbacks();
        }
    }

    private void OnApplicationQuit()
    {
        if (Initialized)
        {
            SteamAPI.Shutdown();
            // Clearing the flag makes any later Steam call after shutdown return early.
            Initialized = false;
        }
    }
}
