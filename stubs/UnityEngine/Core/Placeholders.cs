// Stand-in for the references a Unity scene or prefab would set (Unity engine, not available here): blank placeholders of each field's type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, Object> singletons = new Dictionary<Type, Object>();
        private static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>();

        private sealed class Context
        {
            public Transform root;
            public bool asset, assetRefs;
            public Dictionary<Type, object> path = new Dictionary<Type, object>();
        }

        // Scene objects and test objects: every null serialized field gets a placeholder.
        internal static void Fill(object target, Transform root)
        {
            // Unity leaves an unset object reference null, while here Make may put a new
            // placeholder object, component or asset into it, so code sees a reference where a
            // real scene would have none.
            var ctx = new Context { root = root, assetRefs = true };
            ctx.path[target.GetType()] = target;
            FillFields(target, ctx);
        }

        internal static void Add(Type type, Transform root) => Make(type, type.Name, new Context { root = root, assetRefs = true }, false);

        internal static Component Supply(GameObject go, Type type)
        {
            if (type.IsInterface || !typeof(Component).IsAssignableFrom(type) || (type = Concrete(type)) == null) return null;
            if (type.Assembly != typeof(Object).Assembly) return null;
            var c = Engine.AddComponent(go, type, false);
            if (c == null) return null;
            var ctx = new Context { root = go.isAsset ? go.transform : go.transform.root, asset = go.isAsset, assetRefs = true };
            ctx.path[type] = c;
            FillFields(c, ctx);
            if (go.Running) Engine.Activate(c);
            return c;
        }

        // Data assets: ScriptableObject references are by name, so those stay as the JSON left them.
        internal static void FillAsset(object target) => FillFields(target, new Context { asset = true });

        internal static Object MakeArt(Type type, string name) => (Object)Make(type, name, new Context { asset = true }, false);

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(Inst))
                    if (Cloner.IsSerialized(f)) yield return f;
        }

        private static bool IsEngineBase(Type t) => t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);

        private static void FillFields(object target, Context ctx)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                if (f.IsDefined(typeof(SerializeReference))) continue;
                var current = f.GetValue(target);
                if (current != null)
                {
                    var ct = current.GetType();
                    if (!(current is Object) && !ct.IsValueType && ct.IsDefined(typeof(SerializableAttribute), false) && !ctx.path.ContainsKey(ct))
                    {
                        ctx.path[ct] = current;
                        FillFields(current, ctx);
                        ctx.path.Remove(ct);
                    }
                    continue;
                }
                var prefab = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
                var v = Make(f.FieldType, f.Name, ctx, prefab);
                if (v != null) f.SetValue(target, v);
            }
        }

        internal static bool IsSingleton(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.IsGenericType && t.Name == "SingletonBehaviour`1") return true;
            return false;
        }

        private static Type Concrete(Type type)
        {
            if (!type.IsAbstract) return type;
            if (concrete.TryGetValue(type, out var c)) return c;
            c = type.Assembly.GetTypes().Where(t => !t.IsAbstract && !t.ContainsGenericParameters && type.IsAssignableFrom(t))
                .OrderBy(t => Depth(t)).ThenBy(t => t.Name).FirstOrDefault();
            return concrete[type] = c;
        }

        private static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }

        private static GameObject NewObject(string name, Context ctx, bool asset)
        {
            var go = new GameObject(name, true, asset) { isPlaceholder = true };
            if (!asset) go.activeSelfFlag = false;
            if (asset == ctx.asset && ctx.root != null) go.transform.SetParent(ctx.root, false);
            return go;
        }

        private static void Activate(GameObject go) { if (!go.isAsset) go.SetActive(true); }

        private static object Make(Type type, string name, Context ctx, bool prefab)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsValueType) return null;
            type = Concrete(type);
            if (type == null) return null;
            if (ctx.path.TryGetValue(type, out var onPath)) return onPath;
            var asset = ctx.asset || prefab;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (IsSingleton(type))
                {
                    if (asset) return null;
                    if (singletons.TryGetValue(type, out var s) && Object.IsAlive(s)) return s;
                    if (Object.FindObjectOfType(type, true) is Object live) return singletons[type] = live;
                }
                // A prefab is an asset of its own: its root is not a child of the object that names it.
                var go = NewObject(name, prefab ? new Context() : ctx, asset);
                if (type == typeof(GameObject)) { Activate(go); return go; }
                if (typeof(Transform).IsAssignableFrom(type)) { Activate(go); return go.transform; }
                var c = go.AddComponent(type);
                if (IsSingleton(type)) singletons[type] = c;
                var inner = asset && (prefab || !ctx.asset || ctx.root == null) ? new Context { root = go.transform, asset = true, assetRefs = ctx.assetRefs, path = ctx.path } : ctx;
                inner.path[type] = c;
                FillFields(c, inner);
                inner.path.Remove(type);
                Activate(go);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (!ctx.assetRefs) return null;
                if (Resources.FindByFieldName(type, name) is Object named) return named;
                // An enumeration value (the game's ScriptableEnum) is a real asset or none: a blank one would join the values.
                for (var t = type; t != null; t = t.BaseType) if (t.Name == "ScriptableEnum") return null;
                var so = ScriptableObject.Create(type);
                so.name = name;
                ctx.path[type] = so;
                FillFields(so, ctx);
                ctx.path.Remove(type);
                so.Enable();
                return so;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                var art = (Object)Cloner.New(type);
                art.name = name;
                return art;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false)) return null;
            var plain = Cloner.New(type);
            ctx.path[type] = plain;
            FillFields(plain, ctx);
            ctx.path.Remove(type);
            return plain;
        }

        internal static void Reset() => singletons.Clear();
    }
}
