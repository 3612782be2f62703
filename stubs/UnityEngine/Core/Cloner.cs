// Stand-in for Unity's object cloning behind Object.Instantiate (Unity engine, not available here): copies serialized state, remapping inner references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Assembly stubs = typeof(Object).Assembly;
        private static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(ScriptableObject), typeof(GameObject) };

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            switch (original)
            {
                case GameObject _:
                case Component _:
                    var srcGo = original as GameObject ?? ((Component)original).gameObject;
                    var clone = CloneHierarchy(srcGo, map);
                    foreach (var pair in map.ToList())
                        if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map);
                    clone.name = srcGo.name + "(Clone)";
                    var t = clone.transform;
                    if (parent == null || worldStays) { t.position = srcGo.transform.position; t.rotation = srcGo.transform.rotation; }
                    if (parent != null) t.SetParent(parent, worldStays);
                    if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
                    foreach (var g in Engine.Subtree(clone, true)) g.isAsset = false;
                    clone.activeSelfFlag = false;
                    clone.SetActive(srcGo.activeSelf);
                    return (Object)map[original];
                case ScriptableObject so:
                    var copy = ScriptableObject.Create(so.GetType());
                    map[so] = copy;
                    CopyFields(so, copy, so.GetType(), map);
                    copy.name = so.name + "(Clone)";
                    copy.Enable();
                    return copy;
                default:
                    var type = original.GetType();
                    var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { type }, null);
                    var obj = ctor != null ? (Object)ctor.Invoke(new object[] { original }) : (Object)New(type);
                    map[original] = obj;
                    if (ctor == null) CopyFields(original, obj, type, map);
                    obj.name = original.name + "(Clone)";
                    return obj;
            }
        }

        private static GameObject CloneHierarchy(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform, true) { activeSelfFlag = src.activeSelf, layer = src.layer, tag = src.tag, isPlaceholder = src.isPlaceholder };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.CopyValues(src.transform);
            foreach (var c in src.components)
            {
                if (c is Transform || !Object.IsAlive(c)) continue;
                var copy = (Component)New(c.GetType());
                go.Attach(copy);
                Engine.behaviours.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CloneHierarchy(child.gameObject, map);
                cc.transform.parentRef = go.transform;
                go.transform.children.Add(cc.transform);
            }
            Engine.Register(go);
            return go;
        }

        internal static object New(Type type)
        {
            if (type.IsValueType) return Activator.CreateInstance(type);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : FormatterServices.GetUninitializedObject(type);
        }

        internal static bool IsSerialized(FieldInfo f)
            => !f.IsStatic && !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(SerializeReference)));

        private static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
        {
            for (var t = type; t != null && !engineBases.Contains(t); t = t.BaseType)
            {
                bool all = t.Assembly == stubs;
                foreach (var f in t.GetFields(Inst))
                {
                    if (f.IsStatic || (!all && !IsSerialized(f))) continue;
                    if (TryCopy(f.GetValue(src), f.FieldType, map, all, out var v)) f.SetValue(dst, v);
                }
            }
            if (src is Behaviour b) ((Behaviour)dst).enabledFlag = b.enabled;
        }

        private static bool TryCopy(object value, Type type, Dictionary<object, object> map, bool all, out object result)
        {
            result = value;
            // A null is kept for every field here, whereas Unity's serializer replaces a null
            // field of a plain [Serializable] class type with a new instance when cloning.
            if (value == null) return true;
            if (typeof(Delegate).IsAssignableFrom(type)) return false;
            if (value is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            var vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string) return true;
            // Values reached more than once map to one copy, so shared references stay shared;
            // Unity's serializer copies plain [Serializable] class fields inline, giving each
            // reference its own copy unless the field is marked SerializeReference.
            if (map.TryGetValue(value, out var done)) { result = done; return true; }
            if (value is Array arr)
            {
                var et = vt.GetElementType();
                var copy = Array.CreateInstance(et, arr.Length);
                map[value] = copy;
                for (int i = 0; i < arr.Length; i++) if (TryCopy(arr.GetValue(i), et, map, all, out var e)) copy.SetValue(e, i);
                result = copy;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = vt.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(vt);
                map[value] = list;
                if (!typeof(Delegate).IsAssignableFrom(et))
                    foreach (var item in (IList)value) if (TryCopy(item, et, map, all, out var e)) list.Add(e);
                result = list;
                return true;
            }
            if (all && vt.Namespace == "System.Collections.Generic")
            {
                try { result = Activator.CreateInstance(vt, value); map[value] = result; return true; }
                catch (MissingMethodException) { return true; }
            }
            var serializable = vt.IsDefined(typeof(SerializableAttribute), false) || (vt.IsValueType && (vt.Namespace ?? "").StartsWith("UnityEngine"));
            if (!serializable) return all;
            if (vt.IsValueType && (vt.Namespace ?? "").StartsWith("UnityEngine")) return true;
            var obj = vt.IsValueType ? value : New(vt);
            if (!vt.IsValueType) map[value] = obj;
            CopyFields(value, obj, vt, map);
            result = obj;
            return true;
        }

        private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        }
    }
}
