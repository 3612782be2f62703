// Stand-in for UnityEngine.InputSystem project-wide actions (Input System package, not available here): the project's maps and actions, nothing bound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public static class InputSystem
    {
        private static InputActionAsset _actions;

        // The project's action asset: Unity's default Player and UI maps.
        public static InputActionAsset actions
        {
            get
            {
                if (_actions == null)
                {
                    _actions = ScriptableObject.CreateInstance<InputActionAsset>();
                    _actions.name = "InputSystem_Actions";
                    _actions.AddMap("Player", "Move", "Look", "Attack", "Interact", "Crouch", "Jump", "Previous", "Next", "Sprint");
                    _actions.AddMap("UI", "Navigate", "Submit", "Cancel", "Point", "Click", "RightClick", "MiddleClick", "ScrollWheel",
                        "TrackedDevicePosition", "TrackedDeviceOrientation");
                }
                return _actions;
            }
            set => _actions = value;
        }
    }

    public class InputActionAsset : ScriptableObject
    {
        private readonly List<InputActionMap> _maps = new List<InputActionMap>();

        internal void AddMap(string name, params string[] actionNames)
        {
            var map = new InputActionMap(name) { asset = this };
            foreach (var actionName in actionNames)
            {
                map.AddAction(actionName);
            }
            _maps.Add(map);
        }

        public InputActionMap FindActionMap(string nameOrId) => _maps.FirstOrDefault(m => string.Equals(m.name, nameOrId, StringComparison.OrdinalIgnoreCase));

        // "Map/Action" looks in that map only; a bare name searches every map.
        public InputAction FindAction(string actionNameOrId)
        {
            // Only names are matched in this stub, and a null argument fails with
            // NullReferenceException; Unity also matches action and map IDs and throws
            // ArgumentNullException for null.
            int slash = actionNameOrId.IndexOf('/');
            return slash >= 0
                ? FindActionMap(actionNameOrId.Substring(0, slash))?.FindAction(actionNameOrId.Substring(slash + 1))
                : _maps.Select(m => m.FindAction(actionNameOrId)).FirstOrDefault(a => a != null);
        }
    }

    public sealed class InputActionMap
    {
        private readonly List<InputAction> _actions = new List<InputAction>();

        public InputActionMap(string name) => this.name = name;

        public string name { get; }
        public InputActionAsset asset { get; internal set; }

        internal void AddAction(string actionName) => _actions.Add(new InputAction(actionName) { actionMap = this });

        public InputAction FindAction(string actionNameOrId) => _actions.FirstOrDefault(a => string.Equals(a.name, actionNameOrId, StringComparison.OrdinalIgnoreCase));
    }

    public sealed class InputAction
    {
        public InputAction(string name) => this.name = name;

        public string name { get; }
        public InputActionMap actionMap { get; internal set; }
    }
}
