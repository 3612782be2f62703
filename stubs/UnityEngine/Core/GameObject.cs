// Stand-in for UnityEngine.GameObject (Unity engine, not available here): components, active state, tag and layer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        internal bool isAsset, isPlaceholder;
        private Transform transformRef;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var needsRect = components.Any(t => typeof(RectTransform).IsAssignableFrom(t) || Engine.RequiresRect(t));
            transformRef = needsRect ? new RectTransform() : new Transform();
            Attach(transformRef);
            Engine.Register(this);
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool rect, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transformRef = rect ? new RectTransform() : new Transform();
            Attach(transformRef);
            if (!asset) Engine.Register(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        internal void ReplaceTransform(Transform t)
        {
            var old = transformRef;
            t.parentRef = old.parentRef;
            if (t.parentRef != null) t.parentRef.children[t.parentRef.children.IndexOf(old)] = t;
            t.children.AddRange(old.children);
            foreach (var c in t.children) c.parentRef = t;
            components[components.IndexOf(old)] = t;
            t.go = this;
            transformRef = t;
            t.CopyValues(old);
            old.destroyed = true;
        }

        public Transform transform => transformRef;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !destroyed && activeSelfFlag && (transformRef.parent is null || transformRef.parent.gameObject.activeInHierarchy);
        internal bool Running => !isAsset && activeInHierarchy;
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when a tag that is not
        /// defined in its tag list is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            var was = activeInHierarchy;
            activeSelfFlag = value;
            var now = activeInHierarchy;
            if (was != now) Engine.PropagateActive(this, now);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        /// <summary>
        /// Where Unity gives null for a type the object does not have, a placeholder object that is
        /// not destroyed is handed a new component by Supply instead.
        /// </summary>
        public Component GetComponent(Type type) => Own(type) ?? Supply(type);
        internal Component Own(Type type) => components.FirstOrDefault(c => Engine.Live(c) && type.IsInstanceOfType(c));
        // A placeholder object (invented for a scene or prefab reference) has whatever engine component the code asks it for.
        private Component Supply(Type type) => isPlaceholder && !destroyed ? Placeholders.Supply(this, type) : null;
        public T[] GetComponents<T>() => components.Where(c => Engine.Live(c) && c is T).Cast<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        /// <summary>
        /// The same placeholder fallback applies to the single-result child and parent lookups, but
        /// not to the array forms, which return only what the hierarchy holds.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)(Engine.InChildren(this, typeof(T), includeInactive).FirstOrDefault() ?? Supply(typeof(T)));
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Engine.InChildren(this, typeof(T), includeInactive).Cast<T>().ToArray();

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)(Engine.InParent(this, typeof(T), includeInactive).FirstOrDefault() ?? Supply(typeof(T)));
    }
}
