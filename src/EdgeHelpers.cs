using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mesh edges: every triangle side in winding order, the boundary (sides no other triangle shares),
/// and the boundary as one loop in which each edge's v2 is the next edge's v1.
/// </summary>
public static class EdgeHelpers
{
    public struct Edge
    {
        public int v1;
        public int v2;
        /// <summary>
        /// Set by GetEdges: no other triangle has this side.
        /// </summary>
        public bool isBoundary;
    }

    /// <summary>
    /// Three edges per triangle; a side shared by two triangles appears twice, once each way.
    /// </summary>
    public static List<Edge> GetEdges(int[] triangles)
    {
        var edges = new List<Edge>(triangles.Length);
        for (var i = 0; i + 2 < triangles.Length; i += 3)
        {
            for (var k = 0; k < 3; k++)
            {
                edges.Add(new Edge { v1 = triangles[i + k], v2 = triangles[i + (k + 1) % 3] });
            }
        }
        var uses = CountUses(edges);
        for (var i = 0; i < edges.Count; i++)
        {
            var e = edges[i];
            e.isBoundary = uses[Key(e)] == 1;
            edges[i] = e;
        }
        return edges;
    }

    /// <summary>
    /// The edges used once, in their given order; empty for a closed mesh or one whose triangles are
    /// all duplicated.
    /// </summary>
    public static List<Edge> FindBoundary(List<Edge> edges)
    {
        var uses = CountUses(edges);
        var boundary = new List<Edge>();
        foreach (var e in edges)
        {
            if (uses[Key(e)] == 1) boundary.Add(new Edge { v1 = e.v1, v2 = e.v2, isBoundary = true });
        }
        return boundary;
    }

    /// <summary>
    /// Chains the edges head to tail, by index or, where a seam splits a vertex, by position. With
    /// several loops (holes), the longest one, the outline, is returned.
    /// </summary>
    public static List<Edge> SortEdges(List<Edge> edges, Vector3[] vertices)
    {
        var remaining = new List<Edge>(edges);
        var best = new List<Edge>();
        var bestLength = -1f;
        while (remaining.Count > 0)
        {
            var loop = new LinkedList<Edge>();
            loop.AddLast(remaining[0]);
            remaining.RemoveAt(0);
            // Forwards until the loop closes or breaks, then backwards from the start for an open chain.
            for (var forwards = true; ; )
            {
                var end = forwards ? loop.Last.Value.v2 : loop.First.Value.v1;
                var start = forwards ? loop.First.Value.v1 : loop.Last.Value.v2;
                if (end == start || Same(vertices, end, start))
                {
                    break;
                }
                var next = remaining.FindIndex(e => (forwards ? e.v1 : e.v2) == end);
                if (next < 0) next = remaining.FindIndex(e => Same(vertices, forwards ? e.v1 : e.v2, end));
                if (next < 0)
                {
                    if (!forwards) break;
                    forwards = false;
                    continue;
                }
                if (forwards) loop.AddLast(remaining[next]);
                else loop.AddFirst(remaining[next]);
                remaining.RemoveAt(next);
            }
            var length = 0f;
            foreach (var e in loop) length += Vector3.Distance(vertices[e.v1], vertices[e.v2]);
            if (length > bestLength)
            {
                best = new List<Edge>(loop);
                bestLength = length;
            }
        }
        return best;
    }

    public static Vector3 GetVertexPositionFromIndex(this Mesh mesh, int index) => mesh.vertices[index];

    public static Vector3 GetVertexNormalFromIndex(this Mesh mesh, int index) => mesh.normals[index];

    private static (int, int) Key(Edge e) => e.v1 < e.v2 ? (e.v1, e.v2) : (e.v2, e.v1);

    private static Dictionary<(int, int), int> CountUses(List<Edge> edges)
    {
        var uses = new Dictionary<(int, int), int>();
        foreach (var e in edges)
        {
            var key = Key(e);
            uses[key] = uses.TryGetValue(key, out var n) ? n + 1 : 1;
        }
        return uses;
    }

    private static bool Same(Vector3[] vertices, int a, int b) => (vertices[a] - vertices[b]).sqrMagnitude < 1e-12f;
}
