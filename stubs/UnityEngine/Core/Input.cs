// Stand-in for UnityEngine.Input and KeyCode (Unity engine, not available here): a device with nothing pressed unless StandIn presses it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    public static class Input
    {
        /// <summary>
        /// GetKeyDown and GetKeyUp stay true until EndFrame or Reset clears these sets, whereas
        /// Unity clears them by itself at the next frame.
        /// </summary>
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        private static Vector3 position, lastPosition;
        internal static Vector2 scroll;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
        public static bool anyKeyDown => down.Count > 0;
        public static Vector3 mousePosition { get => position; internal set => position = value; }
        public static Vector2 mousePositionDelta => new Vector2(position.x - lastPosition.x, position.y - lastPosition.y);
        public static Vector2 mouseScrollDelta => scroll;

        internal static void Press(KeyCode key, bool pressed)
        {
            if (pressed == held.Contains(key)) return;
            if (pressed) { held.Add(key); down.Add(key); }
            else { held.Remove(key); up.Add(key); }
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            scroll = Vector2.zero;
            lastPosition = position;
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            position = lastPosition = Vector3.zero;
        }
    }
}
