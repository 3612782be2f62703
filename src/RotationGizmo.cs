/*
 * Draws three rotation rings around the current accessory and turns pointer drags on them into
 * rotations of that accessory in its surface frame. Show and Hide set the target. Each frame the
 * caller runs Tick after the camera is placed: Tick rebuilds the ring arcs, hit-tests the pointer,
 * and begins, continues or ends a drag. LateUpdate then rebuilds the arcs again and regenerates
 * the ribbon meshes. A drag either measures the angle swept on the ring's plane or, when the ring
 * is nearly edge-on, projects pointer motion onto the ring's screen tangent, with snapping holding
 * back remainders in pendingAngle.
 */
using System.Linq;
using Framework;
using UnityEngine;

public class RotationGizmo : MonoBehaviour
{
    [SerializeField] private Material ringMaterial;
    /// <summary>
    /// Indexed by ring number, so it needs at least three entries: ring 0, 1 and 2 turn about the
    /// surface frame's x, y and z axes.
    /// </summary>
    [SerializeField] private Color[] ringColors = { Color.red, Color.green, Color.blue };

    // --- Screen-space sizing. The ring radius scales with the camera's distance to the target, so the rings keep a constant size on screen; widths are in pixels.
    [SerializeField] private float scaleFactor = 0.07f;
    /// <summary>
    /// Both widths are full ribbon widths in pixels; UpdateVisuals halves them before BuildRibbon
    /// offsets each side.
    /// </summary>
    [SerializeField] private float ringWidthPx = 3f;
    [SerializeField] private float hoverWidthPx = 5f;

    // --- Pointer proximity: the hit band grabs the ring near the pointer, the show band fades the rings in before it.
    [SerializeField] private float hitDistancePx = 12f;
    [SerializeField] private float showDistancePx = 50f;

    /// <summary>
    /// Samples per ring. Awake reads this once to size every buffer and the index list, so changing
    /// it later has no effect. It must be at least 2, because the ribbon and the hit test work on
    /// segments between neighbouring samples.
    /// </summary>
    [SerializeField] private int segments = 64;
    /// <summary>
    /// In degrees. Applied only while InputReader.MultiPlace is held.
    /// </summary>
    [SerializeField] private float snapAngle = 15f;

    // --- Edge-on behaviour. Below this view/axis alignment the ring is nearly flat on screen, so dragging follows the cursor's projected tangent instead.
    [SerializeField, Range(0f, 0.5f)] private float edgeOnThreshold = 0.15f;

    // --- Past this alignment the drawn arc grows from the near half of the ring towards the full circle.
    [SerializeField, Range(0f, 1f)] private float fullRingStart = 0.85f;

    private const int RingCount = 3;

    /// <summary>
    /// Local unit axes of the three rings. They are rotated into world axes for drawing and passed
    /// unrotated to RotateInSurfaceFrame when applying a drag.
    /// </summary>
    private static readonly Vector3[] Units = { Vector3.right, Vector3.up, Vector3.forward };

    /// <summary>
    /// Fixed at RingCount, matching the loops over the rings.
    /// </summary>
    private readonly Mesh[] meshes = new Mesh[RingCount];
    private readonly MeshRenderer[] renderers = new MeshRenderer[RingCount];
    private readonly Transform[] ringTransforms = new Transform[RingCount];
    /// <summary>
    /// World-space arc samples per ring, refilled by every RebuildGeometry call.
    /// </summary>
    private Vector3[][] points;
    private readonly Vector3[] axes = new Vector3[RingCount];
    /// <summary>
    /// Scratch buffer of projected samples, reused in turn by each ring in BuildRibbon.
    /// </summary>
    private Vector3[] screenPoints;

    /// <summary>
    /// The same vertex and colour arrays are refilled for each ring just before that ring's
    /// SetVertices and SetColors calls.
    /// </summary>
    private Vector3[] verts;
    private Color[] colors;

