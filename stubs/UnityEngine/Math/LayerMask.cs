// Stand-in for UnityEngine.LayerMask and UnityEngine.RenderingLayerMask (Unity engine, not available here): layer bit masks over the project's layer tables.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        // The project's layer settings (Unity's built-in layers plus the game's own, as its Layer class lists them).
        internal static readonly string[] Names =
        {
            "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", "Bounds", "Cutout",
            "Tool", "Mannequin", "IconRender", "WorldSpaceUI",
        };

        private int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < Names.Length; i++)
                if (Names[i] == layerName) return i;
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }

    [Serializable]
    public struct RenderingLayerMask
    {
        // The project's rendering layer settings (as its RenderingLayer class lists them).
        private static readonly string[] Names =
        {
            "Default", "LightLayer1", "LightLayer2", "LightLayer3", "LightLayer4", "LightLayer5", "LightLayer6", "LightLayer7",
            "GrainAlignedOutline", "GrainUnalignedOutline", "CrossedOut", "CutOutline", "IgnoreEdgeDetection", "Highlight",
        };

        private uint m_Bits;

        public uint value { get => m_Bits; set => m_Bits = value; }

        public static implicit operator uint(RenderingLayerMask mask) => mask.m_Bits;
        public static implicit operator RenderingLayerMask(uint bits) => new RenderingLayerMask { m_Bits = bits };
        public static implicit operator int(RenderingLayerMask mask) => (int)mask.m_Bits;
        public static implicit operator RenderingLayerMask(int bits) => new RenderingLayerMask { m_Bits = (uint)bits };

        public static int NameToRenderingLayer(string layerName) => Array.IndexOf(Names, layerName);

        public static RenderingLayerMask GetMask(params string[] renderingLayerNames)
        {
            uint mask = 0;
            foreach (string n in renderingLayerNames)
            {
                int layer = NameToRenderingLayer(n);
                if (layer != -1) mask |= 1u << layer;
            }
            return mask;
        }
    }
}
