/*
 * Geometry helpers for flat garment patterns and for ribbons laid on a mesh. GeneratePatternMesh
 * flattens a mesh into its UV layout, centers it on its area-weighted centroid, scales it back to
 * the source area and stretches bodice and skirt pieces by body measurements. GeneratePathMesh
 * builds a strip along surface points, which InterpolateUVToWorld can produce by mapping a
 * straight UV line onto the mesh through barycentric lookups. ExtendMeshWithSeamAllowance rings a
 * flat mesh's boundary with a seam band, placing corners with GetIntersectedOffset and
 * LineLineIntersection.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

public static class MeshHelpers
{
    /// <summary>
    /// Scale added per unit of measurement difference from the neutral mannequin.
    /// InterpolateUVToWorld also reuses it as its UV-versus-world distance tolerance.
    /// </summary>
    private const float HorizontalStretchFactor = 0.1f;

    /// <summary>
    /// Creates a new mesh based on the input mesh where the vertices are baked into their UV positions.
    /// </summary>
    public static Mesh GeneratePatternMesh(
        Mesh mesh,
        Measurements measurements,
        GarmentComponent.Type garmentType)
    {
        // Works on a fresh mesh so the source is left as is. The loop below needs one UV per
        // vertex.
        var newMesh = new Mesh { vertices = mesh.vertices, uv = mesh.uv, triangles = mesh.triangles };
        var vertices = newMesh.vertices;

        for (int i = 0; i < vertices.Length; i++)
        {
            // Each vertex takes its UV as its position with z = 0, laying the piece out flat as in
            // its UV layout.
            vertices[i] = mesh.uv[i];
        }

        // Centering on the area-weighted centroid puts the pattern's origin at its middle by area,
        // even when triangle sizes differ.
        var weightedCentroid = CalculateAreaWeightedCentroid(vertices, newMesh.triangles);
        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] -= weightedCentroid;
        }

        newMesh.SetVertices(vertices);
        newMesh.RecalculateBounds();
        // Normals come from the flattened triangles, so their z sign below reflects the UV
        // layout's winding.
        newMesh.RecalculateNormals();

        var originalArea = CalculateMeshArea(mesh);
        var newArea = CalculateMeshArea(newMesh);

        // Uniform scale that restores the 3D surface area. Original area 0.5 and flattened area
        // 0.125 give sqrt(4) = 2, which becomes 1.92 after the 0.96 factor.
        float xScale = Mathf.Sqrt(originalArea / newArea);
        xScale *= 0.96f;

        // Only the first triangle is checked. A normal facing +z means the layout is mirrored, so
        // x is negated while y keeps the positive scale.
        if (newMesh.normals[newMesh.triangles[0]].z > 0)
        {
            xScale *= -1;
            newMesh.name += " FLIPPED";
        }


        for (int i = 0; i < newMesh.vertices.Length; i++)
        {
            vertices[i].x *= xScale;
            vertices[i].y *= Mathf.Abs(xScale);
        }

        // Computed for every type but applied only to bodice and skirt pieces.
        var horizontalScale = ComputeHorizontalScale(measurements, garmentType);

        if (garmentType == GarmentComponent.Type.Bodice || garmentType == GarmentComponent.Type.Skirt)
        {
            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].x *= horizontalScale;
            }    
        }
        
        newMesh.SetVertices(vertices);
        newMesh.RecalculateBounds();

        // Widest allowed pattern width. A piece 1.5 wide gets fit 1.25 and has x divided by it,
        // leaving a width of about 1.2; narrower pieces are untouched.
        var cloth = 1.1999999f;
        var extent = newMesh.bounds.extents.x * 2;
        var fit = extent / cloth;
        if (fit > 1)
        {
            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].x /= fit;
            }
        }
        newMesh.SetVertices(vertices);
        newMesh.RecalculateBounds();
        
        newMesh.RecalculateNormals();
        // Tangents are computed after the final positions so they match the scaled layout.
        newMesh.RecalculateTangents();

        return newMesh;
    }

    private static float ComputeHorizontalScale(Measurements measurements, GarmentComponent.Type garmentType)
    {
        // Requires the GameManager singleton to exist when called.
        var latticer = SingletonBehaviour<GameManager>.Instance.measureMannequinLattice;
        switch (garmentType)
        {
            case GarmentComponent.Type.Bodice:
                // Bust 2 and waist 1 above neutral give 1 + 3 * 0.1 = 1.3. Measurements below
                // neutral narrow the piece.
                return 1 + ((measurements.bust - latticer.GetNeutralBust()) + (measurements.waist - latticer.GetNeutralWaist())) *
                    HorizontalStretchFactor;
            case GarmentComponent.Type.Skirt:
                return 1 + ((measurements.waist - latticer.GetNeutralWaist()) + (measurements.hips - latticer.GetNeutralHips())) *
                    HorizontalStretchFactor;
            default:
                return 1;
        }
    }

    /// <summary>
    /// Sums unsigned triangle areas, so mirrored or opposite-facing triangles still add. The sum is
    /// kept in double to limit rounding over many triangles.
    /// </summary>
    public static float CalculateMeshArea(Mesh mesh)
    {
        // Get vertices and triangles
        Vector3[] vertices = mesh.vertices;
        int[] triangles = mesh.triangles;

        // Calculate area
        double area = 0;
        for (int i = 0; i < triangles.Length; i += 3)
        {
            Vector3 v1 = vertices[triangles[i]];
            Vector3 v2 = vertices[triangles[i + 1]];
            Vector3 v3 = vertices[triangles[i + 2]];

            // Compute the cross product to get the area of the parallelogram
            Vector3 crossProduct = Vector3.Cross(v2 - v1, v3 - v1);

            // Area of triangle is half the magnitude of the cross product
            area += crossProduct.magnitude / 2.0;
        }

        return (float)area;
    }

    /// <summary>
    /// Each triangle's centroid is weighted by its area, so large triangles pull the result more
    /// than small ones.
    /// </summary>
    private static Vector3 CalculateAreaWeightedCentroid(Vector3[] vertices, int[] triangles)
    {
        Vector3 weightedCentroid = Vector3.zero;
        float totalArea = 0f;

        for (int i = 0; i < triangles.Length; i += 3)
        {
            Vector3 v1 = vertices[triangles[i]];
            Vector3 v2 = vertices[triangles[i + 1]];
            Vector3 v3 = vertices[triangles[i + 2]];

            Vector3 triangleCentroid = (v1 + v2 + v3) / 3f;

            // Calculate the area of the triangle
            float area = Vector3.Cross(v2 - v1, v3 - v1).magnitude / 2f;

            weightedCentroid += triangleCentroid * area;
            totalArea += area;
        }

        // Normalize by the total area to get the weighted centroid
        if (totalArea > 0f)
        {
            weightedCentroid /= totalArea;
        }
        else
        {
            weightedCentroid = Vector3.zero; // Avoid division by zero
        }

        return weightedCentroid;
    }

    /// <summary>
    /// Builds a ribbon of the given width along the path points, with one vertex pair per point
    /// (two at split corners) and two triangles per segment. Returns null with lengthUsed 0 for
    /// fewer than two points.
    /// </summary>
    public static Mesh GeneratePathMesh(List<(Vector3 pos, Vector3 normal)> path, float width, out float lengthUsed, float pivot, float disconnectAngle)
    {
        lengthUsed = 0;
        if (path == null || path.Count < 2) return null;

        int n = path.Count;
        // disconnectAngle in degrees becomes a cosine threshold. A value of 60 gives 0.5, so turns
        // sharper than 60 degrees split the joint.
        float minSurfaceDot = Mathf.Cos(disconnectAngle * Mathf.Deg2Rad); 

        List<Vector3> vertices = new List<Vector3>(n * 2);
        List<Vector3> normals = new List<Vector3>(n * 2);
        List<Vector2> uvs = new List<Vector2>(n * 2);
        List<int> triangles = new List<int>((n - 1) * 6);
        
        // leftPrevBase[i] is the vertex pair the segment arriving at point i ends on, and
        // rightNextBase[i] is the pair the segment leaving i starts from. They differ only at
        // split corners.
        int[] leftPrevBase  = new int[n];
        int[] rightNextBase = new int[n];

        float cumulativeDist = 0f; 

        for (int i = 0; i < n; i++)
        {
            var (pos, normal) = path[i];

            //calculate length along the path so far
            if (i > 0)
            {
                cumulativeDist += Vector3.Distance(pos, path[i - 1].pos);
            }

            // U counts path length in widths, so the texture repeats once per width travelled. V
            // is 1 on a pair's first vertex and 0 on its second.
            float v = cumulativeDist / width;

            Vector3 tanMain = (i > 0) ? (pos - path[i - 1].pos).normalized : Vector3.zero;
            // Endpoints have only one real tangent and the other is zero; hasBoth keeps them out
            // of the corner test.
            Vector3 tanNext = (i < n - 1) ? (path[i + 1].pos - pos).normalized : Vector3.zero;

            bool hasBoth = (i > 0 && i < n - 1);
            Vector3 projMainOnTangentPlane = Vector3.ProjectOnPlane(tanMain, normal);
            Vector3 projNextOnTangentPlane = Vector3.ProjectOnPlane(tanNext, normal);

            // SHARP CORNER check: Use surface-projected dot product
            if (hasBoth && projMainOnTangentPlane.sqrMagnitude > 1e-6f && projNextOnTangentPlane.sqrMagnitude > 1e-6f &&
                Vector3.Dot(projMainOnTangentPlane.normalized, projNextOnTangentPlane.normalized) < minSurfaceDot)
            {
                // At a split corner the first pair lies across the incoming segment and the second
                // across the outgoing one, so neither segment is pinched by a shared edge.
                Vector3 bitMain = Vector3.Cross(normal, tanMain).normalized;
                leftPrevBase[i] = vertices.Count / 2;
                // pivot sets where the path sits across the width: 0.5 centers it, and 0 puts the
                // whole width on the +bitangent side.
                vertices.Add(pos + bitMain * (width * (1f - pivot)));
                vertices.Add(pos - bitMain * (width * pivot));
                normals.Add(normal); normals.Add(normal);
                uvs.Add(new Vector2(v, 1)); uvs.Add(new Vector2(v, 0));

                Vector3 bitNext = Vector3.Cross(normal, tanNext).normalized;
                rightNextBase[i] = vertices.Count / 2;
                vertices.Add(pos + bitNext * (width * (1f - pivot)));
                vertices.Add(pos - bitNext * (width * pivot));
                normals.Add(normal); normals.Add(normal);
                uvs.Add(new Vector2(v, 1)); uvs.Add(new Vector2(v, 0));
            }
            else
            {
                // Ordinary points orient their pair across the outgoing segment, and the last
                // point uses the incoming one.
                Vector3 tanForBit = (i < n - 1) ? tanNext : tanMain;
                Vector3 bit = Vector3.Cross(normal, tanForBit).normalized;
                int b = vertices.Count / 2;
                vertices.Add(pos + bit * (width * (1f - pivot)));
                vertices.Add(pos - bit * (width * pivot));
                normals.Add(normal); normals.Add(normal);
                uvs.Add(new Vector2(v, 1)); uvs.Add(new Vector2(v, 0));
                leftPrevBase[i] = rightNextBase[i] = b;
            }
        }

        for (int i = 0; i < n - 1; i++)
        {
            // A pair index times two is the pair's first vertex, and plus one is its second.
            int bi = rightNextBase[i] * 2;
            int ni = leftPrevBase[i + 1] * 2;
            triangles.Add(bi);   triangles.Add(bi + 1); triangles.Add(ni);
            triangles.Add(bi + 1); triangles.Add(ni + 1); triangles.Add(ni);
        }

        Mesh mesh = new Mesh();
        mesh.SetVertices(vertices);
        mesh.SetNormals(normals);
        mesh.SetUVs(0, uvs);
        mesh.SetTriangles(triangles, 0);
        mesh.RecalculateBounds();
        lengthUsed = cumulativeDist;
        return mesh;
    }

    /// <summary>
    /// Returns where two lines, each given as a point plus a direction, cross. Gives false and a
    /// zero point when they are not coplanar within 0.0001 or are parallel.
    /// </summary>
    public static bool LineLineIntersection(out Vector3 intersection, Vector3 linePoint1, Vector3 lineVec1, Vector3 linePoint2, Vector3 lineVec2)
    {
        Vector3 lineVec3 = linePoint2 - linePoint1;
        Vector3 crossVec1and2 = Vector3.Cross(lineVec1, lineVec2);
        Vector3 crossVec3and2 = Vector3.Cross(lineVec3, lineVec2);

        float planarFactor = Vector3.Dot(lineVec3, crossVec1and2);

        if (Mathf.Abs(planarFactor) < 0.0001f && crossVec1and2.sqrMagnitude > 0.0001f)
        {
            // s is measured in units of lineVec1, so the directions need not be normalized.
            float s = Vector3.Dot(crossVec3and2, crossVec1and2) / crossVec1and2.sqrMagnitude;
            intersection = linePoint1 + (lineVec1 * s);
            return true;
        }
        else
        {
            intersection = Vector3.zero;
            return false;
        }
    }

    /// <summary>
    /// Compares the first triangle's winding in vertex XY with its winding in UV. Crosses of 2D
    /// vectors have only a z part, so a negative dot means the windings are opposite.
    /// </summary>
    public static bool AreUVsFlipped(Mesh mesh)
    {
        int i0 = mesh.triangles[0];
        int i1 = mesh.triangles[1];
        int i2 = mesh.triangles[2];

        Vector2 p0 = mesh.vertices[i0];
        Vector2 p1 = mesh.vertices[i1];
        Vector2 p2 = mesh.vertices[i2];

        Vector2 v0 = (p1 - p0).normalized;
        Vector2 v1 = (p2 - p1).normalized;
        Vector3 triNormal = Vector3.Cross(v0, v1);

        Vector2 u0 = mesh.uv[i0];
        Vector2 u1 = mesh.uv[i1];
        Vector2 u2 = mesh.uv[i2];

        Vector2 uv0 = (u1 - u0).normalized;
        Vector2 uv1 = (u2 - u1).normalized;
        Vector3 uvNormal = Vector3.Cross(uv0, uv1);

        return Vector3.Dot(triNormal, uvNormal) < 0;
    }

    /// <summary>
    /// Maps the straight UV segment onto the mesh surface as up to steps + 1 samples. Each sample
    /// is a world position raised heightOffset along its world normal, paired with that normal.
    /// </summary>
    public static List<(Vector3, Vector3)> InterpolateUVToWorld(
        Vector2 startUV,
        Vector2 endUV,
        float worldDistance,
        Mesh mesh,
        Transform meshTransform,
        int steps = 200,
        float heightOffset = 0.002f)
    {
        List<(Vector3, Vector3)> points = new();
        var uvs = mesh.uv;
        var vertices = mesh.vertices;
        var normals = mesh.normals;
        var tris = mesh.triangles;

        var safeStart = startUV;
        var safeEnd = endUV;

        // Returns null when the UV distance exceeds worldDistance by more than 0.1.
        if (Vector2.Distance(startUV, endUV) - worldDistance > HorizontalStretchFactor)
        {
            return null;
        }

        // A vertical gap over half the texture is treated as crossing the v seam. Start 0.9 and
        // end 0.1 become 0.9 to 1.1, and samples above 1 fold back to the range 0 to 0.1.
        if (Mathf.Abs(endUV.y - startUV.y) > 0.5f)
        {
            if (endUV.y < startUV.y)
            {
                safeEnd.y += 1;
            }
            else
            {
                safeStart.y += 1;
            }
        }

        int lastHitTri = -1;
        for (int i = 0; i <= steps; i++)
        {
            float t = i / (float)steps;
            Vector2 targetUV = Vector2.Lerp(safeStart, safeEnd, t);

            // U always wraps into [0, 1).
            targetUV.x = Mathf.Repeat(targetUV.x, 1.0f);
            if (targetUV.y > 1f)
            {
                targetUV.y -= 1f;
            }

            bool foundOnBoundary = false;

            // Consecutive samples usually land in the same triangle, so the last hit is tried
            // before scanning all triangles.
            if (lastHitTri >= 0)
            {
                int localI0 = tris[lastHitTri * 3 + 0];
                int localI1 = tris[lastHitTri * 3 + 1];
                int localI2 = tris[lastHitTri * 3 + 2];

                Vector2 localUv0 = uvs[localI0];
                Vector2 localUv1 = uvs[localI1];
                Vector2 localUv2 = uvs[localI2];

                Vector3 localBarycentric = GetBarycentricCoords(targetUV, localUv0, localUv1, localUv2);
                // All weights non-negative means the sample lies inside the triangle or on its
                // edge.
                if (localBarycentric.x >= 0 && localBarycentric.y >= 0 && localBarycentric.z >= 0)
                {
                    Vector3 localPos = localBarycentric.x * vertices[localI0] +
                                       localBarycentric.y * vertices[localI1] +
                                       localBarycentric.z * vertices[localI2];

                    Vector3 localNormal = (localBarycentric.x * normals[localI0] +
                                           localBarycentric.y * normals[localI1] +
                                           localBarycentric.z * normals[localI2]).normalized;

                    Vector3 localWorldPos = meshTransform.TransformPoint(localPos);
                    Vector3 localWorldNormal = meshTransform.TransformDirection(localNormal);

                    localWorldPos += localWorldNormal * heightOffset;
                    points.Add((localWorldPos, localWorldNormal));
                    foundOnBoundary = true;
                }
            }

            // Full linear scan. A sample that lands in no UV triangle is dropped, so the list may
            // hold fewer than steps + 1 points.
            if (!foundOnBoundary)
            {
                for (int triIdx = 0; triIdx < tris.Length / 3; triIdx++)
                {
                    int tri_i0 = tris[triIdx * 3 + 0];
                    int tri_i1 = tris[triIdx * 3 + 1];
                    int tri_i2 = tris[triIdx * 3 + 2];

                    Vector2 tri_uv0 = uvs[tri_i0];
                    Vector2 tri_uv1 = uvs[tri_i1];
                    Vector2 tri_uv2 = uvs[tri_i2];

                    Vector3 triangleBarycentric = GetBarycentricCoords(targetUV, tri_uv0, tri_uv1, tri_uv2);
                    if (triangleBarycentric.x >= 0 && triangleBarycentric.y >= 0 && triangleBarycentric.z >= 0)
                    {
                        Vector3 triPos = triangleBarycentric.x * vertices[tri_i0] +
                                         triangleBarycentric.y * vertices[tri_i1] +
                                         triangleBarycentric.z * vertices[tri_i2];

                        Vector3 triNormal = (triangleBarycentric.x * normals[tri_i0] +
                                             triangleBarycentric.y * normals[tri_i1] +
                                             triangleBarycentric.z * normals[tri_i2]).normalized;

                        Vector3 triangleWorldPos = meshTransform.TransformPoint(triPos);
                        Vector3 triangleWorldNormal = meshTransform.TransformDirection(triNormal);

                        triangleWorldPos += triangleWorldNormal * heightOffset;
                        points.Add((triangleWorldPos, triangleWorldNormal));

                        lastHitTri = triIdx;
                        break;
                    }
                }
            }
        }

        return points;
    }

    /// <summary>
    /// Barycentric weights of p in triangle abc, computed from dot products. The returned
    /// components weight a, b and c in that order, matching how callers mix vertices.
    /// </summary>
    private static Vector3 GetBarycentricCoords(Vector2 p, Vector2 a, Vector2 b, Vector2 c)
    {
        var v0 = c - a;
        var v1 = b - a;
        var v2 = p - a;

        float dot00 = Vector2.Dot(v0, v0);
        float dot01 = Vector2.Dot(v0, v1);
        float dot02 = Vector2.Dot(v0, v2);
        float dot11 = Vector2.Dot(v1, v1);
        float dot12 = Vector2.Dot(v1, v2);
        float invDenom = 1.0f / (dot00 * dot11 - dot01 * dot01);

        float u = (dot11 * dot02 - dot01 * dot12) * invDenom;
        float v = (dot00 * dot12 - dot01 * dot02) * invDenom;
        return new Vector3(1 - u - v, v, u);
    }

    /// <summary>
    /// Quad spanning x from 0 to width, centered on y = 0. UVs equal positions shifted up by half
    /// the height, so a texture tiles once per unit.
    /// </summary>
    public static Mesh BuildFabricQuad(float width, float height)
    {
        float half = height * 0.5f;
        var mesh = new Mesh
        {
            vertices = new[]
            {
                new Vector3(0f, -half, 0f), new Vector3(width, -half, 0f),
                new Vector3(0f, half, 0f), new Vector3(width, half, 0f)
            },
            uv = new[]
            {
                new Vector2(0f, 0f), new Vector2(width, 0f),
                new Vector2(0f, height), new Vector2(width, height)
            },
            triangles = new[] { 0, 2, 1, 2, 3, 1 }
        };
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        return mesh;
    }

    /// <summary>
    /// Adds a seam-allowance band around a flat mesh's boundary loop, in place, with one offset
    /// vertex and one quad per boundary edge.
    /// </summary>
    public static void ExtendMeshWithSeamAllowance(Mesh mesh, List<EdgeHelpers.Edge> boundaryPath = null)
    {
        // When no path is given, the boundary is found and ordered from the triangles.
        if (boundaryPath == null)
            boundaryPath = EdgeHelpers.SortEdges(EdgeHelpers.FindBoundary(EdgeHelpers.GetEdges(mesh.triangles)), mesh.vertices);

        if (boundaryPath.Count == 0)
        {
            Debug.LogError($"ExtendMeshWithSeamAllowance: mesh '{mesh.name}' has no boundary edges — likely closed/watertight or contains duplicated geometry. Skipping seam allowance.", mesh);
            return;
        }

        var originalVertices = mesh.vertices;
        var originalUVs = mesh.uv;
        var originalTriangles = mesh.triangles;

        var newVertices = new List<Vector3>(originalVertices);
        var newUVs = new List<Vector2>(originalUVs);
        var newTriangles = new List<int>(originalTriangles);

        // pad existing vertices with opaque white to preserve original appearance
        var newColors = new List<Color32>(originalVertices.Length);
        for (int i = 0; i < originalVertices.Length; i++)
            newColors.Add(new Color32(255, 255, 255, 255));

        var offsetVertices = new List<Vector3>(); // 2D/XY offsets
        var offsetUVs = new List<Vector2>(); // 2D UV offsets

        int originalVertCount = newVertices.Count;

        // seam thickness constants
        var smallLen = Vector3.Distance(originalVertices[boundaryPath[0].v1], originalVertices[boundaryPath[0].v2]); // eg. 0.1
        var smallLenUv = Vector3.Distance(originalUVs[boundaryPath[0].v1], originalUVs[boundaryPath[0].v2]);

        // The first boundary edge fixes the UV-to-position ratio. An edge 0.1 long in positions
        // and 0.05 in UV gives a UV thickness of 0.02 / 0.1 * 0.05 = 0.01, matching the 0.02
        // position thickness.
        var uvSeamConstant = 0.02f / smallLen * smallLenUv;

        for (int i = 0; i < boundaryPath.Count; i++)
        {
            var edge = boundaryPath[i];
            // The wrapped index pairs the first edge with the last, treating the path as a closed
            // loop.
            var prevEdge = boundaryPath[(i - 1 + boundaryPath.Count) % boundaryPath.Count];

            var v1_start = originalVertices[edge.v1];
            var v1_end = originalVertices[edge.v2];
            var v2_start = originalVertices[prevEdge.v1];
            var v2_end = originalVertices[prevEdge.v2];

            // Each offset vertex sits off its edge's start, at the corner between the previous
            // edge and this one.
            Vector3 offset = GetIntersectedOffset(v1_start, v1_end, v2_start, v2_end, 0.02f);
            offsetVertices.Add(offset);

            var uv1 = originalUVs[edge.v1];
            var uv2 = originalUVs[edge.v2];

            var uv3 = originalUVs[prevEdge.v1];
            var uv4 = originalUVs[prevEdge.v2];

            var uvOffset = (Vector2)GetIntersectedOffset(uv1, uv2, uv3, uv4, uvSeamConstant);
            offsetUVs.Add(uvOffset);
        }

        // Add offset vertices, UVs, and colors
        newVertices.AddRange(offsetVertices);
        newUVs.AddRange(offsetUVs);

        // Offset vertices are black, so vertex colour runs from white at the original boundary to
        // black at the band's outer edge.
        while (newColors.Count < newVertices.Count)
            newColors.Add(new Color32(0, 0, 0, 255));

        // Build seam quad triangles
        for (int i = 0; i < boundaryPath.Count; i++)
        {
            var curr = boundaryPath[i];

            int a = curr.v1;
            int b = curr.v2;
            int offA = originalVertCount + i;
            // offB is the offset vertex made for the next edge's start. The quad spans this edge
            // only when each edge's v2 is the next edge's v1, as an ordered loop gives.
            int offB = originalVertCount + (i + 1) % boundaryPath.Count;

            // Two triangles forming the seam quad
            newTriangles.Add(a);
            newTriangles.Add(offA);
            newTriangles.Add(b);

            newTriangles.Add(offA);
            newTriangles.Add(offB);
            newTriangles.Add(b);
        }

        // Apply modified mesh
        mesh.Clear();
        mesh.vertices = newVertices.ToArray();
        mesh.uv = newUVs.ToArray();
        mesh.triangles = newTriangles.ToArray();
        mesh.colors32 = newColors.ToArray();
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();
        mesh.RecalculateTangents();
    }

    /// <summary>
    /// Shifts both edges sideways by seamThickness along direction × back, which turns a +x edge
    /// toward +y, and returns where the shifted lines meet, with z dropped. Edge (0,0)-(1,0) after
    /// edge (0,-1)-(0,0) at 0.02 gives lines y = 0.02 and x = -0.02, meeting at (-0.02, 0.02).
    /// </summary>
    public static Vector3 GetIntersectedOffset(Vector3 vec1start, Vector3 vec1end, Vector3 vec2start, Vector3 vec2end,
        float seamThickness)
    {
        // get seam plane normal
        var dir1 = (vec1end - vec1start).normalized;
        var normal1 = Vector3.Cross(dir1, Vector3.back);
        var offsetV1Start = vec1start + normal1 * seamThickness;
        var offsetV1End = vec1end + normal1 * seamThickness;

        var dir2 = (vec2end - vec2start).normalized;
        var normal2 = Vector3.Cross(dir2, Vector3.back);
        var offsetV2Start = vec2start + normal2 * seamThickness;
        var offsetV2End = vec2end + normal2 * seamThickness;

        var offsetVertexPos = (Vector2)offsetV1Start;
        if (LineLineIntersection(out Vector3 seamIntersection, offsetV1Start,(offsetV1End - offsetV1Start).normalized, offsetV2Start, (offsetV2End - offsetV2Start).normalized))
        {
            // A meeting point three thicknesses or more from the corner falls back to the first
            // edge's shifted start. This happens, for example, at nearly parallel edges.
            float limit = seamThickness * 3.0f;
            // Clamp: if the intersection is further away than the limit, treat it as a disjoint edge
            if (Vector3.Distance(seamIntersection, vec1start) < limit)
            {
                offsetVertexPos = seamIntersection;
            }
        }

        return offsetVertexPos;
    }
}
