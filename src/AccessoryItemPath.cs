/*
 * Builds a strip mesh and a row of bead objects that follow a chain of placed nodes across
 * surfaces on the Mannequin physics layer. Nodes are stored in local space in the item state and
 * mirrored by pin objects. Adding, moving or removing a node clears a per-span cache and then
 * either rebuilds at once or marks the mesh dirty for the next LateUpdate that follows a
 * FixedUpdate. Each span between two nodes comes from UVInterpolate, which splits the walk
 * wherever the collider changes and falls back to RaymarchInterpolate. The joined path is then
 * resampled, smoothed, offset by height and tilt, and turned into the mesh and the beads. Several
 * scratch lists are reused between calls, so what they hold is only valid until the next call that
 * fills them.
 */
using System;
using System.Collections.Generic;
using Framework;
using SoundManager;
using UnityEngine;
using UnityEngine.Serialization;

public class AccessoryItemPath : AccessoryItem
{
	/// <summary>
	/// The FormerlySerializedAs attributes let Unity load data saved under the older field names
	/// into these fields. These base values are combined with the state offsets in the clamped
	/// properties below.
	/// </summary>
	[SerializeField] [FormerlySerializedAs("height")] private float _baseHeight;
	[SerializeField] [FormerlySerializedAs("pivot")] private float _basePivot = 0.25f;
	[SerializeField] [FormerlySerializedAs("width")] private float _baseWidth;
	[SerializeField] [FormerlySerializedAs("tiltAngle")] private float _baseTiltAngle;
	/// <summary>
	/// World-space spacing between resampled path points. UpdateBeads also divides by it to turn
	/// bead spacing into a point stride.
	/// </summary>
	[SerializeField] private float resampleDistance = 0.02f;
	/// <summary>
	/// How far each step traverses (for smoothly wrapping around object corners). Smaller = more precise
	/// </summary>
	[SerializeField] private float stepDist = 0.001f;
	/// <summary>
	/// Maximum degrees to rotate per step while following mannequin surface
	/// </summary>
	[SerializeField] private float maxNormalRotationPerStep = 1f;
	/// <summary>
	/// Number of ring rays sampled per step. Each casts in a different direction around the ring.
	/// The averaged hit normal is fed into the next step's surface tracking.
	/// </summary>
	[SerializeField] private int normalSmoothIterations = 5;
	/// <summary>
	/// Spread of the ring rays around the base direction; grows with height.
	/// </summary>
	[SerializeField] private float normalSmoothRadius = 1;
	/// <summary>
	/// Averages adjacent node normals along the built path to reduce rough seams at placed points.
	/// </summary>
	[SerializeField] private int pathNormalSmoothIterations = 2;
	/// <summary>
	/// Added to pathNormalSmoothIterations in proportion to heightM. With the defaults, a height of
	/// 0.02 (heightM 1) gives 2 + 6 = 8 normal-smoothing passes.
	/// </summary>
	[SerializeField] private int extraNormalSmoothIterationsAtMaxHeight = 6;
	/// <summary>
	/// Position-smoothing passes at full height. Scaled by heightM and rounded, so a height at or
	/// below 0.0001 gives no position smoothing.
	/// </summary>
	[SerializeField] private int positionSmoothIterationsAtMaxHeight = 4;
	/// <summary>
	/// Passed straight through to MeshHelpers.GeneratePathMesh when the mesh is built from the real
	/// path.
	/// </summary>
	[SerializeField] private float disconnectAngle = 60f;
	public float maxDistance = 0.15f;

    /// <summary>
    /// Result flag of the most recent GetFullPath call. It is false when any span between nodes, or
    /// the preview span, could not be found.
    /// </summary>
    public bool hasValidPath;
    public GameObject rootPointObject;
    private AccessoryPin previewPointObject;

    private List<AccessoryPin> pointObjects = new List<AccessoryPin>();
    private List<GameObject> beadObjects = new List<GameObject>();
    /// <summary>
    /// One entry per span between node i and node i + 1, holding that span's sampled points in this
    /// object's local space. An entry is only reused when its index is already filled, so the cache
    /// is cleared whenever nodes change.
    /// </summary>
    private readonly List<List<ValueTuple<Vector3, Vector3>>> pathCache = new List<List<ValueTuple<Vector3, Vector3>>>();
    [Header("Beads")]
    public GameObject[] beadPrefabs;


    /// <summary>
    /// Set whenever the node chain changes. It is consumed by LateUpdate only after a FixedUpdate
    /// has run while it was set.
    /// </summary>
    private bool meshDirty;
    private bool hasHadFixedUpdate;
    /// <summary>
    /// When true, resampling skips surface normal sampling and OnEnable does not force a rebuild,
    /// because the preview path is not placed on a mannequin.
    /// </summary>
    private bool shopPreview;
    [SerializeField] private float beadSpacing = 0.1f;
    public bool debugPath;
    public bool debugPoints;
    public bool debugRebuildEveryFrame;
    public bool debugDrawSmoothingRays;

    /// <summary>
    /// Last accepted preview or moved-node point and normal. The zero pair marks that there is
    /// none, and it is reset to that whenever nodes are added or removed.
    /// </summary>
    public ValueTuple<Vector3, Vector3> lastPreviewPos;

