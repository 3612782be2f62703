// Stand-in for Unity's native object registry and message dispatch (Unity engine, not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> behaviours = new List<Component>();
        internal static readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();
        private static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        private class Invocation { public MonoBehaviour target; public string method; public float at; }

        internal static bool Live(Object o) => Object.IsAlive(o);

        internal static void Register(GameObject go) => gameObjects.Add(go);
        internal static IEnumerable<GameObject> AllGameObjects() => gameObjects.Where(g => !g.destroyed && !g.isAsset);
        internal static int RootIndex(Transform t) => gameObjects.Where(g => !g.destroyed && g.transform.parentRef == null).ToList().IndexOf(t.gameObject);

        // Messages
        internal static MethodInfo FindMethod(Type type, string name, int args = 0)
        {
            var key = (type, name, args);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(Component) && m == null; t = t.BaseType)
                m = t.GetMethods(Inst | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            return methodCache[key] = m;
        }

        internal static object Call(Object target, string message, params object[] args)
        {
            var m = FindMethod(target.GetType(), message, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target); }
            catch (Exception e) { Debug.LogException(e, target); }
            return null;
        }

        internal static bool HasMessage(Component c, string message) => FindMethod(c.GetType(), message) != null;

        // Components and lifecycle
        internal static bool RequiresRect(Type t) => t.GetCustomAttributes<RequireComponent>(true).Any(r => r.Types.Any(x => x != null && typeof(RectTransform).IsAssignableFrom(x)));

        internal static Component AddComponent(GameObject go, Type type, bool activate = true)
        {
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) { Debug.LogError($"Cannot add component of type '{type}'"); return null; }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.transform is RectTransform)) go.ReplaceTransform(new RectTransform());
                return go.transform;
            }
            foreach (var req in type.GetCustomAttributes<RequireComponent>(true))
                foreach (var r in req.Types)
                    if (r != null && !r.IsAbstract && go.Own(r) == null) AddComponent(go, r);
            var c = (Component)Activator.CreateInstance(type, true);
            go.Attach(c);
            behaviours.Add(c);
            if (activate && go.Running) Activate(c);
            return c;
        }

        internal static void Activate(Component c)
        {
            if (!Live(c) || c is Transform) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
                if (!Live(c) || !c.go.Running) return;
            }
            if (c.EnabledSelf && !c.enabledState)
            {
                c.enabledState = true;
                Call(c, "OnEnable");
            }
        }

        private static void Deactivate(Component c, bool stopCoroutines)
        {
            if (c.enabledState)
            {
                c.enabledState = false;
                Call(c, "OnDisable");
            }
            if (stopCoroutines && c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || !b.go.Running || b.destroyed) return;
            if (b.EnabledSelf) Activate(b);
            else Deactivate(b, false);
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go, bool includeInactive)
        {
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                if (includeInactive || child.gameObject.activeSelf)
                    foreach (var g in Subtree(child.gameObject, includeInactive)) yield return g;
        }

        internal static void PropagateActive(GameObject go, bool active)
        {
            if (go.isAsset) return;
            foreach (var g in Subtree(go, false).ToList())
            {
                if (g.destroyed || g.activeInHierarchy != active) continue;
                foreach (var c in g.components.ToArray())
                    if (active) Activate(c); else Deactivate(c, true);
            }
        }

        // Queries
        internal static IEnumerable<Component> InChildren(GameObject go, Type type, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) yield break;
            foreach (var g in Subtree(go, includeInactive))
                foreach (var c in g.components)
                    if (Live(c) && type.IsInstanceOfType(c)) yield return c;
        }

        internal static IEnumerable<Component> InParent(GameObject go, Type type, bool includeInactive)
        {
            for (var t = go.transform; t != null; t = t.parentRef)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (var c in t.gameObject.components)
                    if (Live(c) && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static IEnumerable<Object> Find(Type type, bool includeInactive)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
                return scriptableObjects.Where(s => Live(s) && type.IsInstanceOfType(s)).ToList();
            if (type == typeof(GameObject))
                return AllGameObjects().Where(g => includeInactive || g.activeInHierarchy).ToList();
            var list = new List<Object>();
            foreach (var g in AllGameObjects())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (var c in g.components)
                    if (Live(c) && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list;
        }

        // Destroy
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (pendingDestroy.Any(p => ReferenceEquals(p.obj, obj))) return;
            pendingDestroy.Add((obj, Time.time + delay));
        }

        internal static void FlushDestroys()
        {
            var due = pendingDestroy.Where(p => p.at <= Time.time).ToList();
            pendingDestroy.RemoveAll(p => p.at <= Time.time);
            foreach (var (obj, _) in due) if (Live(obj)) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            switch (obj)
            {
                case GameObject go:
                    var all = Subtree(go, true).ToList();
                    foreach (var g in all)
                        foreach (var c in g.components.ToArray())
                            if (!(c is Transform)) Deactivate(c, true);
                    foreach (var g in all)
                        foreach (var c in g.components.ToArray())
                            if (!(c is Transform)) DestroyComponent(c);
                    go.transform.parentRef?.children.Remove(go.transform);
                    go.transform.parentRef = null;
                    foreach (var g in all)
                    {
                        g.destroyed = true;
                        foreach (var c in g.components) c.destroyed = true;
                        gameObjects.Remove(g);
                    }
                    break;
                case Component c:
                    Deactivate(c, true);
                    DestroyComponent(c);
                    c.go?.components.Remove(c);
                    break;
                case ScriptableObject so:
                    Call(so, "OnDisable");
                    Call(so, "OnDestroy");
                    so.destroyed = true;
                    scriptableObjects.Remove(so);
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
            behaviours.Remove(c);
            invokes.RemoveAll(i => ReferenceEquals(i.target, c));
        }

        // Invoke
        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
            => invokes.Add(new Invocation { target = target, method = method, at = Time.time + delay });

        internal static void CancelInvoke(MonoBehaviour target, string method)
            => invokes.RemoveAll(i => ReferenceEquals(i.target, target) && i.method == method);

        internal static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (Live(i.target) && i.target.go.Running) Call(i.target, i.method);
            }
        }

        // Per-frame phases
        internal static void RunStarts()
        {
            foreach (var c in behaviours.ToArray())
            {
                if (c.started || !c.enabledState || !Live(c)) continue;
                c.started = true;
                var r = Call(c, "Start");
                if (r is System.Collections.IEnumerator e && c is MonoBehaviour mb && mb.go.Running) mb.StartCoroutine(e);
            }
        }

        internal static void RunMessage(string message)
        {
            foreach (var c in behaviours.ToArray())
                if (c.started && c.enabledState && Live(c) && HasMessage(c, message)) Call(c, message);
        }

        internal static void Broadcast(string message)
        {
            foreach (var c in behaviours.ToArray())
                if (Live(c) && c.awoken) Call(c, message);
        }

        internal static void DestroyAll(bool keepDontDestroy)
        {
            foreach (var g in gameObjects.Where(g => g.transform.parentRef == null && !g.isAsset && !(keepDontDestroy && g.keepOnLoad)).ToList())
                if (Live(g)) DestroyNow(g);
            if (keepDontDestroy) return;
            foreach (var so in scriptableObjects.Where(s => !s.isAsset).ToList()) DestroyNow(so);
            gameObjects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); invokes.Clear();
        }
    }
}
