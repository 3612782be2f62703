// Stand-in for Deform.LatticeDeformer (Deform package, not available here): moves vertices inside its box by its displaced control points.
using Unity.Collections;
using Unity.Jobs;
using Unity.Mathematics;
using UnityEngine;

namespace Deform
{
    // The lattice is the unit cube (-0.5..0.5) in Target's local space, cut into a grid of control points.
    [Deformer(Name = "Lattice", Description = "Deforms the mesh by a grid of control points", Category = Category.Normal, Type = typeof(LatticeDeformer))]
    public class LatticeDeformer : Deformer
    {
        [SerializeField] private Transform target;
        [SerializeField] private int resolutionX = 2, resolutionY = 2, resolutionZ = 2;
        [SerializeField] private float3[] controlPoints;

        public Transform Target
        {
            get => target == null ? transform : target;
            set => target = value;
        }

        public (int x, int y, int z) Resolution => (resolutionX, resolutionY, resolutionZ);

        public float3[] ControlPoints
        {
            get
            {
                if (controlPoints == null || controlPoints.Length != resolutionX * resolutionY * resolutionZ)
                {
                    GenerateControlPoints(resolutionX, resolutionY, resolutionZ);
                }
                return controlPoints;
            }
        }

        public override DataFlags DataFlags => DataFlags.Vertices;

        // Places the points at rest: evenly spaced through the box, so the mesh is not moved.
        public void GenerateControlPoints(int x, int y, int z)
        {
            resolutionX = Mathf.Max(2, x);
            resolutionY = Mathf.Max(2, y);
            resolutionZ = Mathf.Max(2, z);
            controlPoints = new float3[resolutionX * resolutionY * resolutionZ];
            for (int k = 0; k < resolutionZ; k++)
            {
                for (int j = 0; j < resolutionY; j++)
                {
                    for (int i = 0; i < resolutionX; i++)
                    {
                        controlPoints[GetIndex(i, j, k)] = new float3(i / (resolutionX - 1f) - 0.5f, j / (resolutionY - 1f) - 0.5f, k / (resolutionZ - 1f) - 0.5f);
                    }
                }
            }
        }

        public int GetIndex(int x, int y, int z) => x + y * resolutionX + z * resolutionX * resolutionY;

        public float3 GetControlPoint(int index) => ControlPoints[index];

        public void SetControlPoint(int index, float3 position) => ControlPoints[index] = position;

        public override JobHandle Process(MeshData data, JobHandle dependency = default)
        {
            var meshToTarget = Target.worldToLocalMatrix * data.Target.GetTransform().localToWorldMatrix;
            return new LatticeJob
            {
                meshToTarget = meshToTarget,
                targetToMesh = meshToTarget.inverse,
                resolutionX = resolutionX,
                resolutionY = resolutionY,
                resolutionZ = resolutionZ,
                controlPoints = new NativeArray<float3>(ControlPoints, Allocator.TempJob),
                vertices = data.DynamicNative.VertexBuffer
            }.Schedule(data.Length, 256, dependency);
        }

        private struct LatticeJob : IJobParallelFor
        {
            public Matrix4x4 meshToTarget, targetToMesh;
            public int resolutionX, resolutionY, resolutionZ;
            [ReadOnly] public NativeArray<float3> controlPoints;
            public NativeArray<float3> vertices;

            // Trilinear blend of the eight control points of the cell holding the vertex; points outside the box stay.
            public void Execute(int index)
            {
                Vector3 p = meshToTarget.MultiplyPoint3x4(vertices[index]);
                if (Mathf.Abs(p.x) > 0.5f || Mathf.Abs(p.y) > 0.5f || Mathf.Abs(p.z) > 0.5f)
                {
                    return;
                }
                Cell(p.x, resolutionX, out int i, out float tx);
                Cell(p.y, resolutionY, out int j, out float ty);
                Cell(p.z, resolutionZ, out int k, out float tz);
                var moved = new float3(0f, 0f, 0f);
                for (int corner = 0; corner < 8; corner++)
                {
                    int dx = corner & 1, dy = (corner >> 1) & 1, dz = corner >> 2;
                    float weight = (dx == 1 ? tx : 1f - tx) * (dy == 1 ? ty : 1f - ty) * (dz == 1 ? tz : 1f - tz);
                    moved += controlPoints[i + dx + (j + dy) * resolutionX + (k + dz) * resolutionX * resolutionY] * weight;
                }
                vertices[index] = targetToMesh.MultiplyPoint3x4(moved);
            }

            private static void Cell(float position, int resolution, out int cell, out float t)
            {
                float f = (position + 0.5f) * (resolution - 1);
                cell = Mathf.Min((int)f, resolution - 2);
                t = f - cell;
            }
        }
    }
}
