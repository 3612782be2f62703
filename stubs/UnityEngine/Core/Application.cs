// Stand-in for UnityEngine.Application, Screen and Cursor (Unity engine, not available here): a standalone player's settings.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static bool quitPending;
        /// <summary>
        /// Fixed to false here; Unity reports true while running inside the editor.
        /// </summary>
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static event Func<bool> wantsToQuit;

        /// <summary>
        /// Unity derives this path from the company and product names; here it comes from
        /// PERSISTENT_DATA_PATH or a fixed folder under the home directory, created on each read.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "dressmaking-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() => quitPending = true;
        /// <summary>
        /// Unity opens the URL with the system; this stub only prints it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);

        internal static void HandleQuit()
        {
            if (!quitPending || StandIn.QuitRequested) return;
            quitPending = false;
            if (wantsToQuit != null)
                foreach (Func<bool> f in wantsToQuit.GetInvocationList())
                    if (!f()) return;
            Engine.Broadcast("OnApplicationQuit");
            StandIn.QuitRequested = true;
        }

        internal static void Reset()
        {
            quitPending = false;
            wantsToQuit = null;
            targetFrameRate = -1;
        }
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() => $"{width} x {height}";
    }

    public static class Screen
    {
        private static readonly int[,] modes = { { 1280, 720 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;

        public static Resolution[] resolutions
        {
            get
            {
                var list = new Resolution[modes.GetLength(0)];
                for (int i = 0; i < list.Length; i++)
                    list[i] = new Resolution { width = modes[i, 0], height = modes[i, 1] };
                return list;
            }
        }

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
        }

        internal static void Reset() { width = 1920; height = 1080; fullScreenMode = FullScreenMode.FullScreenWindow; }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        internal static Texture2D texture;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }
}
