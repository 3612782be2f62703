using UnityEngine;

/// <summary>
/// Fits the PolygonCollider2D on a flat mesh's object to the mesh's outline (in local x and y), so
/// picks and overlap tests follow the piece as drawn.
/// </summary>
public static class SetPolygonCollider3D
{
    public static void UpdatePolygonCollider2D(MeshFilter filter)
    {
        var collider = filter.GetComponent<PolygonCollider2D>();
        var mesh = filter.sharedMesh;
        if (!collider || !mesh)
        {
            return;
        }
        var vertices = mesh.vertices;
        var outline = EdgeHelpers.SortEdges(EdgeHelpers.FindBoundary(EdgeHelpers.GetEdges(mesh.triangles)), vertices);
        var points = new Vector2[outline.Count];
        for (var i = 0; i < points.Length; i++)
        {
            points[i] = vertices[outline[i].v1];
        }
        collider.points = points;
    }
}
