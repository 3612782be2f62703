// Stand-in for UnityEngine.ScriptableObject (Unity engine, not available here): data objects with Awake/OnEnable.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal bool isAsset;

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = Create(type);
            so.Enable();
            return so;
        }

        internal static ScriptableObject Create(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Engine.scriptableObjects.Add(so);
            return so;
        }

        internal void Enable()
        {
            Engine.Call(this, "Awake");
            Engine.Call(this, "OnEnable");
        }
    }
}
