// Stand-in for UnityEngine.Renderer and its kinds (Unity engine, not available here): renderer state and world bounds; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_Materials = Array.Empty<Material>();

        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public uint renderingLayerMask { get; set; } = 1;
        public Matrix4x4 localToWorldMatrix => transform.localToWorldMatrix;

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                else m_Materials = (Material[])m_Materials.Clone();
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get => (Material[])m_Materials.Clone();
            set => m_Materials = (Material[])(value ?? Array.Empty<Material>()).Clone();
        }

        // Like Unity, reading material(s) gives this renderer its own copies of the shared materials.
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) return null;
                MakeOwned(0);
                return m_Materials[0];
            }
            set => sharedMaterial = value;
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++) MakeOwned(i);
                return (Material[])m_Materials.Clone();
            }
            set => sharedMaterials = value;
        }

        private void MakeOwned(int i)
        {
            Material m = m_Materials[i];
            if (m != null && m.owner != this) m_Materials[i] = m.Instance(this);
        }

        public Bounds bounds
        {
            get
            {
                if (!TryGetLocalBounds(out Bounds local)) return new Bounds(transform.position, Vector3.zero);
                return TransformBounds(transform.localToWorldMatrix, local);
            }
        }

        internal virtual bool TryGetLocalBounds(out Bounds local)
        {
            local = default;
            return false;
        }

        internal static Bounds TransformBounds(Matrix4x4 m, Bounds b)
        {
            Vector3 c = m.MultiplyPoint3x4(b.center), e = b.extents;
            var ext = new Vector3(
                Math.Abs(m.m00) * e.x + Math.Abs(m.m01) * e.y + Math.Abs(m.m02) * e.z,
                Math.Abs(m.m10) * e.x + Math.Abs(m.m11) * e.y + Math.Abs(m.m12) * e.z,
                Math.Abs(m.m20) * e.x + Math.Abs(m.m21) * e.y + Math.Abs(m.m22) * e.z);
            return new Bounds(c, ext * 2f);
        }
    }

    public class MeshRenderer : Renderer
    {
        internal override bool TryGetLocalBounds(out Bounds local)
        {
            Mesh mesh = GetComponent<MeshFilter>()?.sharedMesh;
            local = mesh != null ? mesh.bounds : default;
            return mesh != null;
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        private readonly Dictionary<int, float> m_Weights = new Dictionary<int, float>();

        public Mesh sharedMesh { get; set; }

        /// <summary>
        /// Weights are only stored here and no mesh is deformed, whereas Unity applies them to the
        /// shape of the skinned mesh.
        /// </summary>
        public void SetBlendShapeWeight(int index, float value) => m_Weights[index] = value;

        internal override bool TryGetLocalBounds(out Bounds local)
        {
            local = sharedMesh != null ? sharedMesh.bounds : default;
            return sharedMesh != null;
        }
    }

    public class SpriteRenderer : Renderer
    {
        private Vector2? m_Size;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        public Vector2 size
        {
            get => m_Size ?? (sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero);
            set => m_Size = value;
        }

        internal override bool TryGetLocalBounds(out Bounds local)
        {
            local = sprite != null ? sprite.bounds : default;
            return sprite != null;
        }
    }

    public enum LineTextureMode { Stretch, Tile, DistributePerSegment, RepeatPerSegment, Static }

    /// <summary>
    /// Positions are taken as world points, as Unity's LineRenderer does with its default
    /// useWorldSpace of true; this stub has no useWorldSpace, so a line in local space cannot be
    /// set up.
    /// </summary>
    public class LineRenderer : Renderer
    {
        private Vector3[] m_Positions = Array.Empty<Vector3>();

        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public LineTextureMode textureMode { get; set; }
        public Vector2 textureScale { get; set; } = Vector2.one;

        public int positionCount
        {
            get => m_Positions.Length;
            set => Array.Resize(ref m_Positions, Math.Max(0, value));
        }

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;

        public void SetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, m_Positions.Length);
            Array.Copy(positions, m_Positions, n);
        }

        internal override bool TryGetLocalBounds(out Bounds local)
        {
            local = default;
            if (m_Positions.Length == 0) return false;
            var pts = m_Positions.Select(p => transform.InverseTransformPoint(p)).ToArray();
            local = new Bounds(pts[0], Vector3.zero);
            foreach (var p in pts) local.Encapsulate(p);
            return true;
        }
    }

    /// <summary>
    /// No trail points are recorded as the transform moves, unlike Unity's TrailRenderer, so its
    /// bounds fall back to the zero-size box at the transform position from the base Renderer.
    /// </summary>
    public class TrailRenderer : Renderer
    {
        public float minVertexDistance { get; set; } = 0.1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public LineTextureMode textureMode { get; set; }
    }
}
