// Stand-in for Deform.Deformable (Deform package, not available here): runs its deformers over the MeshFilter's mesh.
using System.Collections.Generic;
using System.Linq;
using Unity.Jobs;
using Unity.Mathematics;
using UnityEngine;

namespace Deform
{
    public enum UpdateMode
    {
        Auto,
        Custom
    }

    public class Deformable : MonoBehaviour, ITargetData
    {
        [SerializeField] private UpdateMode updateMode = UpdateMode.Auto;
        [SerializeField] private List<Deformer> deformers = new List<Deformer>();

        private MeshState state;

        public UpdateMode UpdateMode { get => updateMode; set => updateMode = value; }

        public void AddDeformer(Deformer deformer) => deformers.Add(deformer);

        // A mesh other than this deformable's own output becomes the new undeformed mesh.
        public void ChangeMesh(Mesh mesh)
        {
            if (mesh != null && (state == null || state.owner != this || mesh != state.deformed))
            {
                Adopt(mesh);
            }
        }

        public void ForceImmediateUpdate() => Deform();

        Transform ITargetData.GetTransform() => transform;

        private void LateUpdate()
        {
            if (updateMode == UpdateMode.Auto)
            {
                Deform();
            }
        }

        // The undeformed vertices are copied, each enabled deformer runs in turn, and the result is written to the mesh.
        private void Deform()
        {
            var filter = GetComponent<MeshFilter>();
            if (filter == null)
            {
                return;
            }
            if (state == null || state.owner != this || filter.sharedMesh != state.deformed)
            {
                // A copy made by Instantiate shares the state object: it takes the same original.
                var source = state != null && filter.sharedMesh == state.deformed ? state.original : filter.sharedMesh;
                if (source == null)
                {
                    return;
                }
                Adopt(source);
            }
            var data = new MeshData(this, state.vertices.Select(v => (float3)v).ToArray());
            JobHandle handle = default;
            foreach (var deformer in deformers)
            {
                if (deformer != null && deformer.isActiveAndEnabled)
                {
                    handle = deformer.Process(data, handle);
                    handle.Complete();
                }
            }
            state.deformed.vertices = data.DynamicNative.VertexBuffer.ToArray().Select(v => (Vector3)v).ToArray();
            state.deformed.RecalculateNormals();
            state.deformed.RecalculateBounds();
            data.DynamicNative.VertexBuffer.Dispose();
            data.DynamicNative.MaskVertexBuffer.Dispose();
        }

        // The filter's own copy of the mesh (as MeshFilter.mesh gives) takes the deformed vertices; the original stays as it is.
        private void Adopt(Mesh original)
        {
            var filter = GetComponent<MeshFilter>();
            if (filter == null)
            {
                return;
            }
            filter.sharedMesh = original;
            state = new MeshState { owner = this, original = original, deformed = filter.mesh, vertices = original.vertices };
        }

        private sealed class MeshState
        {
            internal Deformable owner;
            internal Mesh original, deformed;
            internal Vector3[] vertices;
        }
    }
}
