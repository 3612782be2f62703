// Stand-in for UnityEngine.Physics2D, Collider2D, PolygonCollider2D, ContactFilter2D, Rigidbody2D (Unity engine, not available here): 2D overlap queries from the colliders' shapes in the world XY plane (a point query returns the collider with the lowest z); no simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct ContactFilter2D
    {
        public bool useTriggers;
        public bool useLayerMask;
        public LayerMask layerMask;

        internal bool Accepts(Collider2D c)
            => (useTriggers || !c.isTrigger) && (!useLayerMask || (layerMask.value & (1 << c.gameObject.layer)) != 0);
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = Physics.DefaultRaycastLayers;
        public static bool queriesHitTriggers { get; set; } = true;

        internal static IEnumerable<Collider2D> Live()
            => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled);

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
            => Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (queriesHitTriggers || !c.isTrigger) && c.OverlapPoint(point))
                .OrderBy(c => c.transform.position.z).FirstOrDefault();

    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        // The shape's outlines in world XY (a polygon collider may have several paths).
        internal virtual List<Vector2[]> WorldPaths() => new List<Vector2[]>();

        internal Vector2 ToWorld(Vector2 local)
        {
            Vector3 p = transform.TransformPoint(local);
            return new Vector2(p.x, p.y);
        }

        public Bounds bounds
        {
            get
            {
                var pts = WorldPaths().SelectMany(p => p).ToArray();
                if (pts.Length == 0) return new Bounds(transform.position, Vector3.zero);
                Vector2 min = pts[0], max = pts[0];
                foreach (var p in pts)
                {
                    min = Vector2.Min(min, p);
                    max = Vector2.Max(max, p);
                }
                return new Bounds(new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, transform.position.z), new Vector3(max.x - min.x, max.y - min.y, 0f));
            }
        }

        // Even-odd rule over all paths.
        public bool OverlapPoint(Vector2 point)
        {
            bool inside = false;
            foreach (var path in WorldPaths())
            {
                for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
                {
                    Vector2 a = path[i], b = path[j];
                    if ((a.y > point.y) != (b.y > point.y) && point.x < (b.x - a.x) * (point.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
                }
            }
            return inside;
        }

        public Vector2 ClosestPoint(Vector2 position)
        {
            if (OverlapPoint(position)) return position;
            Vector2 best = position;
            float bestSq = float.PositiveInfinity;
            foreach (var path in WorldPaths())
            {
                for (int i = 0; i < path.Length; i++)
                {
                    Vector2 p = Geom.ClosestOnSegment(position, path[i], path[(i + 1) % path.Length]);
                    float sq = (p - position).sqrMagnitude;
                    if (sq < bestSq)
                    {
                        bestSq = sq;
                        best = p;
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// This test is geometric and runs at the moment of the call. Unity's IsTouching instead
        /// reports contacts from the last physics update, and this stub never runs one. Edges that
        /// only meet at an endpoint, or that lie along each other, do not count as crossing here.
        /// Such shapes count as touching only when the first vertex of one path tests inside the
        /// other.
        /// </summary>
        public bool IsTouching(Collider2D other)
        {
            List<Vector2[]> mine = WorldPaths(), theirs = other.WorldPaths();
            foreach (var a in mine)
                foreach (var b in theirs)
                    for (int i = 0; i < a.Length; i++)
                        for (int j = 0; j < b.Length; j++)
                            if (SegmentsCross(a[i], a[(i + 1) % a.Length], b[j], b[(j + 1) % b.Length])) return true;
            return mine.Any(p => p.Length > 0 && other.OverlapPoint(p[0])) || theirs.Any(p => p.Length > 0 && OverlapPoint(p[0]));
        }

        private static bool SegmentsCross(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2)
        {
            float Cross(Vector2 o, Vector2 a, Vector2 b) => (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
            float d1 = Cross(q1, q2, p1), d2 = Cross(q1, q2, p2), d3 = Cross(p1, p2, q1), d4 = Cross(p1, p2, q2);
            return ((d1 > 0f && d2 < 0f) || (d1 < 0f && d2 > 0f)) && ((d3 > 0f && d4 < 0f) || (d3 < 0f && d4 > 0f));
        }

        public int Overlap(ContactFilter2D contactFilter, List<Collider2D> results)
        {
            results.Clear();
            foreach (var c in Physics2D.Live())
                if (c != this && contactFilter.Accepts(c) && IsTouching(c)) results.Add(c);
            return results.Count;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        // Unity's default polygon for a new collider without a sprite: a unit square.
        private Vector2[] m_Points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

        public Vector2[] points
        {
            get => (Vector2[])m_Points.Clone();
            set => m_Points = (Vector2[])(value ?? Array.Empty<Vector2>()).Clone();
        }

        internal override List<Vector2[]> WorldPaths() => new List<Vector2[]> { m_Points.Select(ToWorld).ToArray() };
    }

    public sealed class Rigidbody2D : Component
    {
        /// <summary>
        /// Writing the position updates the transform at once and keeps its z. In Unity, setting a
        /// Rigidbody2D's position moves the Transform only after the next physics step.
        /// </summary>
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // No simulation runs here: forces are not integrated.
        public void AddForceAtPosition(Vector2 force, Vector2 position)
        {
        }
    }
}
