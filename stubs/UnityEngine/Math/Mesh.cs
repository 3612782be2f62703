// Stand-in for UnityEngine.Mesh and MeshFilter (Unity engine, not available here): a mesh data holder with Unity's recalculations.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = Array.Empty<Vector3>();
        private Vector3[] m_Normals = Array.Empty<Vector3>();
        private Vector4[] m_Tangents = Array.Empty<Vector4>();
        private Color[] m_Colors = Array.Empty<Color>();
        private readonly Vector2[][] m_UVs = new Vector2[8][];
        private List<int[]> m_SubMeshes = new List<int[]> { Array.Empty<int>() };
        private Bounds m_Bounds;
        internal Component owner;
        private int[] m_AllTriangles;

        public Mesh()
        {
            for (int i = 0; i < m_UVs.Length; i++) m_UVs[i] = Array.Empty<Vector2>();
        }

        // Instantiate(mesh) copies through this; the arrays are never changed in place, so sharing them is safe.
        private Mesh(Mesh source)
        {
            name = source.name;
            m_Vertices = source.m_Vertices;
            m_Normals = source.m_Normals;
            m_Tangents = source.m_Tangents;
            m_Colors = source.m_Colors;
            m_Bounds = source.m_Bounds;
            Array.Copy(source.m_UVs, m_UVs, m_UVs.Length);
            m_SubMeshes = new List<int[]>(source.m_SubMeshes);
        }

        internal Mesh Copy(string copyName, Component newOwner) => new Mesh(this) { name = copyName, owner = newOwner };

        public int vertexCount => m_Vertices.Length;
        public Bounds bounds { get => m_Bounds; set => m_Bounds = value; }

        public int subMeshCount
        {
            get => m_SubMeshes.Count;
            set
            {
                m_AllTriangles = null;
                while (m_SubMeshes.Count < value) m_SubMeshes.Add(Array.Empty<int>());
                if (value >= 1 && m_SubMeshes.Count > value) m_SubMeshes.RemoveRange(value, m_SubMeshes.Count - value);
            }
        }

        public Vector3[] vertices
        {
            get => (Vector3[])m_Vertices.Clone();
            set
            {
                m_Vertices = (Vector3[])(value ?? Array.Empty<Vector3>()).Clone();
                RecalculateBounds();
            }
        }

        public Vector3[] normals { get => (Vector3[])m_Normals.Clone(); set => m_Normals = Checked(value); }
        public Vector4[] tangents { get => (Vector4[])m_Tangents.Clone(); set => m_Tangents = Checked(value); }
        public Color[] colors { get => (Color[])m_Colors.Clone(); set => m_Colors = Checked(value); }

        public Color32[] colors32
        {
            get => m_Colors.Select(c => (Color32)c).ToArray();
            set => m_Colors = Checked(value?.Select(c => (Color)c).ToArray());
        }

        public Vector2[] uv { get => GetUV(0); set => m_UVs[0] = Checked(value); }

        // Read-only views for the physics queries (no copies).
        internal Vector3[] VerticesRef => m_Vertices;
        internal Vector2[] UVRef => m_UVs[0];
        internal int[] TrianglesRef => m_AllTriangles ?? (m_AllTriangles = m_SubMeshes.SelectMany(s => s).ToArray());

        public int[] triangles
        {
            get => (int[])TrianglesRef.Clone();
            set
            {
                int[] t = (int[])(value ?? Array.Empty<int>()).Clone();
                CheckIndices(t);
                m_SubMeshes = new List<int[]> { t };
                m_AllTriangles = null;
                RecalculateBounds();
            }
        }

        private Vector2[] GetUV(int channel) => (Vector2[])m_UVs[channel].Clone();

        private T[] Checked<T>(T[] values)
        {
            values = values ?? Array.Empty<T>();
            if (values.Length != 0 && values.Length != m_Vertices.Length)
                throw new ArgumentException($"Mesh.{typeof(T).Name}: the supplied array needs to be the same size as the Mesh.vertices array.");
            return (T[])values.Clone();
        }

        private void CheckIndices(int[] indices, int baseVertex = 0)
        {
            foreach (int i in indices)
                if (i + baseVertex < 0 || i + baseVertex >= m_Vertices.Length)
                    throw new ArgumentException("Mesh.triangles: some indices are referencing out of bounds vertices.");
        }

        public void SetVertices(List<Vector3> inVertices) => vertices = inVertices.ToArray();
        public void SetVertices(Vector3[] inVertices) => vertices = inVertices;
        public void SetNormals(List<Vector3> inNormals) => normals = inNormals.ToArray();
        public void SetColors(List<Color> inColors) => colors = inColors.ToArray();
        public void SetColors(Color[] inColors) => colors = inColors;
        public void SetUVs(int channel, List<Vector2> uvs) => m_UVs[channel] = Checked(uvs.ToArray());
        public void SetUVs(int channel, Vector2[] uvs) => m_UVs[channel] = Checked(uvs);

        public void SetTriangles(int[] triangles, int submesh) => SetTriangles(triangles, 0, triangles.Length, submesh, true, 0);
        public void SetTriangles(List<int> triangles, int submesh) => SetTriangles(triangles.ToArray(), submesh);

        public void SetTriangles(int[] triangles, int trianglesStart, int trianglesLength, int submesh, bool calculateBounds = true, int baseVertex = 0)
        {
            if (submesh < 0 || submesh >= m_SubMeshes.Count) throw new IndexOutOfRangeException("Mesh.SetTriangles: submesh index out of bounds.");
            int[] t = new int[trianglesLength];
            for (int i = 0; i < trianglesLength; i++) t[i] = triangles[trianglesStart + i] + baseVertex;
            CheckIndices(t);
            m_SubMeshes[submesh] = t;
            m_AllTriangles = null;
            if (calculateBounds) RecalculateBounds();
        }

        public void Clear() => Clear(true);

        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = Array.Empty<Vector3>();
            m_Normals = Array.Empty<Vector3>();
            m_Tangents = Array.Empty<Vector4>();
            m_Colors = Array.Empty<Color>();
            for (int i = 0; i < m_UVs.Length; i++) m_UVs[i] = Array.Empty<Vector2>();
            m_SubMeshes = new List<int[]> { Array.Empty<int>() };
            m_AllTriangles = null;
            m_Bounds = default;
        }

        /// <summary>
        /// The body is empty here. In Unity this call only hints that the mesh will be updated
        /// often and changes none of its data, so the stub loses nothing visible.
        /// </summary>
        public void MarkDynamic()
        {
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                m_Bounds = default;
                return;
            }
            // Unity bounds only the vertices that the index buffers use, when there are indices.
            int[] used = TrianglesRef;
            IEnumerable<Vector3> points = used.Length > 0 ? used.Select(i => m_Vertices[i]) : m_Vertices;
            Vector3 min = Vector3.positiveInfinity, max = Vector3.negativeInfinity;
            foreach (var p in points)
            {
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
            m_Bounds = new Bounds((min + max) * 0.5f, max - min);
        }

        public void RecalculateNormals()
        {
            var n = new Vector3[m_Vertices.Length];
            foreach (var tris in m_SubMeshes)
            {
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                    // Area-weighted face normal (Unity's winding: clockwise faces the viewer).
                    Vector3 fn = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                    n[a] += fn;
                    n[b] += fn;
                    n[c] += fn;
                }
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }

        public void RecalculateTangents()
        {
            int count = m_Vertices.Length;
            var tan = new Vector3[count];
            var bit = new Vector3[count];
            Vector2[] uv0 = m_UVs[0];
            if (uv0.Length == count)
            {
                foreach (var tris in m_SubMeshes)
                {
                    for (int i = 0; i + 2 < tris.Length; i += 3)
                    {
                        int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                        Vector3 e1 = m_Vertices[b] - m_Vertices[a], e2 = m_Vertices[c] - m_Vertices[a];
                        Vector2 d1 = uv0[b] - uv0[a], d2 = uv0[c] - uv0[a];
                        float det = d1.x * d2.y - d2.x * d1.y;
                        if (Math.Abs(det) < 1e-12f) continue;
                        float r = 1f / det;
                        Vector3 sdir = (e1 * d2.y - e2 * d1.y) * r, tdir = (e2 * d1.x - e1 * d2.x) * r;
                        tan[a] += sdir; tan[b] += sdir; tan[c] += sdir;
                        bit[a] += tdir; bit[b] += tdir; bit[c] += tdir;
                    }
                }
            }
            var result = new Vector4[count];
            for (int i = 0; i < count; i++)
            {
                Vector3 n = m_Normals.Length == count ? m_Normals[i] : Vector3.up;
                Vector3 t = (tan[i] - n * Vector3.Dot(n, tan[i])).normalized;
                if (t.sqrMagnitude < 0.5f) t = Vector3.Cross(n, Math.Abs(n.x) < 0.9f ? Vector3.right : Vector3.up).normalized;
                float w = Vector3.Dot(Vector3.Cross(n, t), bit[i]) < 0f ? -1f : 1f;
                result[i] = new Vector4(t.x, t.y, t.z, w);
            }
            m_Tangents = result;
        }
    }

    public sealed class MeshFilter : Component
    {
        private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get => m_Mesh;
            set => m_Mesh = value;
        }

        // Like Unity, reading mesh gives this filter its own copy of the shared mesh the first time.
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null) m_Mesh = new Mesh { owner = this };
                else if (m_Mesh.owner != this) m_Mesh = m_Mesh.Copy(m_Mesh.name + " Instance", this);
                return m_Mesh;
            }
            set => sharedMesh = value;
        }
    }
}
