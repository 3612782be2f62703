// Stand-in for UnityEngine.Resources (Unity engine, not available here): data assets read from JSON files under Resources/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private static List<string> index;

        private static string Root => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Get(path) as T;
        public static Object Load(string path, Type systemTypeInstance) => Get(path) is Object o && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var folder = (path ?? "").Trim('/');
            return Index().Where(p => folder.Length == 0 || p.StartsWith(folder + "/", StringComparison.Ordinal))
                .Select(Get).Where(o => o != null && systemTypeInstance.IsInstanceOfType(o)).ToArray();
        }

        private static List<string> Index()
        {
            if (index != null) return index;
            index = new List<string>();
            if (Directory.Exists(Root))
                foreach (var f in Directory.GetFiles(Root, "*.json", SearchOption.AllDirectories))
                    index.Add(f.Substring(Root.Length + 1, f.Length - Root.Length - 6).Replace('\\', '/'));
            index.Sort(StringComparer.Ordinal);
            return index;
        }

        /// <summary>
        /// Instead of loading a built asset, the first request for a path reads its JSON file,
        /// creates the type named by "$type" and caches it before setting fields, so a reference
        /// back to the same path finds this instance; a file naming no usable type logs an error
        /// and caches null.
        /// </summary>
        private static Object Get(string path)
        {
            path = (path ?? "").Trim('/');
            if (cache.TryGetValue(path, out var cached)) return cached;
            if (!Index().Contains(path)) return null;
            var json = JObject.Parse(File.ReadAllText(Path.Combine(Root, path + ".json")));
            var type = FindType((string)json["$type"]);
            if (type == null || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError($"Resources: '{path}' names no usable type ({json["$type"]})");
                return cache[path] = null;
            }
            var asset = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.Create(type) : (Object)Cloner.New(type);
            if (asset is ScriptableObject so) so.isAsset = true;
            asset.name = Path.GetFileName(path);
            cache[path] = asset;
            SetFields(asset, json);
            Placeholders.FillAsset(asset);
            (asset as ScriptableObject)?.Enable();
            return asset;
        }

        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (types.TryGetValue(name, out var t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null);
            return types[name] = t;
        }

        private static FieldInfo FindField(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                var f = t.GetField(name, Inst);
                if (f != null && !f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(SerializeReference)))) return f;
            }
            return null;
        }

        private static void SetFields(object target, JObject json)
        {
            foreach (var prop in json.Properties())
            {
                if (prop.Name == "$type") continue;
                var f = FindField(target.GetType(), prop.Name);
                if (f == null)
                {
                    if (!(target is Object && prop.Name == "name")) Debug.LogWarning($"Resources: {target.GetType().Name} has no serialized field '{prop.Name}'");
                    continue;
                }
                f.SetValue(target, Convert(prop.Value, f.FieldType, prop.Name));
            }
        }

        private static object Convert(JToken token, Type type, string name)
        {
            if (token == null || token.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            // Asset references are written as the asset's file name and resolved by FindAsset,
            // whereas Unity stores references by asset identifiers; a name with no matching asset
            // logs a warning and gives null.
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return FindAsset((string)token, type);
            // A prefab may name its component's own type: { "$type": "AccessoryItemPath" }.
            if (typeof(Object).IsAssignableFrom(type))
                return Placeholders.MakeArt(token is JObject art && FindType((string)art["$type"]) is Type own && type.IsAssignableFrom(own) ? own : type,
                    token.Type == JTokenType.String ? (string)token : name);
            if (type.IsEnum) return token.Type == JTokenType.String ? Enum.Parse(type, (string)token, true) : Enum.ToObject(type, (long)token);
            if (type.IsArray)
            {
                var et = type.GetElementType();
                var items = ((JArray)token).Select(t => Convert(t, et, name)).ToArray();
                var arr = Array.CreateInstance(et, items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var t in (JArray)token) list.Add(Convert(t, type.GetGenericArguments()[0], name));
                return list;
            }
            if (token is JObject obj && !type.IsPrimitive)
            {
                var actual = FindType((string)obj["$type"]) ?? type;
                var value = Cloner.New(actual);
                SetFields(value, obj);
                if (!actual.IsValueType) Placeholders.FillAsset(value);
                return value;
            }
            return token.ToObject(type);
        }

        // A scene's reference to a data asset: the asset whose name matches the field's name (case and spaces aside).
        internal static Object FindByFieldName(Type type, string fieldName)
        {
            string Key(string n) => new string(n.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
            var key = Key(fieldName);
            return Index().Where(p => Key(Path.GetFileName(p)) == key).Select(Get).FirstOrDefault(o => o != null && type.IsInstanceOfType(o));
        }

        private static Object FindAsset(string assetName, Type type)
        {
            foreach (var p in Index())
                if (Path.GetFileName(p) == assetName && Get(p) is Object o && type.IsInstanceOfType(o)) return o;
            Debug.LogWarning($"Resources: no {type.Name} asset named '{assetName}'");
            return null;
        }
    }
}
