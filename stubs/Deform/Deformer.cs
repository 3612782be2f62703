// Stand-in for Deform's deformer base types (Deform package, not available here): a deformer processes a mesh's vertex data.
using System;
using Unity.Collections;
using Unity.Jobs;
using Unity.Mathematics;
using UnityEngine;

namespace Deform
{
    [Flags]
    public enum DataFlags
    {
        /// <summary>
        /// Only Vertices exists in this stub, while Deform's DataFlags also has flags for normals,
        /// tangents, UVs, colours and triangles.
        /// </summary>
        Vertices = 1
    }

    public enum Category
    {
        Normal,
        Mask
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DeformerAttribute : Attribute
    {
        public string Name;
        public string Description;
        public Category Category;
        public Type Type;
    }

    public abstract class Deformer : MonoBehaviour
    {
        public abstract DataFlags DataFlags { get; }

        public abstract JobHandle Process(MeshData data, JobHandle dependency = default);
    }

    public interface ITargetData
    {
        Transform GetTransform();
    }

    public class NativeMeshData
    {
        public NativeArray<float3> VertexBuffer;
        // The vertices before any deformer ran, for masks to pull back toward.
        public NativeArray<float3> MaskVertexBuffer;
    }

    public class MeshData
    {
        internal MeshData(ITargetData target, float3[] vertices)
        {
            Target = target;
            DynamicNative = new NativeMeshData
            {
                VertexBuffer = new NativeArray<float3>(vertices, Allocator.Persistent),
                MaskVertexBuffer = new NativeArray<float3>(vertices, Allocator.Persistent)
            };
        }

        public ITargetData Target { get; }
        public NativeMeshData DynamicNative { get; }
        public int Length => DynamicNative.VertexBuffer.Length;
    }
}
