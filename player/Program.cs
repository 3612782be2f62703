// The start: the Unity player's part and no more. Runs the game's start-up hooks, fills the engine
// stand-in's scene table, loads the first scene and runs frames until the game quits.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main()
    {
        RegisterScenes();
        RunHooks(RuntimeInitializeLoadType.BeforeSceneLoad);
        SceneManager.LoadScene(SceneNames.Splash);
        RunHooks(RuntimeInitializeLoadType.AfterSceneLoad);

        int frames = StandIn.RunUntilQuit();
        Console.WriteLine($"Player: the game quit after {frames} frame(s).");
        return 0;
    }

    // The scene table: each scene's root behaviour, plus the objects its code finds through Instance.
    public static void RegisterScenes()
    {
        StandIn.RegisterScene(SceneNames.Splash, typeof(SplashScreen));
        StandIn.RegisterScene(SceneNames.TitleScreen, typeof(TitleScreen), typeof(ScreenWipe));
        StandIn.RegisterScene(SceneNames.NewGame, typeof(NameInput));
        StandIn.RegisterScene(SceneNames.PatternCutting, typeof(GameManager), typeof(SidebarPanel), typeof(SidebarInventory),
            typeof(PrestigeDisplaySidebar), typeof(ScreenFade), typeof(ControlHintDisplay), typeof(SoundController),
            typeof(MusicController), typeof(NotificationHandler), typeof(TutorialManager), typeof(MessengerPigeon), typeof(Cat),
            typeof(KnighthoodScene), typeof(CuttingRoom), typeof(DiscardBinUI), typeof(PatternRotationKnob),
            typeof(SharedPanelInteractor), typeof(Shop), typeof(ShopPreviewCamera), typeof(YarnBridge), typeof(InputReader));
    }

    public static void RunHooks(RuntimeInitializeLoadType loadType)
    {
        var hooks = typeof(GameManager).Assembly.GetTypes()
            .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == loadType);
        foreach (var hook in hooks)
        {
            hook.Invoke(null, null);
        }
    }
}