    /// <summary>
    /// -1 means no ring. hoveredRing is recomputed only while no drag is active.
    /// </summary>
    private int hoveredRing = -1;
    /// <summary>
    /// Any value of 0 or more means a drag is in progress; Tick then skips hover testing and keeps
    /// claiming the pointer.
    /// </summary>
    private int activeRing = -1;
    private AccessoryItem target;
    private Vector3 center;
    private float radius;
    /// <summary>
    /// Pixel distance from the pointer to the nearest visible ring, taken from the last hover test;
    /// it drives the fade in UpdateVisuals and is not refreshed during a drag.
    /// </summary>
    private float lastDistance;

    /// <summary>
    /// grabDir serves plane-angle drags. edgeOn, screenTangent, lastMouse and degreesPerPixel serve
    /// edge-on drags and are set in BeginDrag.
    /// </summary>
    private Vector3 grabDir;
    private bool edgeOn;
    private Vector2 screenTangent;
    private Vector2 lastMouse;
    private float degreesPerPixel;
    /// <summary>
    /// Degrees accumulated but not yet applied, because snapping only releases whole steps.
    /// </summary>
    private float pendingAngle;

    private Camera Cam => GameManager.Instance.mainCamera;
    private Mannequin Mannequin => MannequinScene.Instance.mannequin;

    private void Awake()
    {
        points = new Vector3[RingCount][];
        screenPoints = new Vector3[segments];
        verts = new Vector3[segments * 2];
        colors = new Color[segments * 2];

        // Builds an open strip of quads. Samples i and i+1 give vertices 2i, 2i+1, 2i+2 and 2i+3,
        // split into two triangles. For i = 0 these are (0,1,2) and (1,3,2). There is no quad
        // joining the last sample back to the first.
        var triangles = new int[(segments - 1) * 6];
        for (int i = 0; i < segments - 1; i++)
        {
            int v = i * 2;
            int next = v + 2;
            int t = i * 6;
            triangles[t]     = v;
            triangles[t + 1] = v + 1;
            triangles[t + 2] = next;
            triangles[t + 3] = v + 1;
            triangles[t + 4] = next + 1;
            triangles[t + 5] = next;
        }

        for (int i = 0; i < RingCount; i++)
        {
            points[i] = new Vector3[segments];

            var ringObject = new GameObject("Ring " + i);
            ringObject.transform.SetParent(transform, false);
            ringTransforms[i] = ringObject.transform;

            var mesh = new Mesh { name = "Ring " + i };
            // The vertices are rewritten every frame by BuildRibbon.
            mesh.MarkDynamic();
            // Vertices are assigned before triangles because Unity rejects triangle indices beyond
            // the current vertex count.
            mesh.vertices = verts;
            mesh.colors = colors;
            mesh.triangles = triangles;
            meshes[i] = mesh;

            ringObject.AddComponent<MeshFilter>().sharedMesh = mesh;
            var mr = ringObject.AddComponent<MeshRenderer>();
            mr.sharedMaterial = ringMaterial;
            mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            mr.receiveShadows = false;
            mr.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            mr.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            renderers[i] = mr;
        }
    }

    private void Start()
    {
        // Keeps the gizmo hidden when Show was not called before the first activation.
        if (target == null)
        {
            gameObject.SetActive(false);
        }
    }

    public void Show(AccessoryItem item)
    {
        target = item;
        hoveredRing = activeRing = -1;
        pendingAngle = 0f;
        gameObject.SetActive(true);
        // Builds the arcs and meshes right away, so the rings are correct on the frame they
        // appear.
        RebuildGeometry();
        UpdateVisuals();
    }

    public void Hide()
    {
        target = null;
        hoveredRing = activeRing = -1;
        gameObject.SetActive(false);
    }

    /// <summary>Call after the posing camera for this frame is in place: re-projects the rings, hit-tests, starts and continues a drag. Returns whether the gizmo claimed this frame.</summary>
    public bool Tick()
    {
        if (target == null)
        {
            return false;
        }

        RebuildGeometry();

        // While dragging, the frame is claimed even on the frame the button is released, and the
        // drag ends there.
        if (activeRing >= 0)
        {
            if (Input.GetMouseButton(0))
            {
                ContinueDrag();
            }
            else
            {
                EndDrag();
            }

            return true;
        }

        // The pointer counts as over no ring while it is over UI. A drag starts only on the press
        // frame, and only if PointerOwner grants the pointer to the accessory owner.
        hoveredRing = InputReader.PointerOverUI ? -1 : FindHoveredRing();
        if (hoveredRing >= 0 && InputReader.LeftMouseDown && PointerOwner.TryClaim(PointerOwner.Owner.Accessory))
        {
            BeginDrag(hoveredRing);
        }

        return hoveredRing >= 0;
    }

