// Stand-in for Steamworks.NET (Steam client API, not available here): answers as for a copy not launched through Steam.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public struct AppId_t
    {
        public uint m_AppId;

        public AppId_t(uint value)
        {
            m_AppId = value;
        }
    }

    public static class SteamAPI
    {
        // Stand-in only: a test sets this to act as if the Steam client were running and had launched the game.
        public static bool StandInClientRunning;

        internal static bool initialized;
        internal static readonly HashSet<string> achievements = new HashSet<string>();

        static SteamAPI()
        {
            StandIn.OnReset += () =>
            {
                StandInClientRunning = false;
                initialized = false;
                achievements.Clear();
            };
        }

        // True means "quit, Steam relaunches the game": so it is whenever the game was not started by the client.
        public static bool RestartAppIfNecessary(AppId_t unOwnAppID) => !StandInClientRunning;

        public static bool Init() => initialized = StandInClientRunning;

        public static void RunCallbacks()
        {
        }

        public static void Shutdown() => initialized = false;
    }

    public static class SteamFriends
    {
        public static string GetPersonaName() => SteamAPI.initialized ? Environment.UserName : "";
    }

    public static class SteamUserStats
    {
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = SteamAPI.initialized && SteamAPI.achievements.Contains(pchName);
            return SteamAPI.initialized;
        }

        public static bool SetAchievement(string pchName)
        {
            if (SteamAPI.initialized)
            {
                SteamAPI.achievements.Add(pchName);
            }
            return SteamAPI.initialized;
        }

        public static bool StoreStats() => SteamAPI.initialized;

        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (SteamAPI.initialized && bAchievementsToo)
            {
                SteamAPI.achievements.Clear();
            }
            return SteamAPI.initialized;
        }
    }
}
