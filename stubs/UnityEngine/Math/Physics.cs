// Stand-in for UnityEngine.Physics, RaycastHit and the 3D colliders (Unity engine, not available here): queries answered from the live colliders' shapes; no simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Vector3 barycentricCoordinate { get; set; }
        public int triangleIndex { get; internal set; }
        public Collider collider { get; internal set; }
        /// <summary>
        /// This always gives the collider's transform. Unity gives the transform of the attached
        /// Rigidbody when there is one and falls back to the collider's transform only when there
        /// is none.
        /// </summary>
        public Transform transform => collider != null ? collider.transform : null;

        // The hit triangle's interpolated uv (MeshCollider only, as in Unity).
        public Vector2 textureCoord
        {
            get
            {
                Mesh mesh = (collider as MeshCollider)?.sharedMesh;
                if (mesh == null || triangleIndex < 0) return Vector2.zero;
                Vector2[] uv = mesh.UVRef;
                int[] tris = mesh.TrianglesRef;
                if (uv.Length == 0 || triangleIndex * 3 + 2 >= tris.Length) return Vector2.zero;
                Vector3 b = barycentricCoordinate;
                return uv[tris[triangleIndex * 3]] * b.x + uv[tris[triangleIndex * 3 + 1]] * b.y + uv[tris[triangleIndex * 3 + 2]] * b.z;
            }
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public static bool queriesHitTriggers { get; set; } = true;

        // Transforms are read live at each query, so there is nothing to sync.
        public static void SyncTransforms()
        {
        }

        internal static IEnumerable<Collider> Live(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            return Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger));
        }

        /// <summary>
        /// Hits come back ordered nearest first, so RaycastAll and SphereCastAll always return a
        /// sorted array here. Unity leaves the order of their results undefined, so code that reads
        /// the first element as the nearest can behave differently there.
        /// </summary>
        private static RaycastHit[] Sorted(IEnumerable<RaycastHit?> hits) => hits.Where(h => h.HasValue).Select(h => h.Value).OrderBy(h => h.distance).ToArray();

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Sorted(Live(layerMask, queryTriggerInteraction).Select(c => c.Raycast(ray, out RaycastHit h, maxDistance) ? h : (RaycastHit?)null));

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => RaycastAll(new Ray(origin, direction), maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit[] all = RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = all.FirstOrDefault();
            return all.Length > 0;
        }

        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray, out _, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask, queryTriggerInteraction);

        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Sorted(Live(layerMask, queryTriggerInteraction).Select(c => c.SphereCast(ray.origin, ray.direction, radius, maxDistance)));

        public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var box = new Geom.Box(center, halfExtents, orientation);
            RaycastHit[] all = Sorted(Live(layerMask, queryTriggerInteraction).Select(c => c.BoxCast(box, direction.normalized, maxDistance)));
            hitInfo = all.FirstOrDefault();
            return all.Length > 0;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>
        /// The bounds are worked out from the transform and LocalBounds whether or not the collider
        /// is enabled. Unity gives an empty bounding box for a disabled collider or one on an
        /// inactive GameObject.
        /// </summary>
        public Bounds bounds => Renderer.TransformBounds(transform.localToWorldMatrix, LocalBounds);

        internal virtual Bounds LocalBounds => default;

        // World-space triangles of the shape (mesh and box colliders), with their local indices.
        internal virtual IEnumerable<(Vector3 a, Vector3 b, Vector3 c, int index)> WorldTriangles()
        {
            yield break;
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!RaycastShape(ray.origin, ray.direction, maxDistance, ref hitInfo)) return false;
            hitInfo.collider = this;
            return true;
        }

        internal virtual bool RaycastShape(Vector3 origin, Vector3 dir, float maxDistance, ref RaycastHit hit) => false;

        /// <summary>
        /// BoxCollider does not override this method, so for a position inside a box it returns the
        /// nearest point on a face. Unity returns the given position itself when it lies inside the
        /// collider.
        /// </summary>
        public virtual Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 best = position;
            float bestSq = float.PositiveInfinity;
            foreach (var t in WorldTriangles())
            {
                Vector3 p = Geom.ClosestOnTriangle(position, t.a, t.b, t.c);
                float sq = (p - position).sqrMagnitude;
                if (sq < bestSq)
                {
                    bestSq = sq;
                    best = p;
                }
            }
            return best;
        }

        // Sphere sweep over the shape's triangles; a shape the sphere already touches gives distance 0 (as SphereCastAll does).
        internal virtual RaycastHit? SphereCast(Vector3 origin, Vector3 dir, float radius, float maxDistance)
        {
            Bounds reach = bounds;
            reach.Expand(radius * 2f);
            if (!reach.IntersectRay(new Ray(origin, dir), out float enter) || enter > maxDistance) return null;
            RaycastHit? best = null;
            foreach (var t in WorldTriangles())
            {
                int r = Geom.SweepSphereTriangle(origin, dir, radius, t.a, t.b, t.c, out float dist, out Vector3 point, out Vector3 normal);
                if (r == Geom.Overlap) return new RaycastHit { point = Vector3.zero, normal = -dir, distance = 0f, triangleIndex = -1, collider = this };
                if (r == Geom.Hit && dist <= maxDistance && (best == null || dist < best.Value.distance))
                    best = new RaycastHit { point = point, normal = normal, distance = dist, triangleIndex = t.index, collider = this };
            }
            return best;
        }

        // Box sweep over the shape's triangles; a shape the box already overlaps is not hit (as BoxCast does).
        internal virtual RaycastHit? BoxCast(Geom.Box box, Vector3 dir, float maxDistance)
        {
            RaycastHit? best = null;
            foreach (var t in WorldTriangles())
            {
                int r = Geom.SweepBoxTriangle(box, dir, maxDistance, t.a, t.b, t.c, out float dist, out Vector3 point, out Vector3 normal);
                if (r == Geom.Overlap) return null;
                if (r == Geom.Hit && (best == null || dist < best.Value.distance))
                    best = new RaycastHit { point = point, normal = normal, distance = dist, triangleIndex = t.index, collider = this };
            }
            return best;
        }

        // Casts the ray in the collider's local space: the ray parameter stays the world distance.
        private protected bool LocalRay(Vector3 origin, Vector3 dir, out Matrix4x4 toWorld, out Vector3 lo, out Vector3 ld)
        {
            toWorld = transform.localToWorldMatrix;
            Matrix4x4 toLocal = toWorld.inverse;
            lo = toLocal.MultiplyPoint3x4(origin);
            ld = toLocal.MultiplyVector(dir);
            return toLocal != Matrix4x4.zero;
        }

        private protected static Vector3 NormalToWorld(Matrix4x4 toWorld, Vector3 localNormal) => toWorld.inverse.transpose.MultiplyVector(localNormal).normalized;
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }

        internal override Bounds LocalBounds => sharedMesh != null ? sharedMesh.bounds : default;

        internal override IEnumerable<(Vector3 a, Vector3 b, Vector3 c, int index)> WorldTriangles()
        {
            if (sharedMesh == null) yield break;
            Matrix4x4 m = transform.localToWorldMatrix;
            Vector3[] v = sharedMesh.VerticesRef;
            int[] t = sharedMesh.TrianglesRef;
            for (int i = 0; i + 2 < t.Length; i += 3)
                yield return (m.MultiplyPoint3x4(v[t[i]]), m.MultiplyPoint3x4(v[t[i + 1]]), m.MultiplyPoint3x4(v[t[i + 2]]), i / 3);
        }

        internal override bool RaycastShape(Vector3 origin, Vector3 dir, float maxDistance, ref RaycastHit hit)
        {
            if (sharedMesh == null || !LocalRay(origin, dir, out Matrix4x4 toWorld, out Vector3 lo, out Vector3 ld)) return false;
            if (!sharedMesh.bounds.IntersectRay(new Ray(lo, ld), out _) && !sharedMesh.bounds.Contains(lo)) return false;
            // A mirrored transform flips which side of a triangle faces out.
            bool mirrored = Geom.Determinant(toWorld) < 0f;
            Vector3[] v = sharedMesh.VerticesRef;
            int[] tris = sharedMesh.TrianglesRef;
            float best = maxDistance;
            int bestTri = -1;
            Vector3 bestBary = default, bestNormal = default;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                Vector3 a = v[tris[i]], b = v[tris[i + 1]], c = v[tris[i + 2]];
                Vector3 n = Vector3.Cross(b - a, c - a);
                // Back faces are not hit (Unity's queriesHitBackfaces is off).
                if ((Vector3.Dot(n, ld) < 0f) == mirrored) continue;
                if (Geom.RayTriangle(lo, ld, a, b, c, out float t, out float u, out float w) && t <= best)
                {
                    best = t;
                    bestTri = i / 3;
                    bestBary = new Vector3(1f - u - w, u, w);
                    bestNormal = n;
                }
            }
            if (bestTri < 0) return false;
            Vector3 normal = NormalToWorld(toWorld, bestNormal);
            if (mirrored) normal = -normal;
            hit = new RaycastHit { distance = best, point = origin + dir * best, normal = normal, triangleIndex = bestTri, barycentricCoordinate = bestBary };
            return true;
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            if (convex && WorldTriangles().All(t => Vector3.Dot(Vector3.Cross(t.b - t.a, t.c - t.a), position - t.a) <= 0f)) return position;
            return base.ClosestPoint(position);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds LocalBounds => new Bounds(center, size);

        internal override IEnumerable<(Vector3 a, Vector3 b, Vector3 c, int index)> WorldTriangles()
        {
            Matrix4x4 m = transform.localToWorldMatrix;
            Vector3 e = size * 0.5f;
            Vector3 P(int i) => m.MultiplyPoint3x4(center + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z));
            int[] faces = { 0, 2, 3, 1, 4, 5, 7, 6, 0, 1, 5, 4, 2, 6, 7, 3, 0, 4, 6, 2, 1, 3, 7, 5 };
            for (int f = 0; f < 6; f++)
            {
                Vector3 a = P(faces[f * 4]), b = P(faces[f * 4 + 1]), c = P(faces[f * 4 + 2]), d = P(faces[f * 4 + 3]);
                yield return (a, b, c, -1);
                yield return (a, c, d, -1);
            }
        }

        internal override bool RaycastShape(Vector3 origin, Vector3 dir, float maxDistance, ref RaycastHit hit)
        {
            if (!LocalRay(origin, dir, out Matrix4x4 toWorld, out Vector3 lo, out Vector3 ld)) return false;
            Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ld[i]) < 1e-12f)
                {
                    if (lo[i] < min[i] || lo[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - lo[i]) / ld[i], t2 = (max[i] - lo[i]) / ld[i];
                float s = -1f;
                if (t1 > t2)
                {
                    (t1, t2) = (t2, t1);
                    s = 1f;
                }
                if (t1 > tmin)
                {
                    tmin = t1;
                    axis = i;
                    sign = s;
                }
                tmax = Math.Min(tmax, t2);
            }
            // A ray starting inside does not hit the box, as in Unity.
            if (axis < 0 || tmin > tmax || tmin < 0f || tmin > maxDistance) return false;
            Vector3 ln = Vector3.zero;
            ln[axis] = sign;
            hit = new RaycastHit { distance = tmin, point = origin + dir * tmin, normal = NormalToWorld(toWorld, ln), triangleIndex = -1 };
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal Vector3 WorldCenter => transform.TransformPoint(center);
        internal float WorldRadius => radius * Geom.MaxAbs(transform.lossyScale);
        internal override Bounds LocalBounds => new Bounds(center, Vector3.one * radius * 2f);

        internal override bool RaycastShape(Vector3 origin, Vector3 dir, float maxDistance, ref RaycastHit hit)
            => Geom.RaySphere(origin, dir, WorldCenter, WorldRadius, maxDistance, ref hit);

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 d = position - WorldCenter;
            return d.magnitude <= WorldRadius ? position : WorldCenter + d.normalized * WorldRadius;
        }

        internal override RaycastHit? SphereCast(Vector3 origin, Vector3 dir, float radius, float maxDistance)
        {
            if ((origin - WorldCenter).magnitude <= WorldRadius + radius) return new RaycastHit { normal = -dir, collider = this, triangleIndex = -1 };
            var hit = new RaycastHit { collider = this, triangleIndex = -1 };
            if (!Geom.RaySphere(origin, dir, WorldCenter, WorldRadius + radius, maxDistance, ref hit)) return null;
            hit.point = WorldCenter + hit.normal * WorldRadius;
            return hit;
        }

        // A box sweeping onto a sphere meets it where the sphere, swept back, meets the box.
        internal override RaycastHit? BoxCast(Geom.Box box, Vector3 dir, float maxDistance)
        {
            RaycastHit? best = null;
            foreach (var t in box.Triangles())
            {
                int r = Geom.SweepSphereTriangle(WorldCenter, -dir, WorldRadius, t.a, t.b, t.c, out float dist, out Vector3 point, out Vector3 normal);
                if (r == Geom.Overlap) return null;
                if (r == Geom.Hit && dist <= maxDistance && (best == null || dist < best.Value.distance))
                    best = new RaycastHit { point = point + dir * dist, normal = -normal, distance = dist, triangleIndex = -1, collider = this };
            }
            return best;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;

        internal override Bounds LocalBounds
        {
            get
            {
                Vector3 size = Vector3.one * radius * 2f;
                size[direction] = Math.Max(height, radius * 2f);
                return new Bounds(center, size);
            }
        }

        private void Segment(out Vector3 p0, out Vector3 p1, out float r)
        {
            Vector3 s = transform.lossyScale, axis = Vector3.zero;
            axis[direction] = 1f;
            float other = Math.Max(Math.Abs(s[(direction + 1) % 3]), Math.Abs(s[(direction + 2) % 3]));
            r = radius * other;
            float half = Math.Max(0f, height * 0.5f * Math.Abs(s[direction]) - r);
            Vector3 c = transform.TransformPoint(center), a = transform.TransformDirection(axis);
            p0 = c - a * half;
            p1 = c + a * half;
        }

        internal override bool RaycastShape(Vector3 origin, Vector3 dir, float maxDistance, ref RaycastHit hit)
        {
            Segment(out Vector3 p0, out Vector3 p1, out float r);
            return Geom.RayCapsule(origin, dir, p0, p1, r, maxDistance, ref hit);
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Segment(out Vector3 p0, out Vector3 p1, out float r);
            Vector3 onAxis = Geom.ClosestOnSegment(position, p0, p1), d = position - onAxis;
            return d.magnitude <= r ? position : onAxis + d.normalized * r;
        }

        internal override RaycastHit? SphereCast(Vector3 origin, Vector3 dir, float radius, float maxDistance)
        {
            Segment(out Vector3 p0, out Vector3 p1, out float r);
            if ((origin - Geom.ClosestOnSegment(origin, p0, p1)).magnitude <= r + radius) return new RaycastHit { normal = -dir, collider = this, triangleIndex = -1 };
            var hit = new RaycastHit { collider = this, triangleIndex = -1 };
            if (!Geom.RayCapsule(origin, dir, p0, p1, r + radius, maxDistance, ref hit)) return null;
            hit.point -= hit.normal * radius;
            return hit;
        }
    }
}