    // ------------------------------------------------------------------
    // Effective parameters = base + state offset (clamped)
    // ------------------------------------------------------------------
    public float height => Mathf.Clamp(_baseHeight + (state?.heightOffset ?? 0), -0.05f, 0.02f);

    /// <summary>
    /// Maps height onto 0..1 between 0.0001 and 0.02, clamped. For example, a height of 0.01 gives
    /// about 0.497, and any negative height gives 0.
    /// </summary>
    private float heightM => Mathf.InverseLerp(0.0001f, 0.02f, height);
    /// <summary>
    /// Scale factor of 1 plus the state width offset, clamped to 0.15..5. It scales the mesh width,
    /// the bead size and the bead spacing.
    /// </summary>
    public float widthScale => Mathf.Clamp(state != null ? 1f + state.widthOffset : 1f, 0.15f, 5f);
    public float width => _baseWidth * widthScale;

    /// <summary>
    /// Tilt in degrees, clamped to -90..90, used to rotate normals around the path tangent in
    /// ApplyMeshTransform.
    /// </summary>
    public float tiltAngle => Mathf.Clamp(_baseTiltAngle + (state?.tiltAngleOffset ?? 0), -90, 90);

    /// <summary>
    /// Clamped to 0..1 and handed to GeneratePathMesh for the placed path. The shop preview passes
    /// its own fixed 0.5 instead.
    /// </summary>
    public float pivot => Mathf.Clamp01(_basePivot + (state?.pivotOffset ?? 0));

    public int BeadCount { get; private set; }

    private bool _selected;

    /// <summary>
    /// The tab subscription made here is removed in OnDestroy or Finish.
    /// </summary>
    private void Awake()
    {
        rootPointObject.SetActive(false);
        SidebarInventory.Instance.OnTabSwitch += OnSidebarPanelSwitch;
    }

    public override void ShopPreview()
    {
        // Two points 0.1 apart along local X, both facing forward, give a short straight strip for
        // the shop.
        ShopPreview(new List<ValueTuple<Vector3, Vector3>>
        {
            new ValueTuple<Vector3, Vector3>(new Vector3(-0.05f, 0, 0), Vector3.forward),
            new ValueTuple<Vector3, Vector3>(new Vector3(0.05f, 0, 0), Vector3.forward)
        });
    }

    public void ShopPreview(List<ValueTuple<Vector3, Vector3>> path)
    {
        shopPreview = true;
        rootPointObject.SetActive(false);

        // The preview mesh is built from the raw two-point path with a fixed pivot of 0.5 and a
        // disconnect angle of 90. Beads use the resampled path in local coordinates.
        Mesh m = MeshHelpers.GeneratePathMesh(path, width, out float _, 0.5f, 90);
        GetComponent<MeshFilter>().sharedMesh = m;
        var resampledPath = ResamplePathEquidistant(path, resampleDistance);
        
        UpdateBeads(resampledPath, true);

        // Clearing the flag keeps LateUpdate from replacing this preview mesh with a
        // surface-traced rebuild.
        meshDirty = false;
    }

    public override void Init(AccessoryItemState state, Dress dress)
    {
        base.Init(state, dress);
        
        // Pins are only recreated while the dress is still being edited. A finished dress gets
        // just the mesh, built on the next deferred rebuild.
        if (!dress.state.finished)
        {
            foreach (var point in state.nodes)
            {
                var pin = SpawnPin();
                pin.transform.localPosition = point.position;
                // Stored normals are local to this object, so they are turned into world
                // directions. The pin faces into the surface, opposite to the normal.
                pin.transform.forward = transform.TransformDirection(-point.normal);
                pointObjects.Add(pin);
            }

            UpdatePinVisuals();
        }

        meshDirty = true;
    }

    private void OnSidebarPanelSwitch(SidebarInventory.Tab tab)
    {
        foreach (var pin in pointObjects)
        {
            // Pins are visible only while the Accessory tab is open.
            pin.gameObject.SetActive(tab == SidebarInventory.Tab.Accessory);
        }
    }

    private AccessoryPin SpawnPin()
    {
        var point = Instantiate(MannequinScene.Instance.AccessoryPlacementController.accessoryPinPrefab, transform);
        DisableShadows(point.gameObject);
        // A new pin takes the same visibility rule as OnSidebarPanelSwitch, so pins spawned on
        // another tab start hidden.
        point.gameObject.SetActive(SidebarInventory.Instance.CurrentTab == SidebarInventory.Tab.Accessory);

        return point;
    }

    private void OnDestroy()
    {
        // The inventory singleton may already be gone during teardown, so it is checked before
        // unsubscribing.
        if (SidebarInventory.HasInstance)
        {
            SidebarInventory.Instance.OnTabSwitch -= OnSidebarPanelSwitch;
        }
    }

    private void FixedUpdate()
    {
        // The rebuild is held back until at least one physics step has passed since the mesh was
        // marked dirty. RebuildMesh clears both flags.
        if (meshDirty) hasHadFixedUpdate = true;
    }

    private void LateUpdate()
    {
        if (meshDirty && hasHadFixedUpdate)
        {
            RebuildMesh();
        }
    }

