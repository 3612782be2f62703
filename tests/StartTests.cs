/*
 * Runs the program's entry point outside Steam and checks that it returns zero, asks to quit, and
 * stays on the splash scene.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void OutsideSteamTheStartQuitsAtOnce()
    {
        Assert.Equal(0, Program.Main());
        Assert.True(StandIn.QuitRequested);
        Assert.False(SteamManager.Initialized);
        Assert.Equal(SceneNames.Splash, SceneManager.GetActiveScene().name);
    }
}
