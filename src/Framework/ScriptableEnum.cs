// The game's Framework library (missing from the commit): asset-backed enumerations looked up by asset name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Values are found by asset name and type; a subtype instance also matches a lookup for its
    /// base type.
    /// </summary>
    public abstract class ScriptableEnum : ScriptableObject
    {
        private static readonly List<ScriptableEnum> Registered = new List<ScriptableEnum>();
        private static bool _loaded;

        // Values are the assets under Resources plus instances made at run time (registered when enabled).
        private static List<ScriptableEnum> Values
        {
            get
            {
                // Loads everything under Resources on first access, and again whenever a destroyed
                // value was pruned, so reloaded assets return to the list.
                if (Registered.RemoveAll(v => v == null) > 0 || !_loaded)
                {
                    _loaded = true;
                    foreach (var asset in Resources.LoadAll<ScriptableEnum>(""))
                        Register(asset);
                }
                return Registered;
            }
        }

        private static void Register(ScriptableEnum value)
        {
            // Keeps each instance once, since both the Resources load and OnEnable may register
            // it.
            if (!Registered.Contains(value))
                Registered.Add(value);
        }

        protected virtual void OnEnable()
        {
            Register(this);
        }

        public static T GetValue<T>(string name) where T : ScriptableEnum => (T)GetValue(typeof(T), name);

        public static T[] GetValues<T>() where T : ScriptableEnum => Values.OfType<T>().ToArray();

        public static List<T> GetValueList<T>() where T : ScriptableEnum => Values.OfType<T>().ToList();

        internal static ScriptableEnum GetValue(Type type, string name)
        {
            // The first registered value of that type with exactly that name; null when the name
            // is null or nothing matches.
            return name == null ? null : Values.FirstOrDefault(v => type.IsInstanceOfType(v) && v.name == name);
        }
    }
}