    public override void ClearSurfacePosition()
    {
        // The zero pair marks that no preview point is held.
        lastPreviewPos = (Vector3.zero, Vector3.zero);
        base.ClearSurfacePosition();
        // Clears the saved nodes and the bead count as well as the scene objects, so the item
        // returns to having no path.
        state.nodes.Clear();
        state.beadCount = 0;
        foreach (var point in pointObjects) point.gameObject.SmartDestroy();
        pointObjects.Clear();
        if (previewPointObject != null) previewPointObject.gameObject.SmartDestroy();

        foreach (var prefabBead in beadObjects)
        {
            prefabBead.SmartDestroy();
        }

        beadObjects.Clear();
        pathCache.Clear();
    }

    public override void SetSurfacePosition(Vector3 pos, Quaternion rotation, Vector3 normal, Mannequin mannequin)
    {
        lastPreviewPos = (Vector3.zero, Vector3.zero);
        base.SetSurfacePosition(pos, rotation, normal, mannequin);
        rootPointObject.SetActive(false);
        // pos and rotation are in the mannequin's local space. The node is stored as a world
        // point, with the normal taken from the rotated forward axis, and AddNode converts both
        // into this object's space.
        AddNode(mannequin.transform.TransformPoint(pos), mannequin.transform.TransformDirection(rotation * Vector3.forward));

        if (previewPointObject != null) previewPointObject.gameObject.SmartDestroy();

        pathCache.Clear();
    }

    /// <summary>
    /// Joins every node-to-node span, taking cached spans where they exist, and optionally appends
    /// a span from the last node to end. Passing Vector3.zero as end means no preview span is
    /// added.
    /// </summary>
    private List<ValueTuple<Vector3, Vector3>> GetFullPath(Vector3 end, Vector3 endN)
    {
        hasValidPath = true;
        var path = new List<(Vector3 position, Vector3 normal)>();
        // A chain of n nodes has n - 1 spans. With zero or one node the loop does nothing.
        for (var i = 0; i < state.nodes.Count - 1; i++)
        {
            List<ValueTuple<Vector3, Vector3>> span;
            
            if (pathCache.Count <= i)
            {
                span = UVInterpolate(transform.TransformPoint(state.nodes[i].position),
                    transform.TransformDirection(state.nodes[i].normal),
                    transform.TransformPoint(state.nodes[i + 1].position),
                    transform.TransformDirection(state.nodes[i + 1].normal));

                // A missing span stops the walk, so the returned path holds only the spans before
                // it, and later spans stay uncached.
                if (span == null)
                {
                    hasValidPath = false;
                    break;
                }

                // Spans are cached in local space so that moving this object does not invalidate
                // them. They are turned back into world space on reuse below.
                var localPath = new List<ValueTuple<Vector3, Vector3>>(span.Count);
                foreach (var (position, normal) in span)
                {
                    var localPos    = transform.InverseTransformPoint(position);
                    var localNormal = transform.InverseTransformDirection(normal);
                    localPath.Add((localPos, localNormal));
                }

                pathCache.Add(localPath);
            }
            else
            {
                span = new List<(Vector3, Vector3)>(pathCache[i].Count);
                foreach (var (position, normal) in pathCache[i])
                {
                    var worldPos    = transform.TransformPoint(position);
                    var worldNormal = transform.TransformDirection(normal);
                    span.Add((worldPos, worldNormal));
                }
            }
            
            path.AddRange(span);
        }

        if (end != Vector3.zero)
        {
            // Uses the last node, so a preview span requires at least one placed node.
            var node = state.nodes[^1];
            var span = UVInterpolate(transform.TransformPoint(node.position),
                transform.TransformDirection(node.normal), end, endN);

            if (span == null)
            {
                hasValidPath = false;
            }
            else
            {
                path.AddRange(span);
            }
        }

        // Debug-only: draws each path normal at twice the raymarch height.
        if (debugPoints){
            foreach (var point in path){
                Debug.DrawRay(point.position, point.normal * RAYMARCH_HEIGHT * 2);
            }
        }

        return path;
    }

    public int GetIndex(GameObject pinObject)
    {
        // Returns -1 when the object is not one of this path's pins.
        return pointObjects.FindIndex(p => p.gameObject == pinObject);
    }

    /// <summary>
    /// Moves an existing node and rebuilds the mesh immediately instead of waiting for the deferred
    /// rebuild. The mesh only changes if the whole path is still valid.
    /// </summary>
    public void UpdateNodePosition(int index, Vector3 point, Vector3 normal)
    {
        if (previewPointObject != null) previewPointObject.gameObject.SmartDestroy();

        pointObjects[index].transform.position = point;
        pointObjects[index].transform.forward  = -normal;
        SetNode(index, point, normal);
        pathCache.Clear();

        var points = GetFullPath(Vector3.zero, Vector3.zero);
        if (hasValidPath)
        {
            lastPreviewPos = (point, normal);
            BuildMeshFromPath(points);
        }

        // Cleared even when the path was invalid, so a failed move leaves the previous mesh in
        // place until something else marks it dirty.
        meshDirty = false;
    }

    private void SetNode(int index, Vector3 point, Vector3 normal)
    {
        state.nodes[index] = new ValueTuple<Vector3, Vector3>(transform.InverseTransformPoint(point),
            transform.InverseTransformDirection(normal));
    }

    public void RemoveNode(int index)
    {
        // The state node list and pointObjects are kept index-aligned, so both are updated at the
        // same index.
        state.nodes.RemoveAt(index);
        pointObjects[index].gameObject.SmartDestroy();
        pointObjects.RemoveAt(index);
        pathCache.Clear();
        lastPreviewPos = (Vector3.zero, Vector3.zero);
        meshDirty = true;
        UpdatePinVisuals();
    }

