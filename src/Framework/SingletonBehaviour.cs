// The game's Framework library (missing from the commit): one-instance behaviours reached through Instance.
using UnityEngine;

namespace Framework
{
    public abstract class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
    {
        private static T _instance;

        // Found on demand (also inactive, also before the object's own Awake); null when there is none.
        public static T Instance
        {
            get
            {
                if (_instance == null)
                    _instance = FindObjectOfType<T>(true);
                return _instance;
            }
        }

        public static bool HasInstance => Instance != null;

        protected virtual void Awake()
        {
            _instance = (T)this;
        }

        protected virtual void OnDestroy()
        {
            if (ReferenceEquals(_instance, this))
                _instance = null;
        }
    }
}
