using System;
using Steamworks;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest, IDisposable
{
    // Unlock(name) remembers a name for the whole run (ResetAll keeps it), so each test unlocks its own name.
    private static bool Achieved(string name) => SteamUserStats.GetAchievement(name, out var achieved) && achieved;

    // The game launched by the Steam client: SteamManager as its start-up hook makes it, then a new game.
    public AchievementTests()
    {
        MainScene.LaunchedBySteam();
        SteamAchievements.ResetAll();
        PlayerProgress.CurrentSlot = 0;
        PlayerProgress.Reset();
    }

    // The game quits, as at the end of a run: SteamManager shuts Steam down.
    void IDisposable.Dispose()
    {
        Application.Quit();
        StandIn.RunFrame();
        Dispose();
    }

    [Fact]
    public void Achievements()
    {
        Assert.True(SteamManager.Initialized);
        Assert.False(Achieved("TestAchievement"));

        PlayerProgress.Current.ModifyPrestige(1);
        PlayerProgress.Save();
        SteamAchievements.Unlock("PIGEON_QUESTS");
        Assert.True(Achieved("TestAchievement") && Achieved("PIGEON_QUESTS"));

        SteamAchievements.ResetAll();
        Assert.False(Achieved("TestAchievement") || Achieved("PIGEON_QUESTS"));

        SteamAchievements.Unlock(AchievementDefinition.TestAchievement);
        Assert.True(Achieved("TestAchievement"));
    }

    [Fact]
    public void EachAchievementIsSetOnceASessionAndResetAllForgetsOnlyTheDefinitions()
    {
        PlayerProgress.Current.ModifyPrestige(1);
        PlayerProgress.Save();
        SteamAchievements.Unlock("BERTY_UNLOCK");
        SteamUserStats.ResetAllStats(true); // Steam forgets them; the game, having set them, does not set them again

        PlayerProgress.Save();
        SteamAchievements.Unlock("BERTY_UNLOCK");
        Assert.False(Achieved("TestAchievement") || Achieved("BERTY_UNLOCK"));

        SteamAchievements.ResetAll();
        PlayerProgress.Save();
        SteamAchievements.Unlock("BERTY_UNLOCK");
        Assert.True(Achieved("TestAchievement"));
        Assert.False(Achieved("BERTY_UNLOCK"));
    }
}