    public void AddNode(Vector3 point, Vector3 normal, bool insert = false)
    {
        // With insert, the new node becomes the first node; otherwise it is appended after the
        // last one.
        var idx = insert ? 0 : state.nodes.Count;
        state.nodes.Insert(idx, new ValueTuple<Vector3, Vector3>(
            transform.InverseTransformPoint(point),
            transform.InverseTransformDirection(normal)));

        var pin = SpawnPin();
        pin.transform.position = point;
        pin.transform.forward = -normal;
        pointObjects.Insert(idx, pin);
        pathCache.Clear();
        UpdatePinVisuals();
        SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.pathItemPlace);

        lastPreviewPos = (Vector3.zero, Vector3.zero);

        meshDirty = true;
    }

    private void UpdatePinVisuals()
    {
        // Interior pins get 0.7 of the selection scale and the first and last pins get the full
        // scale. For example, when selected, interior pins are 0.77 and the end pins are 1.1.
        var scale = _selected ? 1.1f : 0.9f;
        foreach (var point in pointObjects){
            point.transform.localScale = Vector3.one * 0.7f * scale;
            point.SetHighlighted(_selected);
        }
        
        if (pointObjects.Count > 0)
        {
            pointObjects[0].transform.localScale = Vector3.one * scale;
            pointObjects[pointObjects.Count - 1].transform.localScale = Vector3.one * scale;
        }
    }

    public override void SetSelected(bool selected)
    {
        _selected = selected;
        UpdatePinVisuals();
    }

    public override void Finish()
    {
        base.Finish();
        // Unsubscribes here as well as in OnDestroy; removing a handler that is not attached has
        // no effect in C#.
        SidebarInventory.Instance.OnTabSwitch -= OnSidebarPanelSwitch;
        foreach (var point in pointObjects) point.gameObject.SmartDestroy();
        foreach (var prefabBead in beadObjects) prefabBead.SmartDestroy();
        pointObjects.Clear();
        beadObjects.Clear();
        // Pins and beads are removed, but the nodes stay in state, so the mesh is rebuilt from
        // them on the next deferred rebuild.
        meshDirty = true;
        pathCache.Clear();
    }

    public bool EndPlacing()
    {
        if (previewPointObject != null) previewPointObject.gameObject.SmartDestroy();
        // A path needs at least two nodes. With fewer, false is returned and no node is removed.
        if (state.nodes.Count <= 1) return false;
        meshDirty = true;
        pathCache.Clear();
        return true;
    }

    private void OnEnable()
    {
        // Re-enabling forces a fresh trace, because colliders may have moved while the object was
        // disabled. The shop preview keeps its fixed mesh.
        if (!shopPreview)
        {
            pathCache.Clear();
            meshDirty = true;
        }
    }

    private void DebugDraw(List<(Vector3 position, Vector3 normal)> linePoints, Color col)
    {
        // Each ray starts one raymarch height above the point and runs twice that length downward
        // through it.
        foreach (var pos in linePoints) Debug.DrawRay(pos.position + pos.normal * RAYMARCH_HEIGHT, -pos.normal * RAYMARCH_HEIGHT * 2, col);
    }

    public void RebuildMesh()
    {
        // Pushes pending Transform changes into the physics scene so the raycasts in GetFullPath
        // see current collider positions.
        Physics.SyncTransforms();
        meshDirty = false;
        hasHadFixedUpdate = false;
        var points = GetFullPath(Vector3.zero, Vector3.zero);
        BuildMeshFromPath(points);
    }

    public void MarkMeshDirty()
    {
        meshDirty = true;
    }
    
    /// <summary>
    /// Height of raymarch hit point above the surface
    /// </summary>
    const float RAYMARCH_HEIGHT = 0.0075f;
    /// <summary>
    /// Small offset to move the resulting point away from surface
    /// </summary>
    const float SURFACE_LIFT = 0.002f;
    /// <summary>
    /// Max raymarch steps allowed before timing out
    /// </summary>
    const int MAX_RAYMARCH_STEPS = 500;

    private void BuildMeshFromPath(List<ValueTuple<Vector3, Vector3>> path)
    {

        // Resample path so that point spacing is uniform along arc length.
        var resampledPath = ResamplePathEquidistant(path, resampleDistance);
        // Normal smoothing grows with height. With the defaults, heightM 0.5 gives 2 + round(3) =
        // 5 passes.
        SmoothNormalsAlongPath(resampledPath, pathNormalSmoothIterations + Mathf.RoundToInt(heightM * extraNormalSmoothIterationsAtMaxHeight));

        if (debugPath) DebugDraw(path, Color.red);
        if (debugPoints) DebugDraw(resampledPath, Color.blue);
        // ApplyMeshTransform edits the resampled list in place, which is the shared resample
        // buffer.
        ApplyMeshTransform(resampledPath);

        // The mesh is built in this object's local space, so the world-space points are converted.
        // The beads below are placed with the world-space list instead.
        var localResampledPath = new List<ValueTuple<Vector3, Vector3>>(resampledPath.Count);
        for (var i = 0; i < resampledPath.Count; i++)
        {
            localResampledPath.Add((
                transform.InverseTransformPoint(resampledPath[i].position),
                transform.InverseTransformDirection(resampledPath[i].normal)
            ));
        }

        GetComponent<MeshFilter>().sharedMesh = MeshHelpers.GeneratePathMesh(localResampledPath, width, out float _, pivot, disconnectAngle);
        UpdateBeads(resampledPath);
    }

    /// <summary>
    /// Shows a highlighted pin at the cursor point and rebuilds the mesh with a trial span from the
    /// last node to it. The node list itself is not changed.
    /// </summary>
    public void PreviewPoint(Vector3 point, Vector3 normal)
    {
        if (previewPointObject == null)
        {
            previewPointObject = SpawnPin();
            previewPointObject.SetHighlighted(true);
        }

        previewPointObject.transform.position = point;
        previewPointObject.transform.forward  = -normal;

        var points = GetFullPath(point, normal);
        if (hasValidPath)
        {
            lastPreviewPos = (point, normal);
            BuildMeshFromPath(points);
        }
    }

    public bool IsPlacementValid(Vector3 pos)
    {
        // Vector3.zero is the "no position" marker, and the result depends on the hasValidPath
        // left by the last GetFullPath call, so PreviewPoint should run first.
        return pos != Vector3.zero && hasValidPath;
    }

    /// <summary>
    /// Offsets an equidistant centerline outward by height along its normals,
    /// tilts the normals, smooths the positions and keeps a minimum clearance
    /// from the original surface.
    /// </summary>
    private void ApplyMeshTransform(List<(Vector3 position, Vector3 normal)> points)
    {
        // The tangent below needs a neighbour point, so paths shorter than two points are left as
        // they are.
        if (points.Count < 2) return;

        // 1. Remember the original surface positions and normals.
        var basePositions = new Vector3[points.Count];
        var baseNormals   = new Vector3[points.Count];
        for (var i = 0; i < points.Count; i++)
        {
            basePositions[i] = points[i].position;
            baseNormals[i]   = points[i].normal;
        }

        // 2. Extrude each point along its own normal and rotate the normal by tiltAngle
        //    around the local path tangent.
        //    Uses forward tangent for interior points, falls back to backward for the last one.
        for (var i = 0; i < points.Count; i++)
        {
            var pos = points[i].position;
            var normal = points[i].normal;

            // The tangent comes from the unmodified surface positions, so the height offset does
            // not change it.
            var tangent = i < points.Count - 1
                ? (basePositions[i + 1] - basePositions[i]).normalized
                : (basePositions[i] - basePositions[i - 1]).normalized;

            // A negative height pushes the point below the surface at first; the clearance step
            // below then lifts it back to at least the minimum gap.
            pos += normal * height;

            if (tiltAngle != 0f)
                normal = Quaternion.AngleAxis(tiltAngle, tangent) * normal;

            points[i] = (pos, normal);
        }

        // Position-smoothing passes scale with height. With the defaults, heightM 1 gives 4 passes
        // and height 0 gives none.
        SmoothPositionsAlongPath(points, Mathf.RoundToInt(heightM * positionSmoothIterationsAtMaxHeight));

        // 3. Minimum surface clearance — lifts the offset curve off the surface.
        var surfaceGap = Mathf.Max(SURFACE_LIFT, height * 0.25f);
        for (var i = 0; i < points.Count; i++)
        {
            // Measures how far the smoothed point sits above its original surface point along the
            // original normal. For example, with height -0.01 the dot is about -0.01 and the gap
            // is 0.002, so the point is raised by about 0.012.
            var dot = Vector3.Dot(points[i].position - basePositions[i], baseNormals[i]);
            if (dot < surfaceGap)
                points[i] = (points[i].position + baseNormals[i] * (surfaceGap - dot), points[i].normal);
        }
    }

    private void UpdateBeads(List<(Vector3 position, Vector3 normal)> resampledPath, bool local = false)
    {
        
        if (beadPrefabs == null || beadPrefabs.Length == 0) return;

        // Converts bead spacing into a count of resampled points. With the defaults and widthScale
        // 1, this is 0.1 / 0.02 = 5, so a bead goes on every fifth point. The stride is at least
        // 1.
        int stride = Mathf.Max(1, Mathf.RoundToInt(beadSpacing * widthScale / resampleDistance));
        BeadCount = 0;

        // Starts one stride in and stops before the last point, so no bead sits on either end and
        // every bead has a next point for its tangent.
        for (int i = stride; i < resampledPath.Count - 1; i += stride)
        {
            var (pos, normal) = resampledPath[i];

            GameObject bead;
            // Beads from earlier builds are reused in order. New ones are only made when the path
            // needs more than were made before.
            if (BeadCount < beadObjects.Count)
            {
                bead = beadObjects[BeadCount];
                bead.SetActive(true);
            }
            else
            {
                // Prefabs are used in turn, by bead index.
                bead = Instantiate(beadPrefabs[BeadCount % beadPrefabs.Length], transform);

                var colliders = bead.GetComponentsInChildren<Collider>(); // works for children too
                foreach (var col in colliders)
                    col.enabled = false;

                DisableShadows(bead);
                beadObjects.Add(bead);
            }

            // Orient bead so its Z aligns with path normal and X follows the path.
            var pathTangent = resampledPath[i + 1].position - pos;
            // Z faces along the normal and Y is set to normal cross tangent. A zero-length tangent
            // falls back to an unconstrained look rotation.
            var rot = pathTangent.sqrMagnitude > 0f
                ? Quaternion.LookRotation(normal, Vector3.Cross(normal, pathTangent.normalized))
                : Quaternion.LookRotation(normal);

            bead.transform.localScale = Vector3.one * widthScale;
            // The shop preview path is already in local coordinates, while built paths are in
            // world coordinates.
            if (local)
            {
                bead.transform.localPosition = pos;
                bead.transform.localRotation = rot;

            }
            else
            {
                bead.transform.position = pos;
                bead.transform.rotation = rot;    
            }
  

            BeadCount++;
        }

        // Hide+deactivate unused beads
        for (int i = BeadCount; i < beadObjects.Count; i++)
            beadObjects[i].SetActive(false);

        // State can be null when this runs from the shop preview.
        if (state != null) state.beadCount = BeadCount;
    }

    /// <summary>
    /// Casts a ray along baseDirection and normalSmoothIterations rays in a ring around it at the
    /// given world-space origin and returns the average of the hit normals, or -baseDirection if
    /// nothing was hit.
    /// </summary>
    private Vector3 GetSmoothedNormal(Vector3 origin, Vector3 baseDirection)
    {
        Vector3 sum = Vector3.zero;
        int hits = 0;

        // Center ray along baseDirection (source→target)
        if (Physics.Raycast(origin, baseDirection, out var hit, RAYMARCH_HEIGHT*2, 1 << LayerMask.NameToLayer("Mannequin")))
        {
            sum += hit.normal;
            hits++;
            if (debugDrawSmoothingRays)
                Debug.DrawRay(origin, baseDirection * RAYMARCH_HEIGHT * 2, Color.green,0.1f);
        }

        // With at most one ring ray or no radius, only the center ray counts. If it misses, the
        // reversed cast direction is returned.
        if (normalSmoothIterations <= 1 || normalSmoothRadius <= 0f)
        {
            if (hits <= 0) return -baseDirection;

            return sum.normalized;
        }

        // Perpendicular plane for ring rays
        var perp1 = Vector3.Cross(baseDirection, Vector3.up);
        // Falls back to the right axis when baseDirection is nearly parallel to up, where the
        // cross product with up is close to zero.
        if (perp1.magnitude < 0.01f) perp1 = Vector3.Cross(baseDirection, Vector3.right);
        perp1.Normalize();
        var perp2 = Vector3.Cross(baseDirection, perp1).normalized;

        // With the default of 5 rays, consecutive ring rays are 72 degrees apart.
        float angleStep = 360f / normalSmoothIterations;

        for (int i = 0; i < normalSmoothIterations; i++)
        {
            // Offset each ray around the ring, spreading further with height
            float angle = i * angleStep * Mathf.Deg2Rad;
            // For a unit baseDirection and radius 1, the offset has length 1 at heightM 0 (a 45
            // degree lean) and length 2 at heightM 1 (about 63 degrees).
            var ringOffset = (Mathf.Cos(angle) * perp1 + Mathf.Sin(angle) * perp2) * (normalSmoothRadius * (1f + heightM));
            var rayDir = (baseDirection + ringOffset).normalized;

            if (Physics.Raycast(origin, rayDir, out var hit2, RAYMARCH_HEIGHT * 3, 1 << LayerMask.NameToLayer("Mannequin")))
            {
                sum += hit2.normal;
                hits++;
                if (debugDrawSmoothingRays)
                    Debug.DrawRay(origin, rayDir * RAYMARCH_HEIGHT * 2, Color.yellow,0.1f);
            }
            else
            {
                if (debugDrawSmoothingRays)
                    Debug.DrawRay(origin, rayDir * RAYMARCH_HEIGHT * 2, Color.red,0.1f);
            }
        }

        if (hits > 0)
        {
            // Hits are weighted equally. Dividing by the count before normalizing does not change
            // the direction.
            return (sum / hits).normalized;
        }

        return -baseDirection;
    }

    /// <summary>
    /// Finds a surface path between two points, returning world-space (position, normal) pairs or
    /// null on failure. On a single collider it interpolates between the two hits' texture
    /// coordinates. Across colliders it walks toward the end, splits the route each time the hit
    /// collider changes, solves each part recursively and joins the pieces.
    /// </summary>
    private List<ValueTuple<Vector3, Vector3>>
        UVInterpolate(Vector3 startPoint, Vector3 startNormal, Vector3 endPoint, Vector3 endNormal, int recursion = 0)
    {
        // Each split adds one level, so a route that would need more than ten nested splits fails
        // with null.
        if (recursion > 10) return null; // prevent infinite recursion
        int mask = 1 << LayerMask.NameToLayer("Mannequin");

        // Validatte raycasts are possible
        bool startHit = Physics.Raycast(startPoint + startNormal * RAYMARCH_HEIGHT, -startNormal, out var start, RAYMARCH_HEIGHT*3, mask);
        bool endHit = Physics.Raycast(endPoint + endNormal * RAYMARCH_HEIGHT, -endNormal, out var end, RAYMARCH_HEIGHT*3, mask);
        if (!startHit || !endHit)
        {
            Debug.DrawRay(startPoint + startNormal * RAYMARCH_HEIGHT, -startNormal * RAYMARCH_HEIGHT * 2, Color.magenta);
            Debug.DrawRay(endPoint + endNormal * RAYMARCH_HEIGHT, -endNormal * RAYMARCH_HEIGHT * 2, Color.cyan);
            return null;
        }

        if (start.collider == end.collider)
        {
            var path = MeshHelpers.InterpolateUVToWorld(start.textureCoord, end.textureCoord,
                Vector3.Distance(start.point, end.point), start.collider.GetComponent<MeshFilter>().sharedMesh,
                start.collider.transform, steps: 200, heightOffset: SURFACE_LIFT);
            // If the UV interpolation gives nothing, the slower raymarch is tried between the same
            // two points.
            return path ?? RaymarchInterpolate(startPoint, startNormal, endPoint, endNormal);
        }
        
        var finalInterpolatedPoints = new List<ValueTuple<Vector3, Vector3>>();

        bool recursed = false;
        var currentNormal = startNormal;
        var position = startPoint + currentNormal * RAYMARCH_HEIGHT;
        var prevNormal = currentNormal;
        var prevPos = position;

        int steps = 0;
        // Each pass moves at most two half steps, first straight toward the end and then along the
        // surface plane. The walk stops within stepDist + RAYMARCH_HEIGHT of the end or after 100
        // passes.
        while (Vector3.Distance(position, endPoint) > stepDist + RAYMARCH_HEIGHT && steps < 100)
        {
            steps++;
            
            position = Vector3.MoveTowards(position, endPoint, stepDist*0.5f);
            var dir = (endPoint - position).normalized;
            var desiredStep = Vector3.ProjectOnPlane(dir, currentNormal);
            if (desiredStep.magnitude > 0.00001f)
                position += desiredStep.normalized * (stepDist*0.5f);
            else
                position = Vector3.MoveTowards(position, endPoint, stepDist*0.5f);
                
            if (Physics.Raycast(position + currentNormal * RAYMARCH_HEIGHT, -currentNormal, out var hit, RAYMARCH_HEIGHT * 4,
                    mask) || Physics.Raycast(position, -currentNormal + dir, out hit, RAYMARCH_HEIGHT * 2, mask))
            {
                // On entering a new collider, the part up to the previous position is solved
                // separately, with that position projected back down to the surface. The walk then
                // restarts from here with the new collider as its start.
                if (hit.collider != start.collider)
                {
                    var pts = UVInterpolate(startPoint, startNormal, prevPos - prevNormal * RAYMARCH_HEIGHT, prevNormal, recursion + 1);
                    if (pts == null) return null;
                    finalInterpolatedPoints.AddRange(pts);


                    startPoint = position - currentNormal * RAYMARCH_HEIGHT;
                    startNormal = currentNormal;
                    start = hit;
                    recursed = true;
                }

                // Keeps the walker one raymarch height above the surface that was just hit, using
                // that hit's normal.
                position = hit.point + hit.normal * RAYMARCH_HEIGHT;
                currentNormal = hit.normal;
            }

            prevNormal = currentNormal;
            prevPos = position;
        }

        List<(Vector3 position, Vector3 normal)> remainingPath;
        // After a split, the rest may still span colliders, so it goes through UVInterpolate
        // again. Otherwise the plain raymarch covers it.
        if (recursed)
            // recurse to the end
            remainingPath = UVInterpolate(startPoint, startNormal, endPoint, endNormal, recursion + 1);
        else
            remainingPath = RaymarchInterpolate(startPoint, startNormal, endPoint, endNormal);

        if (remainingPath == null) return null;
        finalInterpolatedPoints.AddRange(remainingPath);

        return finalInterpolatedPoints;

    }

    /// <summary>
    /// Shared output buffer of RaymarchInterpolate. Callers must copy its contents before the next
    /// raymarch clears it.
    /// </summary>
    private readonly List<ValueTuple<Vector3, Vector3>> _raymarchCache = new();

    /// <summary>
    /// Slow path generation that steps along the surface. This is a last resort.
    /// </summary>
    private List<ValueTuple<Vector3, Vector3>> RaymarchInterpolate(Vector3 startPoint, Vector3 startNormal,
        Vector3 endPoint, Vector3 endNormal)
    {
        _raymarchCache.Clear();
        
        var mask = 1 << LayerMask.NameToLayer("Mannequin");
        var position = startPoint + startNormal * RAYMARCH_HEIGHT;
        var currentNormal = GetSmoothedNormal(position, -startNormal);
        var prevNormal = currentNormal;
        _raymarchCache.Add(new ValueTuple<Vector3, Vector3>(startPoint + currentNormal * SURFACE_LIFT, currentNormal));
        
        // The walker stays one raymarch height above the surface while endPoint lies on it, so the
        // march ends once the walker is within stepDist + RAYMARCH_HEIGHT of the end.
        while (Vector3.Distance(position, endPoint) > stepDist + RAYMARCH_HEIGHT)
        {
            // With the default stepDist of 0.001, 500 points cap the march at roughly half a unit
            // of surface.
            if (_raymarchCache.Count >= MAX_RAYMARCH_STEPS) return null;
            
            position = Vector3.MoveTowards(position, endPoint, stepDist);
            var dir = (endPoint - position).normalized;
            
            // Tries straight down along the current normal first, then a diagonal leaning toward
            // the target, which catches surfaces that fall away at edges.
            if (Physics.Raycast(position, -currentNormal, out var hit, RAYMARCH_HEIGHT * 2,
                    mask) || Physics.Raycast(position, -currentNormal + dir, out hit, RAYMARCH_HEIGHT * 2,
                    mask))
            {
                var smoothedNormal = GetSmoothedNormal(position, -currentNormal);
                // The normal may turn at most maxNormalRotationPerStep degrees per step, 1 by
                // default, so corners are rounded over many steps.
                currentNormal = Vector3.RotateTowards(prevNormal, smoothedNormal, Mathf.Deg2Rad * maxNormalRotationPerStep, 0f);
                position = hit.point + currentNormal * RAYMARCH_HEIGHT;
                _raymarchCache.Add(new ValueTuple<Vector3, Vector3>(hit.point + currentNormal * SURFACE_LIFT, currentNormal));
                prevNormal = currentNormal;
                continue;
            }
            
            // else we hit nothing and raymarch should fail, quit early
            return null;
        }

        return _raymarchCache;
    }

    /// <summary>
    /// Shared output buffer of ResamplePathEquidistant. BuildMeshFromPath smooths and offsets it in
    /// place.
    /// </summary>
    private readonly List<ValueTuple<Vector3, Vector3>> _resampleCache = new();

    private List<(Vector3 position, Vector3 normal)> ResamplePathEquidistant(List<ValueTuple<Vector3, Vector3>> path,
        float interval)
    {
        _resampleCache.Clear();

        // Short paths are returned as given, not copied into the buffer.
        if (path.Count < 2) return path;
        float accumulated = 0;
        _resampleCache.Add(path[0]);
        for (int s = 0; s < path.Count - 1; s++)
        {
            var (p0, n0) = path[s];
            var (p1, n1) = path[s + 1];
            float segLen  = Vector3.Distance(p0, p1);
            if (segLen == 0) continue;
            // accumulated carries the leftover distance into the next segment. For example, with
            // interval 0.02 and segments 0.05 then 0.03, samples fall at arc lengths 0.02, 0.04,
            // 0.06 and 0.08, with accumulated going -0.01 and then 0.
            while (accumulated + interval <= segLen)
            {
                accumulated += interval;
                float t = accumulated / segLen;
                var newPos = Vector3.Lerp(p0, p1, t);
                var newNormal = Vector3.Slerp(n0, n1, t).normalized;
                // Outside the shop preview, each interpolated normal is replaced by the averaged
                // normal of the actual surface around the point.
                if (!shopPreview) newNormal = GetSmoothedNormal(newPos, -newNormal);
                _resampleCache.Add((newPos, newNormal));
            }
            accumulated -= segLen;
        }
        _resampleCache.Add(path[^1]);
        return _resampleCache;
    }

    private readonly List<Vector3> _normalSmoothBuffer = new();

    private void SmoothNormalsAlongPath(List<(Vector3 position, Vector3 normal)> points, int iterations)
    {
        // Endpoints are held fixed, so paths of fewer than three points have nothing to smooth.
        if (iterations <= 0 || points.Count < 3) return;

        _normalSmoothBuffer.Clear();
        for (int i = 0; i < points.Count; i++) _normalSmoothBuffer.Add(points[i].normal);

        for (int iter = 0; iter < iterations; iter++)
        {
            // can't pass ValueTuple by ref, so we do a 2 pass approach to avoid in-place smoothing
            // Blend with immediate neighbours (25/50/25) — direction-preserving, endpoints fixed
            for (int i = 1; i < points.Count - 1; i++)
            {
                var prev = points[i - 1].normal;
                var cur  = points[i].normal;
                var next = points[i + 1].normal;
                // Each pass reads only the values from the previous pass and writes to the buffer,
                // so the result does not depend on loop order.
                _normalSmoothBuffer[i] = (prev * 0.25f + cur * 0.50f + next * 0.25f).normalized;
            }
            for (int i = 1; i < points.Count - 1; i++)
                points[i] = (points[i].position, _normalSmoothBuffer[i]);
        }
    }

    // Reused across calls — avoids GC pressure during interactive editing
    private readonly List<Vector3> _positionSmoothBuffer = new();

    /// <summary>
    /// Applies the same 25/50/25 neighbour blend to positions. Repeated passes spread each point's
    /// influence one neighbour further per pass while the endpoints stay fixed.
    /// </summary>
    private void SmoothPositionsAlongPath(List<(Vector3 position, Vector3 normal)> points, int iterations)
    {
        if (iterations <= 0 || points.Count < 3) return;

        // Write into a scratch buffer then copy back, so each pass reads unmodified neighbours.
        _positionSmoothBuffer.Clear();
        for (int i = 0; i < points.Count; i++) _positionSmoothBuffer.Add(points[i].position);

        for (int iter = 0; iter < iterations; iter++)
        {
            // Blend with immediate neighbours (25/50/25) — endpoints fixed
            for (int i = 1; i < points.Count - 1; i++)
                _positionSmoothBuffer[i] = points[i - 1].position * 0.25f
                                         + points[i].position     * 0.50f
                                         + points[i + 1].position * 0.25f;

            for (int i = 1; i < points.Count - 1; i++)
                points[i] = (_positionSmoothBuffer[i], points[i].normal);
        }
    }
}