    // ---------------- Geometry

    private void RebuildGeometry()
    {
        var cam = Cam;
        center = target.transform.position;
        // Radius grows with camera distance to keep a constant screen size. With scaleFactor 0.07,
        // a camera 10 units away gives a radius of 0.7.
        radius = Vector3.Distance(cam.transform.position, center) * scaleFactor;

        // LookRotation sends local forward to the surface normal, so ring 2 turns about the normal
        // and rings 0 and 1 about two tangent directions. The mannequin's rotation is applied on
        // top, so the normal is treated as mannequin-local.
        var surfaceFrameRotation = Mannequin.transform.rotation * Quaternion.LookRotation(target.state.surfaceNormal);
        for (int i = 0; i < RingCount; i++) axes[i] = surfaceFrameRotation * Units[i];

        var viewDirection = (cam.transform.position - center).normalized;
        for (int ring = 0; ring < RingCount; ring++)
        {
            var axis = axes[ring];
            // alignment is 1 when looking straight down the ring's axis and 0 when the ring is
            // seen edge-on.
            float alignment = Mathf.Abs(Vector3.Dot(axis, viewDirection));
            // The view direction projected onto the ring's plane becomes the arc's middle, so a
            // partial arc is always the half facing the camera.
            var toView = viewDirection - axis * Vector3.Dot(viewDirection, axis);
            if (toView.sqrMagnitude < 1e-6f)
            {
                // Viewed exactly along the axis: fall back to the next axis as the arc's middle direction.
                toView = axes[(ring + 1) % RingCount];
            }

            toView.Normalize();
            var orthogonal = Vector3.Cross(axis, toView);

            // The span stays at half a ring (π) up to fullRingStart and eases to the full 2π at
            // alignment 1. Example: alignment 0.925 gives InverseLerp 0.5, SmoothStep 0.5 and a
            // span of 1.5π. Alignment 0.5 keeps π.
            float span = Mathf.Lerp(Mathf.PI, 2f * Mathf.PI, Mathf.SmoothStep(0f, 1f, Mathf.InverseLerp(fullRingStart, 1f, alignment)));

            var p = points[ring];
            for (int i = 0; i < segments; i++)
            {
                // The samples run evenly from -span/2 to +span/2 inclusive, so at a span of 2π the
                // first and last samples coincide.
                float angle = -span * 0.5f + span * i / (segments - 1);
                p[i] = center + radius * (Mathf.Cos(angle) * toView + Mathf.Sin(angle) * orthogonal);
            }
        }
    }

    // ---------------- Pointer

    private int FindHoveredRing()
    {
        var mouse = (Vector2)Input.mousePosition;
        int best = -1;
        // A ring is picked only when it is the closest so far and also within hitDistancePx. A
        // ring whose segments are all behind the camera reports infinity and is never picked.
        float bestDistance = int.MaxValue;
        for (int ring = 0; ring < RingCount; ring++)
        {
            float distance = ScreenDistanceToRing(ring, mouse, out _);
            if (distance < bestDistance)
            {
                bestDistance = distance;
                if (distance < hitDistancePx) best = ring;
            }
        }

        // Kept even when no ring is hit, so the fade can start from showDistancePx.
        lastDistance = bestDistance;
        return best;
    }

    private float ScreenDistanceToRing(int ring, Vector2 mouse, out int nearestSegment)
    {
        var cam = Cam;
        var ringPoints = points[ring];
        float best = float.PositiveInfinity;
        nearestSegment = 0;
        var previous = cam.WorldToScreenPoint(ringPoints[0]);
        for (int i = 1; i < segments; i++)
        {
            var current = cam.WorldToScreenPoint(ringPoints[i]);
            // Segments with an endpoint at or behind the camera (screen z ≤ 0) are skipped, since
            // their projected positions are meaningless. nearestSegment is the index of the closer
            // segment's end sample.
            if (previous.z > 0f && current.z > 0f)
            {
                float d = DistanceToSegment(mouse, previous, current);
                if (d < best)
                {
                    best = d;
                    nearestSegment = i;
                }
            }

            previous = current;
        }

        return best;
    }

