// The game's Framework library (missing from the commit): JSON save format, built on Newtonsoft.Json for parsing and printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Framework
{
    /// <summary>
    /// A named value that InsertField places into a JSONObject at a chosen position.
    /// </summary>
    public class JSONField
    {
        public string Name { get; }
        public JToken Value { get; }

        public JSONField(string name, JToken value)
        {
            Name = name;
            // A null value is kept as an explicit JSON null token, so the field still appears in
            // the output.
            Value = value ?? JValue.CreateNull();
        }
    }

    /// <summary>
    /// Wraps one Newtonsoft JObject; the serializer and deserializer read and build it through the
    /// internal Data field.
    /// </summary>
    public class JSONObject
    {
        internal readonly JObject Data;

        internal JSONObject(JObject data) => Data = data;

        // Throws on text that is not one well-formed JSON object.
        public JSONObject(string json)
        {
            // DateParseHandling.None keeps date-like strings as plain strings rather than turning
            // them into dates, so they read back exactly as written.
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                Data = JObject.Load(reader);
                // After Load the reader sits on the object's closing brace; any further token
                // means trailing content such as a second object.
                if (reader.Read())
                    throw new JsonReaderException("Unexpected content after the JSON object.");
            }
        }

        /// <summary>
        /// Reading a missing name gives null rather than throwing; setting adds the property or
        /// replaces its value.
        /// </summary>
        public JToken this[string name]
        {
            get => Data[name];
            set => Data[name] = value;
        }

        /// <summary>
        /// Adds or moves a property to a position. Any old property of that name is removed first,
        /// then the index is clamped to the new count: with a, b, c, inserting b at 5 removes b,
        /// clamps 5 to 2 and gives a, c, b.
        /// </summary>
        public void InsertField(JSONField field, int index)
        {
            Data.Remove(field.Name);
            ((IList<JToken>)Data).Insert(Math.Min(index, Data.Count), new JProperty(field.Name, field.Value));
        }

        /// <summary>
        /// Returns false, with value left at its default, when the name is absent, holds JSON null
        /// or cannot be converted to T.
        /// </summary>
        public bool TryGetFieldValue<T>(string name, out T value)
        {
            value = default;
            if (!Data.TryGetValue(name, out var token) || token.Type == JTokenType.Null)
                return false;
            try
            {
                value = token.ToObject<T>();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Indented when pretty is set, otherwise all on one line.
        /// </summary>
        public string GetJSONString(bool pretty) => Data.ToString(pretty ? Formatting.Indented : Formatting.None);
    }

    /// Fields: public or [SerializeField], not [NonSerialized]. Assets (ScriptableObjects) are written by name,
    /// other engine objects are left out, enums by name, dictionaries as objects keyed by the key's text,
    /// a class value whose type differs from the declared one carries "$type".
    internal static class JSONFormat
    {
        /// <summary>
        /// Lists the fields to save. With statics false it walks from the type up to, but not
        /// including, object or ValueType, inserting each at the front so base-class fields come
        /// first. With statics true the loop stops after the type itself. Constants, readonly
        /// fields, delegates and engine objects other than ScriptableObjects are skipped.
        /// </summary>
        internal static IEnumerable<FieldInfo> Fields(Type type, bool statics)
        {
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | (statics ? BindingFlags.Static : BindingFlags.Instance);
            var types = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType) && !(statics && t != type); t = t.BaseType)
                types.Insert(0, t);
            return types.SelectMany(t => t.GetFields(flags)).Where(f => !f.IsLiteral && !f.IsInitOnly && !f.IsNotSerialized
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                && (!typeof(Object).IsAssignableFrom(f.FieldType) || typeof(ScriptableObject).IsAssignableFrom(f.FieldType)));
        }

        /// <summary>
        /// Enums are handled before this check by both Write and Read.
        /// </summary>
        internal static bool IsSimple(Type t) => t.IsPrimitive || t == typeof(string) || t == typeof(decimal);

        /// <summary>
        /// Gives an array's element type, or the last generic argument of the given generic
        /// interface (the value type for IDictionary&lt;,&gt;), falling back to object when neither
        /// applies.
        /// </summary>
        internal static Type ElementType(Type t, Type generic)
        {
            if (t.IsArray)
                return t.GetElementType();
            var i = t.IsGenericType && t.GetGenericTypeDefinition() == generic ? t : t.GetInterfaces().FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == generic);
            return i?.GetGenericArguments().Last() ?? typeof(object);
        }

        /// <summary>
        /// Takes the first loaded assembly that knows the full type name; null when none does.
        /// </summary>
        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }
    }

    public class JSONSerializer
    {
        public class Config
        {
            public bool SerializeObjectReferences;
        }

        private Config _config;

        /// <summary>
        /// A null config is replaced by a default one.
        /// </summary>
        public void BeginSerialization(Config config) => _config = config ?? new Config();

        public void EndSerialization() => _config = null;

        /// <summary>
        /// The root is written against its own runtime type, so it never gets a "$type" entry.
        /// </summary>
        public JSONObject Serialize(object obj) => new JSONObject((JObject)Write(obj, obj.GetType()));

        public JSONObject SerializeStaticFields(Type type) => new JSONObject(WriteFields(null, type, true));

        /// <summary>
        /// Each listed field is written even when its value is null, so the output names every
        /// field.
        /// </summary>
        private JObject WriteFields(object obj, Type type, bool statics)
        {
            var json = new JObject();
            foreach (var field in JSONFormat.Fields(type, statics))
                json[field.Name] = Write(field.GetValue(obj), field.FieldType);
            return json;
        }

        private JToken Write(object value, Type declared)
        {
            if (value == null)
                return JValue.CreateNull();
            // Unity's overloaded equality makes a destroyed asset compare equal to null, so it is
            // written as null, like any non-asset engine object.
            if (value is Object asset)
                return asset != null && asset is ScriptableObject ? new JValue(asset.name) : JValue.CreateNull();
            var type = value.GetType();
            if (type.IsEnum)
                return new JValue(value.ToString());
            if (JSONFormat.IsSimple(type))
                return new JValue(value);
            // Dictionaries are checked before lists; values are written against the dictionary's
            // value type, so "$type" appears only on subclassed values.
            if (value is IDictionary dictionary)
            {
                var json = new JObject();
                var valueType = JSONFormat.ElementType(type, typeof(IDictionary<,>));
                foreach (DictionaryEntry entry in dictionary)
                {
                    // A key whose asset was destroyed comes back null and that entry is dropped.
                    var key = Key(entry.Key);
                    if (key != null)
                        json[key] = Write(entry.Value, valueType);
                }
                return json;
            }
            if (value is IList list)
            {
                var elementType = JSONFormat.ElementType(type, typeof(IList<>));
                return new JArray(list.Cast<object>().Select(e => Write(e, elementType)));
            }
            // Structs never get "$type"; a class gets it when its runtime type differs from the
            // declared one, placed first in the object by AddFirst.
            var result = WriteFields(value, type, false);
            if (!type.IsValueType && type != declared)
                result.AddFirst(new JProperty("$type", type.FullName));
            return result;
        }

        /// <summary>
        /// Invariant culture keeps number keys such as 1.5 from being written as "1,5" under
        /// locales with a decimal comma.
        /// </summary>
        private static string Key(object key)
        {
            if (key is Object asset)
                return asset != null ? asset.name : null;
            return key is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : key.ToString();
        }
    }

    public class JSONDeserializer
    {
        public void BeginDeserialization()
        {
        }

        public void EndDeserialization()
        {
        }

        /// <summary>
        /// Reads the whole object against T; a "$type" entry may pick a subtype of T.
        /// </summary>
        public T Deserialize<T>(JSONObject json) => (T)Read(json.Data, typeof(T));

        public void DeserializeStaticFields(Type type, JSONObject json) => ReadFields(null, type, json.Data, true);

        /// <summary>
        /// Fields absent from the JSON keep the value they already had (from Create, or the current
        /// static value), so older saves without newer fields still load.
        /// </summary>
        private void ReadFields(object obj, Type type, JObject json, bool statics)
        {
            foreach (var field in JSONFormat.Fields(type, statics))
            {
                if (json.TryGetValue(field.Name, out var token))
                    field.SetValue(obj, Read(token, field.FieldType));
            }
        }

        private object Read(JToken token, Type type)
        {
            // Nullable<X> is unwrapped so a JSON null gives null, while a plain value type gets
            // its zero value.
            var underlying = Nullable.GetUnderlyingType(type);
            if (token == null || token.Type == JTokenType.Null)
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            type = underlying ?? type;
            if (typeof(Object).IsAssignableFrom(type))
                return FindAsset(type, (string)token);
            // An enum name the type does not have gives the enum's zero value.
            if (type.IsEnum)
                return ParseEnum(type, (string)token) ?? Activator.CreateInstance(type);
            if (JSONFormat.IsSimple(type))
                return token.ToObject(type);
            if (type.IsArray)
            {
                var elements = (JArray)token;
                var array = Array.CreateInstance(type.GetElementType(), elements.Count);
                for (int i = 0; i < elements.Count; i++)
                    array.SetValue(Read(elements[i], type.GetElementType()), i);
                return array;
            }
            // Key and value types come from the type's own generic arguments, so only generic
            // dictionaries are read this way.
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                var dictionary = (IDictionary)Create(type);
                var args = type.GetGenericArguments();
                foreach (var property in ((JObject)token).Properties())
                {
                    var key = ReadKey(property.Name, args[0]);
                    // Keys that name no asset or enum member read as null and are skipped.
                    if (key != null)
                        dictionary[key] = Read(property.Value, args[1]);
                }
                return dictionary;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                var list = (IList)Create(type);
                var elementType = JSONFormat.ElementType(type, typeof(IList<>));
                foreach (var element in (JArray)token)
                    list.Add(Read(element, elementType));
                return list;
            }
            var json = (JObject)token;
            // "$type" is used only when the named type loads and fits the declared type; otherwise
            // the declared type stays.
            if (json["$type"] is JValue typeName)
            {
                var actual = JSONFormat.FindType((string)typeName);
                if (actual != null && type.IsAssignableFrom(actual))
                    type = actual;
            }
            // An abstract or interface type with no usable "$type" reads as null.
            if (type.IsAbstract || type.IsInterface)
                return null;
            var obj = Create(type);
            ReadFields(obj, type, json, false);
            return obj;
        }

        private static object ReadKey(string key, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
                return FindAsset(type, key);
            if (type.IsEnum)
                return ParseEnum(type, key);
            return Convert.ChangeType(key, type, CultureInfo.InvariantCulture);
        }

        // A name the enum no longer has reads as null (a field then gets the default, a dictionary entry is dropped).
        private static object ParseEnum(Type type, string name)
        {
            try
            {
                return Enum.Parse(type, name);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        // A missing asset reads as null.
        private static Object FindAsset(Type type, string name)
        {
            if (name == null)
                return null;
            if (typeof(ScriptableEnum).IsAssignableFrom(type))
                return ScriptableEnum.GetValue(type, name);
            if (typeof(ScriptableObject).IsAssignableFrom(type))
                return Resources.LoadAll<ScriptableObject>("").FirstOrDefault(a => type.IsInstanceOfType(a) && a.name == name);
            return null;
        }

        // Built through the parameterless constructor (private too), so field initialisers and constructors run.
        private static object Create(Type type)
        {
            // Value types always go through Activator; a class with no parameterless constructor
            // is made uninitialised, so its initialisers do not run and fields missing from the
            // JSON stay zero or null.
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return FormatterServices.GetUninitializedObject(type);
        }
    }
}
