/*
 * Unlocks Steam achievements and remembers, for the rest of the run, which ones are done, so
 * repeat checks skip Steam calls. EvaluateAll tests every AchievementDefinition not yet cached
 * against the player's progress and unlocks the ones whose requirements are met. The string
 * overload does the same for raw API names, using its own cache. Every method returns at once when
 * Steam is not initialized.
 */
using System.Collections.Generic;
using Framework;

public static class SteamAchievements
{
    private static readonly HashSet<AchievementDefinition> _unlocked = new();
    private static readonly HashSet<string> _unlockedApi = new();

    public static void EvaluateAll(PlayerProgress progress)
    {
        if (!SteamManager.Initialized) return;
        foreach (var achievement in ScriptableEnum.GetValues<AchievementDefinition>())
        {
            if (_unlocked.Contains(achievement)) continue;
            if (achievement.AreRequirementsMet(progress))
                Unlock(achievement);
        }
    }

    public static void Unlock(AchievementDefinition achievement)
    {
        if (!SteamManager.Initialized) return;

        // Check Steam's state first
        if (Steamworks.SteamUserStats.GetAchievement(achievement.SteamApiName, out var achieved) && achieved)
        {
            _unlocked.Add(achievement);
            return;
        }

        // SetAchievement changes the local stats, and StoreStats sends them to Steam. The entry is
        // cached afterwards either way.
        Steamworks.SteamUserStats.SetAchievement(achievement.SteamApiName);
        Steamworks.SteamUserStats.StoreStats();
        _unlocked.Add(achievement);
    }

    public static void Unlock(string APIname)
    {
        if (!SteamManager.Initialized) return;

        if (_unlockedApi.Contains(APIname))
        {
            return;
        }

        if (Steamworks.SteamUserStats.GetAchievement(APIname, out var achieved) && achieved)
        {
            _unlockedApi.Add(APIname);
            return;
        }

        Steamworks.SteamUserStats.SetAchievement(APIname);
        Steamworks.SteamUserStats.StoreStats();
        _unlockedApi.Add(APIname);
    }

    // Debug helpers
    public static void ResetAll()
    {
        if (!SteamManager.Initialized) return;
        // Clears all stats and achievements on Steam, along with the definition cache, so
        // EvaluateAll checks everything again.
        Steamworks.SteamUserStats.ResetAllStats(bAchievementsToo: true);
        _unlocked.Clear();
    }
}