    private static float DistanceToSegment(Vector2 p, Vector2 a, Vector2 b)
    {
        var ab = b - a;
        float lengthSqr = ab.sqrMagnitude;
        // t is the pointer's projection onto the segment, clamped to [0,1], so distances past
        // either end are measured to that endpoint. A zero-length segment measures to a.
        float t = lengthSqr > 0f ? Mathf.Clamp01(Vector2.Dot(p - a, ab) / lengthSqr) : 0f;
        return Vector2.Distance(p, a + ab * t);
    }

    // ---------------- Dragging

    private void BeginDrag(int ring)
    {
        activeRing = ring;
        pendingAngle = 0f;

        var cam = Cam;
        var axis = axes[ring];
        // Compares the axis with the camera's forward vector. An absolute dot below 0.15 means the
        // ring's plane is within about 8.6° of the viewing direction, so its projected circle is
        // nearly a line.
        edgeOn = Mathf.Abs(Vector3.Dot(axis, cam.transform.forward)) < edgeOnThreshold;
        if (edgeOn)
        {
            // The grip point is the end sample of the ring segment nearest the pointer.
            ScreenDistanceToRing(ring, Input.mousePosition, out int nearest);
            var gripPoint = points[ring][nearest];
            var toGrip = gripPoint - center;
            var tangent = Vector3.Cross(axis, toGrip).normalized;

            // Screen direction of the ring's tangent at the grip point; pointer movement along it is turned into degrees.
            var s0 = (Vector2)cam.WorldToScreenPoint(gripPoint);
            // Projecting a short step along the 3D tangent gives that tangent's direction on
            // screen.
            var s1 = (Vector2)cam.WorldToScreenPoint(gripPoint + tangent * radius * 0.1f);
            screenTangent = (s1 - s0).normalized;

            float arcFraction = radius / Vector3.Distance(cam.transform.position, center);
            // arcFraction works out to scaleFactor here, because radius was computed from the same
            // camera and centre this frame. scaleFactor therefore cancels, and each pixel along
            // the tangent is 0.03·180/π, about 1.72°.
            degreesPerPixel = 0.03f * scaleFactor * 180f / (Mathf.PI * arcFraction);
            lastMouse = Input.mousePosition;
        }
        else
        {
            // Plane-angle mode records the starting direction; ContinueDrag measures rotation from
            // it frame by frame.
            grabDir = DirectionOnRingPlane(axis);
        }
    }

    // Direction from the centre to where the pointer ray meets the ring's plane; keeps the previous direction when the hit is at the centre.
    private Vector3 DirectionOnRingPlane(Vector3 axis)
    {
        var plane = new Plane(axis, center);
        var ray = Cam.ScreenPointToRay(Input.mousePosition);
        plane.Raycast(ray, out float distance);
        var offset = ray.GetPoint(distance) - center;
        return offset.sqrMagnitude > 1e-8f ? offset.normalized : grabDir;
    }

    private void ContinueDrag()
    {
        var axis = axes[activeRing];
        float angle;
        if (edgeOn)
        {
            var mouse = (Vector2)Input.mousePosition;
            // Only pointer motion along the ring's screen tangent counts. Example: 10 px along it
            // gives about 17.2°, and motion across it gives nothing.
            angle = Vector2.Dot(mouse - lastMouse, screenTangent) * degreesPerPixel;
            lastMouse = mouse;
        }
        else
        {
            var dir = DirectionOnRingPlane(axis);
            // The signed angle between the previous and current plane directions about the axis.
            // grabDir then advances, so each frame adds a small increment instead of re-measuring
            // from the press.
            angle = Vector3.SignedAngle(grabDir, dir, axis);
            grabDir = dir;
        }

        pendingAngle += angle;

        float applied = pendingAngle;
        // With snapping, only whole steps are applied and the rest is kept. Example: 22° pending
        // rounds to one 15° step, leaving 7°; 7° alone rounds to 0 and keeps accumulating. Without
        // snapping, all of it is applied and pendingAngle returns to 0.
        if (InputReader.MultiPlace) applied = Mathf.Round(pendingAngle / snapAngle) * snapAngle;
        pendingAngle -= applied;

        if (applied != 0f)
        {
            // The rotation is about the ring's local unit axis, which matches the world axis drawn
            // only because both come from the same surface frame.
            target.RotateInSurfaceFrame(Quaternion.AngleAxis(applied, Units[activeRing]));
        }
    }

