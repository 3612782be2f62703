// Stand-in for UnityEngine.Material and Shader (Unity engine, not available here): a material is a table of named shader properties.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        private static readonly List<string> s_Names = new List<string>();
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        // No shader sources ship here: every name finds a shader object of that name.
        public static Shader Find(string name)
        {
            if (!s_Shaders.TryGetValue(name, out var shader)) s_Shaders[name] = shader = new Shader { name = name };
            return shader;
        }

        public static int PropertyToID(string name)
        {
            lock (s_Ids)
            {
                if (!s_Ids.TryGetValue(name, out int id))
                {
                    s_Ids[name] = id = s_Ids.Count + 1;
                    s_Names.Add(name);
                }
                return id;
            }
        }

        internal static string IdToName(int id)
        {
            lock (s_Ids) return id >= 1 && id <= s_Names.Count ? s_Names[id - 1] : "#" + id;
        }

    }

    public class Material : Object
    {
        private readonly Dictionary<int, object> m_Props = new Dictionary<int, object>();
        private readonly HashSet<string> m_Keywords = new HashSet<string>();
        private static readonly int MainTex = Shader.PropertyToID("_MainTex");
        private static readonly int ColorId = Shader.PropertyToID("_Color");
        internal object owner;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            CopyPropertiesFromMaterial(source);
            name = source.name;
        }

        internal Material()
        {
        }

        public Shader shader { get; set; }
        public bool enableInstancing { get; set; }

        public Color color { get => GetColor(ColorId); set => SetColor(ColorId, value); }
        public Texture mainTexture { get => GetTexture(MainTex); set => SetTexture(MainTex, value); }
        public Vector2 mainTextureScale { get => GetTextureScale(MainTex); set => SetTextureScale(MainTex, value); }

        private T Get<T>(int id, T fallback) => m_Props.TryGetValue(id, out object v) && v is T t ? t : fallback;

        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => m_Props[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int nameID) => m_Props.TryGetValue(nameID, out object v) && v is int i ? i : Get(nameID, 0f);
        public void SetInt(string name, int value) => SetInt(Shader.PropertyToID(name), value);
        public void SetInt(int nameID, int value) => m_Props[nameID] = (float)value;
        public void SetColor(string name, Color value) => SetColor(Shader.PropertyToID(name), value);
        public void SetColor(int nameID, Color value) => m_Props[nameID] = value;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));
        public Color GetColor(int nameID) => m_Props.TryGetValue(nameID, out object v) && v is Vector4 vec ? (Color)vec : Get(nameID, default(Color));
        public void SetVector(string name, Vector4 value) => SetVector(Shader.PropertyToID(name), value);
        public void SetVector(int nameID, Vector4 value) => m_Props[nameID] = value;
        public void SetTexture(string name, Texture value) => SetTexture(Shader.PropertyToID(name), value);
        public void SetTexture(int nameID, Texture value) => m_Props[nameID] = value;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));
        public Texture GetTexture(int nameID) => Get<Texture>(nameID, null);

        // Texture scale and offset live in the "<name>_ST" vector, as in Unity's shaders.
        private Vector4 GetST(int nameID) => Get(StId(nameID), new Vector4(1f, 1f, 0f, 0f));
        private static int StId(int nameID) => Shader.PropertyToID(Shader.IdToName(nameID) + "_ST");

        public void SetTextureScale(string name, Vector2 value) => SetTextureScale(Shader.PropertyToID(name), value);

        public void SetTextureScale(int nameID, Vector2 value)
        {
            Vector4 st = GetST(nameID);
            m_Props[StId(nameID)] = new Vector4(value.x, value.y, st.z, st.w);
        }

        public Vector2 GetTextureScale(string name) => GetTextureScale(Shader.PropertyToID(name));
        public Vector2 GetTextureScale(int nameID) => GetST(nameID);

        public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);

        public void CopyPropertiesFromMaterial(Material mat)
        {
            shader = mat.shader;
            enableInstancing = mat.enableInstancing;
            m_Props.Clear();
            m_Keywords.Clear();
            CopyMatchingPropertiesFromMaterial(mat);
            m_Keywords.UnionWith(mat.m_Keywords);
        }

        // Stand-in shaders declare whatever their materials set, so every property of the source matches.
        public void CopyMatchingPropertiesFromMaterial(Material mat)
        {
            foreach (var kv in mat.m_Props) m_Props[kv.Key] = kv.Value;
        }

        internal Material Instance(object newOwner) => new Material(this) { name = name + " (Instance)", owner = newOwner };
    }
}
