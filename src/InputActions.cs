/*
 * Exposes each input action as a static property that looks it up by its "Map/Action" path in the
 * project-wide actions asset on first read and caches it in a private field. The actions are split
 * into Player and UI groups that follow the two action maps. Nothing is looked up until a property
 * is first read, so the asset must be assigned by then.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine.InputSystem;

public static class InputActions
{
    /// <summary>
    /// Each getter here returns the same InputAction instance on every read after the first
    /// successful lookup.
    /// </summary>
    public static class Player
    {
        private static InputAction _move;
        /// <summary>
        /// The ??= only stores a non-null result, so when FindAction finds no matching action it
        /// returns null and the lookup repeats on every later read; the path string must match the
        /// map and action names exactly.
        /// </summary>
        public static InputAction Move => _move ??= InputSystem.actions.FindAction("Player/Move");
        private static InputAction _look;
        public static InputAction Look => _look ??= InputSystem.actions.FindAction("Player/Look");
        private static InputAction _attack;
        public static InputAction Attack => _attack ??= InputSystem.actions.FindAction("Player/Attack");
        private static InputAction _interact;
        public static InputAction Interact => _interact ??= InputSystem.actions.FindAction("Player/Interact");
        private static InputAction _crouch;
        public static InputAction Crouch => _crouch ??= InputSystem.actions.FindAction("Player/Crouch");
        private static InputAction _jump;
        public static InputAction Jump => _jump ??= InputSystem.actions.FindAction("Player/Jump");
        private static InputAction _previous;
        public static InputAction Previous => _previous ??= InputSystem.actions.FindAction("Player/Previous");
        private static InputAction _next;
        public static InputAction Next => _next ??= InputSystem.actions.FindAction("Player/Next");
        private static InputAction _sprint;
        public static InputAction Sprint => _sprint ??= InputSystem.actions.FindAction("Player/Sprint");
    }

    /// <summary>
    /// These UI-map actions are cached the same way as the Player group, so renaming an action in
    /// the asset means changing the matching path string here.
    /// </summary>
    public static class UI
    {
        private static InputAction _navigate;
        public static InputAction Navigate => _navigate ??= InputSystem.actions.FindAction("UI/Navigate");
        private static InputAction _submit;
        public static InputAction Submit => _submit ??= InputSystem.actions.FindAction("UI/Submit");
        private static InputAction _cancel;
        public static InputAction Cancel => _cancel ??= InputSystem.actions.FindAction("UI/Cancel");
        private static InputAction _point;
        public static InputAction Point => _point ??= InputSystem.actions.FindAction("UI/Point");
        private static InputAction _click;
        public static InputAction Click => _click ??= InputSystem.actions.FindAction("UI/Click");
        private static InputAction _rightClick;
        public static InputAction RightClick => _rightClick ??= InputSystem.actions.FindAction("UI/RightClick");
        private static InputAction _middleClick;
        public static InputAction MiddleClick => _middleClick ??= InputSystem.actions.FindAction("UI/MiddleClick");
        private static InputAction _scrollWheel;
        public static InputAction ScrollWheel => _scrollWheel ??= InputSystem.actions.FindAction("UI/ScrollWheel");
        private static InputAction _trackedDevicePosition;
        public static InputAction TrackedDevicePosition => _trackedDevicePosition ??= InputSystem.actions.FindAction("UI/TrackedDevicePosition");
        private static InputAction _trackedDeviceOrientation;
        public static InputAction TrackedDeviceOrientation => _trackedDeviceOrientation ??= InputSystem.actions.FindAction("UI/TrackedDeviceOrientation");
    }
}
