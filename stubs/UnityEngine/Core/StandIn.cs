// Stand-in-only engine API (Unity's player loop, not available here): runs frames for the start and the tests.
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class StandIn
    {
        public static bool QuitRequested { get; internal set; }
        public static event Action FrameUpdate;
        public static event Action OnReset;
        internal static bool inFrame;

        public static void RunFrame(float deltaTime = 1f / 60f)
        {
            inFrame = true;
            try
            {
                Time.Advance(deltaTime);
                SceneManager.ProcessPending();
                Engine.RunStarts();
                // FixedUpdate runs exactly once per frame whatever deltaTime is, unlike Unity,
                // which runs it zero or more times a frame to keep a fixed timestep.
                Engine.RunMessage("FixedUpdate");
                Engine.RunInvokes();
                Engine.RunMessage("Update");
                Coroutine.ResumeAll(false);
                if (FrameUpdate != null)
                    foreach (Action a in FrameUpdate.GetInvocationList())
                        try { a(); }
                        catch (Exception e) { Debug.LogException(e); }
                Engine.RunMessage("LateUpdate");
                Coroutine.ResumeAll(true);
                Engine.FlushDestroys();
                SceneManager.ProcessPending();
                Input.EndFrame();
            }
            finally { inFrame = false; }
            Application.HandleQuit();
        }

        public static bool RunUntil(Func<bool> condition, int maxFrames = 100000, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < maxFrames && !condition(); i++) RunFrame(deltaTime);
            return condition();
        }

        public static int RunUntilQuit(int maxFrames = 100000, float deltaTime = 1f / 60f)
        {
            int frames = 0;
            while (!QuitRequested && frames < maxFrames) { RunFrame(deltaTime); frames++; }
            return frames;
        }

        // Scene table: the root behaviour, plus other objects the scene holds that no field names (e.g. singletons found through Instance).
        public static void RegisterScene(string sceneName, Type rootBehaviour, params Type[] otherObjects)
            => SceneManager.Register(sceneName, new[] { rootBehaviour }.Concat(otherObjects).ToArray());

        public static T FillPlaceholders<T>(T target)
        {
            Placeholders.Fill(target, (target as Component)?.transform);
            return target;
        }

        public static void Reset()
        {
            Engine.DestroyAll(false);
            Coroutine.Clear();
            Placeholders.Reset();
            SceneManager.Reset();
            Time.Reset();
            Random.Reset();
            Localization.Settings.LocalizationSettings.Reset();
            Input.Reset();
            Application.Reset();
            Screen.Reset();
            QuitRequested = false;
            OnReset?.Invoke();
        }

        public static void PressKey(KeyCode key) => Input.Press(key, true);
        public static void ReleaseKey(KeyCode key) => Input.Press(key, false);
        public static void SetMouseButton(int button, bool down) => Input.Press(KeyCode.Mouse0 + button, down);
        public static Vector3 MousePosition { get => Input.mousePosition; set => Input.mousePosition = value; }
        public static Vector2 MouseScroll { get => Input.scroll; set => Input.scroll = value; }
    }
}