    private void EndDrag()
    {
        activeRing = -1;
        pendingAngle = 0f;
    }

    // ---------------- Drawing

    private void LateUpdate()
    {
        // The target has been destroyed or cleared.
        if (target == null)
        {
            Hide();
            return;
        }

        // Rebuilding here picks up any rotation that ContinueDrag applied after Tick's own
        // rebuild.
        RebuildGeometry();
        UpdateVisuals();
    }

    private void UpdateVisuals()
    {
        // Maps pointer distance to ring alpha. It is 0 at showDistancePx or farther and 1 at
        // hitDistancePx. With the defaults, a distance of 31 px gives (50−31)/38 = 0.5.
        float proximity = Mathf.Clamp(showDistancePx - lastDistance, 0f, int.MaxValue) / (showDistancePx - hitDistancePx);
        for (int i = 0; i < RingCount; i++)
        {
            // During a drag only the active ring is drawn.
            bool visible = activeRing < 0 || activeRing == i;
            renderers[i].enabled = visible;
            if (!visible) continue;

            bool highlighted = i == activeRing || (activeRing < 0 && i == hoveredRing);
            float halfWidth = (highlighted ? hoverWidthPx : ringWidthPx) * 0.5f;
            // Highlighted rings ignore the proximity fade and draw opaque white.
            var color = highlighted ? Color.white : ringColors[i].WithAlpha(proximity);
            BuildRibbon(i, halfWidth, color);
        }
    }

    /// <summary>Extrudes the projected curve into a screen-space ribbon: each vertex is offset half a width along the screen-space normal of its incoming/outgoing tangent and unprojected at its own depth, so thickness is uniform in pixels. Vertices are stored in the local space of the ring's transform.</summary>
    private void BuildRibbon(int ring, float halfWidth, Color color)
    {
        var cam = Cam;
        var ringPoints = points[ring];
        var ring_transform = ringTransforms[ring];

        for (int i = 0; i < segments; i++)
        {
            screenPoints[i] = cam.WorldToScreenPoint(ringPoints[i]);
        }

        for (int i = 0; i < segments; i++)
        {
            var current = screenPoints[i];
            Vector2 normal;
            if (i == 0)
            {
                normal = Perp(((Vector2)screenPoints[1] - (Vector2)current).normalized);
            }
            else if (i == segments - 1)
            {
                normal = Perp(((Vector2)current - (Vector2)screenPoints[i - 1]).normalized);
            }
            else
            {
                var a = Perp(((Vector2)current - (Vector2)screenPoints[i - 1]).normalized);
                var b = Perp(((Vector2)screenPoints[i + 1] - (Vector2)current).normalized);
                // The sum of the two unit perpendiculars points along the corner's bisector. Once
                // normalised, the ribbon gets slightly narrower at sharp turns.
                normal = a + b;
                if (normal.sqrMagnitude < 1e-6f)
                {
                    normal = b; // 180 degree corner
                }
            }

            normal.Normalize();

            var offset = (Vector3)(normal * halfWidth);
            verts[i * 2]     = ring_transform.InverseTransformPoint(cam.ScreenToWorldPoint(current + offset));
            verts[i * 2 + 1] = ring_transform.InverseTransformPoint(cam.ScreenToWorldPoint(current - offset));

            colors[i * 2] = color;
            colors[i * 2 + 1] = color;
        }

        var mesh = meshes[ring];
        mesh.SetVertices(verts);
        mesh.SetColors(colors);
        // Bounds must follow the vertices, which move every frame, or the ring could be culled
        // using stale bounds.
        mesh.RecalculateBounds();
    }

    /// <summary>
    /// Rotates a screen vector 90° counter-clockwise, e.g. (1,0) becomes (0,1).
    /// </summary>
    private static Vector2 Perp(Vector2 v) => new Vector2(-v.y, v.x);
}
