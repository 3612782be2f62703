// Stand-in for UnityEngine.Graphics and RenderParams (Unity engine, not available here): draw calls are accepted and checked; nothing is drawn.
using System;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public struct RenderParams
    {
        public Material material;
        public ShadowCastingMode shadowCastingMode;
        public bool receiveShadows;
        public Bounds worldBounds;
        public int layer;

        public RenderParams(Material mat)
        {
            material = mat;
            shadowCastingMode = ShadowCastingMode.On;
            receiveShadows = true;
            worldBounds = default;
            layer = 0;
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Vector2 scale, Vector2 offset)
        {
        }

        public static void RenderMeshInstanced(in RenderParams rparams, Mesh mesh, int submeshIndex, Matrix4x4[] instanceData, int instanceCount = -1, int startInstance = 0)
        {
            if (mesh == null) throw new ArgumentNullException(nameof(mesh));
            if (rparams.material == null) throw new ArgumentNullException("rparams.material");
            int count = instanceCount < 0 ? instanceData.Length - startInstance : instanceCount;
            if (startInstance < 0 || count < 0 || startInstance + count > instanceData.Length)
                throw new ArgumentOutOfRangeException(nameof(instanceCount), "Instance range is out of the instance data's bounds.");
        }
    }
}
