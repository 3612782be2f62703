/*
 * Manages one sewing-pattern piece in three views: a flat world object for the cutting and
 * mannequin scenes, an inventory button with a rendered icon, and a copy fitted onto the assigned
 * mannequin. Awake caches the renderers and filters and creates a fresh PanelState, and Start
 * builds the flat mesh from the definition's mannequin mesh and the dress measurements, adds the
 * outline, seam allowance and grain arrow, and restores cut and placement from that state. The
 * Show methods switch views and set state.placedOnMannequin, and a coroutine morphs the flat
 * vertices onto the body. Grain methods compare the piece's world-space grain direction with the
 * screen axes, and Update drives outline layer bits in the cutting room.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Deform;
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Experimental.Rendering;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Rect = UnityEngine.Rect;

public class PatternPanel : MonoBehaviour
{
    /// <summary>
    /// Supplies the zones, the mannequin mesh and isBiasCut; Start only logs when it is null and
    /// then carries on.
    /// </summary>
    public PatternPanelDefinition definition;
    /// <summary>
    /// Replaced by a new PanelState in Awake, so a value assigned before Awake is lost; it holds
    /// the cut, stitched and placement flags, the fabric, the cut transform and the grain score.
    /// </summary>
    public PanelState state;

    /// <summary>
    /// Shader property IDs are looked up once and shared by every material copy below.
    /// </summary>
    private static readonly int Normal = Shader.PropertyToID("_Normal");
    private static readonly int AmbientOcclusion = Shader.PropertyToID("_AmbientOcclusion");

    public GarmentComponent garmentComponent;
    public Material resolvedMannequinMaterial;
    public Mannequin.Zones Zones => definition.zones;
    public Dress dress;
    public InventoryButtonIcon icon;
    [SerializeField] private TextMeshProUGUI iconText;
    /// <summary>
    /// Set once at the end of Start from the renderer's half-height, after the seam allowance has
    /// been added to the mesh.
    /// </summary>
    public float LocalExtentY { get; private set; }

    /// <summary>
    /// Starts true because CreatePatternAddons leaves the mesh with its seam-allowance triangles in
    /// place.
    /// </summary>
    private bool _seamAllowanceVisible = true;
    /// <summary>
    /// Local-space grain axis; a zero vector makes SetGrainQuality score 100 and leaves the grain
    /// arrow unsized.
    /// </summary>
    public Vector3 idealGrainDirection = Vector3.zero;
    /// <summary>
    /// Tolerance used in two ways: IsGrainAligned compares it with the gap between |dot| and 1 (or
    /// 0), and CalculateGrainQuality requires dot &gt; 1 - threshold.
    /// </summary>
    [SerializeField] private float idealGrainThreshold;
    private Vector3 _dragOffset;

    private Collider2D _collider;
    public MeshRenderer PatternRenderer => _patternRenderer;

    public Collider2D PatternCollider => _collider;
    /// <summary>
    /// Reused every cutting-room frame as the output list of Collider2D.Overlap; it is created in
    /// Start.
    /// </summary>
    private List<Collider2D> _overlapColliders;

    private MeshRenderer _patternRenderer;
    private MeshFilter _patternMeshFilter;
    private MeshFilter _mannequinMeshFilter;
    private MeshRenderer _mannequinRenderer;

    public bool IsWorld3D => worldObj.activeInHierarchy;
    public GameObject MannequinObj => mannequinObj;
    public MeshFilter PatternMeshFilter => _patternMeshFilter;
    public Mesh PatternMesh => _patternMeshFilter.sharedMesh;
    public MeshFilter MannequinMeshFilter => _mannequinMeshFilter;
    public Mannequin AssignedMannequin => dress.AssignedMannequin;
    public GameObject WorldObj => worldObj;
    public Button InventoryButton => inventoryObj;
    public bool IsOverlapping { get; private set; }
    public bool HasBeenCut => state.hasBeenCut;
    public bool HasBeenStitched => state.hasBeenStitched;
    public float GrainQuality => state.grainQuality;
    public Vector3 cutFromPosition => state.cutPos;
    public Quaternion cutFromRotation => state.cutRotation;
    /// <summary>
    /// Casts the collider, so it throws if worldObj carries a Collider2D of another kind.
    /// </summary>
    public Vector2[] ColliderPoints => ((PolygonCollider2D)_collider).points;

    // containers for 3d instance
    [SerializeField] private GameObject worldObj;
    [SerializeField] private Button inventoryObj;
    [SerializeField] private GameObject mannequinObj;
    /// <summary>
    /// Hosts the temporary mesh while MorphAnimation runs and is hidden again when it ends.
    /// </summary>
    [SerializeField] private GameObject meshAnimationObj;

    //pattern addons
    [SerializeField] private LineRenderer dottedOutlinePrefab;
    [SerializeField] private SpriteRenderer grainArrowPrefab;
    /// <summary>
    /// Index buffer including the seam allowance; _baseTriangleCount is the index count (not
    /// triangle count) before the allowance was appended, used to show only the base indices.
    /// </summary>
    private int[] _fullTriangles;
    private int _baseTriangleCount;

    private SpriteRenderer grainArrow;

    private LineRenderer patternOutlineLineRenderer;


    public Material mannequinHoverMaterial;
    public Material paperMaterial;
    /// <summary>
    /// The one running morph; StartMorph stops it before starting another.
    /// </summary>
    private Coroutine _morphRoutine;

    /// <summary>
    /// Created lazily by UpdateIconTexture and released in OnDestroy.
    /// </summary>
    private RenderTexture _iconTexture;

    public FabricPiece lastPlacedOn;

    public bool beingCut;
    internal CutoutPatternPiece cutOutPiece;
    private bool _showOutline = false;

    /// <summary>
    /// Classification returned by GetAlignment and used by UpdateOutlines to choose the arrow
    /// colour.
    /// </summary>
    public enum Grain
    {
        Straight, // 0°  - with the grain, hangs flat and stable
        Cross, // 90° - across the grain, slight stretch
        Bias // 45° - diagonal, most stretchy, hugs the body
    }


    /// <summary>
    /// worldObj must carry a Collider2D, MeshRenderer and MeshFilter, and mannequinObj a MeshFilter
    /// and MeshRenderer; later code uses these without null checks.
    /// </summary>
    private void Awake()
    {
        _collider = worldObj.GetComponent<Collider2D>();
        _patternRenderer = worldObj.GetComponent<MeshRenderer>();
        _patternMeshFilter = worldObj.GetComponent<MeshFilter>();
        _mannequinMeshFilter = mannequinObj.GetComponent<MeshFilter>();
        _mannequinRenderer = mannequinObj.GetComponent<MeshRenderer>();

        state = new PanelState();
    }


    private void Start()
    {
        // The list must exist before Update's first overlap query.
        _overlapColliders = new List<Collider2D>();

        if (definition == null)
        {
            Debug.LogError("pattern panel has no definiton");
        }

        // Runs before the meshes are assigned because it parents mannequinObj to
        // AssignedMannequin, which needs dress to be set.
        AddToMannequin();


        // The flat mesh is generated from the body mesh, so the first mannequin-mesh vertex count
        // of its vertices line up with the body's vertices; UpdateUVs and MorphAnimation rely on
        // that order.
        _patternMeshFilter.sharedMesh = MeshHelpers.GeneratePatternMesh(
            definition.mannequinMesh,
            dress.state.measurements,
            garmentComponent.type);
        _mannequinMeshFilter.sharedMesh = definition.mannequinMesh;
        _mannequinMeshFilter.GetComponent<MeshCollider>().sharedMesh = definition.mannequinMesh;
        _mannequinRenderer.material = resolvedMannequinMaterial;

        // Must follow the mesh assignment because it reads and extends the pattern's sharedMesh
        // with the seam allowance.
        CreatePatternAddons();

        if (!HasBeenCut)
            _patternRenderer.sharedMaterial = paperMaterial;
        else
        {
            // The saved cut transform is restored before UpdateUVs, which maps each vertex's world
            // position into fabric space.
            WorldObj.transform.position = state.cutPos;
            WorldObj.transform.rotation = state.cutRotation;

            UpdateUVs(CuttingRoom.Instance.Fabric.transform);
            CutOutWithMaterial();
        }


        // Stitched or already placed pieces are registered with the sidebar but not shown there.
        var showInInventory = !HasBeenStitched && !state.placedOnMannequin;

        SidebarInventory.Instance.AddPattern(this, showInInventory);
        if (state.placedOnMannequin) ShowRepresentationMannequin();

        LocalExtentY = _patternRenderer.bounds.extents.y;

        inventoryObj.name = name + " inventory button";
        MannequinObj.name = name + " mannequin piece";
        iconText.text = name;
    }

    /// <summary>
    /// Draws up to 30 random points in the collider's bounding box and returns the first that lies
    /// inside the polygon, as a local point with z = 0; after 30 misses it falls back to the
    /// origin.
    /// </summary>
    public Vector3 GetRandomLocalGrabPoint()
    {
        var verts = ((PolygonCollider2D)_collider).points;

        // Bounding box
        var min = verts[0];
        var max = verts[0];
        for (var i = 1; i < verts.Length; i++)
        {
            min = Vector2.Min(min, verts[i]);
            max = Vector2.Max(max, verts[i]);
        }

        // Rejection sampling: sample inside the bounding box and
        // keep the first point that actually falls inside the polygon.
        for (var attempt = 0; attempt < 30; attempt++)
        {
            var candidate = new Vector2(
                Random.Range(min.x, max.x),
                Random.Range(min.y, max.y)
            );

            if (PointInPolygon(candidate, verts))
                return candidate;
        }

        // Fallback: local origin
        return Vector3.zero;
    }

    // Ray-casting algorithm
    private static bool PointInPolygon(Vector2 point, Vector2[] polygon)
    {
        // Even-odd rule: j trails i as the previous vertex, starting at the last so the closing
        // edge is included, and each edge that straddles the point's horizontal line to its right
        // flips the result. For the unit square and (0.5, 0.5), the edges at x = 0 and x = 1
        // straddle; only x = 1 is right of 0.5, so one flip gives true.
        var inside = false;
        var j = polygon.Length - 1;

        for (var i = 0; i < polygon.Length; j = i++)
        {
            // The straddle test makes the two y values differ, so the division cannot be by zero.
            if (polygon[i].y > point.y != polygon[j].y > point.y &&
                point.x < (polygon[j].x - polygon[i].x) * (point.y - polygon[i].y) / (polygon[j].y - polygon[i].y) +
                polygon[i].x)
                inside = !inside;
        }

        return inside;
    }

    public void ShowWorldObj(bool show)
    {
        worldObj.SetActive(show);
    }

    /// <summary>
    /// Makes the flat piece the active view: it is marked not placed and its body copy is hidden.
    /// </summary>
    public void ShowRepresentation3D(bool
            resetPositionToCenter = true,
        bool clearSelection = false,
        bool hideInv = true)
    {
        // components
        worldObj.SetActive(true);
        state.placedOnMannequin = false;
        _mannequinRenderer.enabled = false;

        // set position
        if (resetPositionToCenter) ResetWorldToScreenCentre();


        // scale
        if (GameManager.Instance.CurrentScene == GameManager.Scene.Mannequin)
            worldObj.transform.localScale = Vector3.one;
        else
            worldObj.transform.localScale = Vector3.one;

        // The inventory button is hidden unless the caller asks to keep it.
        inventoryObj.gameObject.SetActive(!hideInv);

        if (clearSelection) SharedPanelInteractor.Instance.ClearSelection();
    }

    /// <summary>
    /// Makes the inventory button the active view and returns it; a negative index appends it,
    /// otherwise it goes to that sibling slot.
    /// </summary>
    public Button ShowRepresentation2D(int index = -1)
    {
        // The icon is rendered from the world object before it is hidden here.
        UpdateIconTexture();
        worldObj.SetActive(false);
        lastPlacedOn = null;
        // Stitched pieces keep their mannequin placement and body copy while also being listed.
        if (!HasBeenStitched)
        {
            state.placedOnMannequin = false;
            _mannequinRenderer.enabled = false;
        }

        inventoryObj.gameObject.SetActive(true);
        if (index < 0)
            inventoryObj.transform.SetAsLastSibling();
        else
            inventoryObj.transform.SetSiblingIndex(index);
        
        icon.FakeParenting(true);
        
        PatternRotationKnob.Instance.Hide();
        return inventoryObj;
    }


    /// <summary>
    /// Parents the body copy under the assigned mannequin with zero local offset and rotation, so
    /// its mesh vertices are in mannequin space.
    /// </summary>
    private void AddToMannequin()
    {
        mannequinObj.SetActive(true);

        mannequinObj.transform.SetParent(AssignedMannequin.transform);
        mannequinObj.transform.localPosition = Vector3.zero;
        mannequinObj.transform.localRotation = Quaternion.identity;

        // Right after Awake the state is fresh, so the body copy starts hidden unless placement
        // was set before Start.
        if (!PlacedOnMannequin) _mannequinRenderer.enabled = false;
    }

    public void ShowRepresentationMannequin(bool animate = false)
    {
        // The flag is set before the animated branch, so the piece already counts as placed while
        // it morphs; FinishMorph calls back here with animate false for the final view.
        state.placedOnMannequin = true;

        if (animate)
        {
            StartMorph(toMannequin: true, worldObj.transform.position);

            return;
        }

        worldObj.SetActive(false);
        mannequinObj.SetActive(true);
        _mannequinRenderer.enabled = true;

        Fabric fab = state.fabric;

        // Reading .material gives this renderer its own instance, so the fabric copy does not
        // change resolvedMannequinMaterial.
        _mannequinRenderer.material = resolvedMannequinMaterial;
        _mannequinRenderer.material.CopyMatchingPropertiesFromMaterial(fab.material);
        // Normal and ambient-occlusion maps are set back from the mannequin material after the
        // fabric copy, so those two stay the mannequin's.
        _mannequinRenderer.material.SetTexture(Normal, resolvedMannequinMaterial.GetTexture(Normal));
        _mannequinRenderer.material.SetTexture(AmbientOcclusion,
            resolvedMannequinMaterial.GetTexture(AmbientOcclusion));
    }

    public void RemoveFromMannequinAnimated(Vector3 flatWorldPos)
    {
        // Cleared before the animation so the piece no longer counts as placed while it unfolds.
        state.placedOnMannequin = false;

        StartMorph(toMannequin: false, flatWorldPos);
    }

    private void StartMorph(bool toMannequin, Vector3 flatWorldPos)
    {
        // A stopped routine never reaches FinishMorph, so the new one alone decides the final
        // view; hiding the animation object clears the old routine's mesh.
        if (_morphRoutine != null)
        {
            StopCoroutine(_morphRoutine);
            // clean up any in-progress animation racing in the other direction
            meshAnimationObj.SetActive(false);
        }

        _morphRoutine = StartCoroutine(MorphAnimation(toMannequin, flatWorldPos));
    }

// Unified routine: if toMannequin = true  → fold the pattern onto the body
//                  if toMannequin = false → unfold it back to flat
    private IEnumerator MorphAnimation(bool toMannequin, Vector3 flatWorldPos)
    {
        if (toMannequin)
            // one frame of grace so MannequinScene.HidePanels's LayoutRebuilder
            // commits worldObj's new parent position before we read it below
            yield return null;
        var r = meshAnimationObj.GetComponent<MeshRenderer>();

        r.material = resolvedMannequinMaterial;
        r.material.CopyMatchingPropertiesFromMaterial(state.fabric.material);
        r.material.SetTexture(Normal, resolvedMannequinMaterial.GetTexture(Normal));
        r.material.SetTexture(AmbientOcclusion, resolvedMannequinMaterial.GetTexture(AmbientOcclusion));

        // An instance is animated so the shared pattern mesh is never changed; flatVerts keep the
        // start positions.
        var mesh = Instantiate(PatternMesh);
        var flatVerts = PatternMesh.vertices;

        _mannequinRenderer.enabled = false;
        r.GetComponent<MeshFilter>().sharedMesh = mesh;

        worldObj.SetActive(false);
        meshAnimationObj.SetActive(true);
        meshAnimationObj.transform.position = flatWorldPos;

        // Source is always flat; target is always on the body
        var toMesh = MannequinMeshFilter.sharedMesh;
        var toVerts = toMesh.vertices;
        var verts = new Vector3[toVerts.Length];

        // The body's triangles replace the pattern's before SetVertices shortens the vertex list
        // to the body's count, so no index points past the end; the seam-allowance vertices are
        // dropped this way.
        mesh.SetTriangles(toMesh.triangles, 0);

        var t = 0f;
        while (t < 1f)
        {
            // Leaving the mannequin scene mid-animation jumps straight to the final view.
            if (GameManager.Instance.CurrentScene != GameManager.Scene.Mannequin)
            {
                meshAnimationObj.SetActive(false);

                FinishMorph(toMannequin, flatWorldPos);

                _morphRoutine = null;
                yield break;
            }

            // b runs 0 to 1 while folding and 1 to 0 while unfolding; t grows by 1.5 per second,
            // so the morph takes about 0.67 s.
            var b = Easing.Ease(0f, 1f, t);
            if (!toMannequin)
                b = 1f - b;

            t += Time.deltaTime * 1.5f;

            // Each body vertex goes from mannequin space to world and into the animation object's
            // space, so both ends of the lerp share one space; it is recomputed each frame, so a
            // moving mannequin is followed.
            for (var i = 0; i < toVerts.Length; i++)
                verts[i] = Vector3.Lerp(flatVerts[i],
                    r.transform.InverseTransformPoint(MannequinObj.transform.TransformPoint(toVerts[i])), b);

            mesh.SetVertices(verts);
            mesh.RecalculateNormals();
            mesh.RecalculateTangents();
            yield return null;
        }


        // The final frame's b falls short of the end, and the exact end pose comes from
        // FinishMorph switching views.
        meshAnimationObj.SetActive(false);

        FinishMorph(toMannequin, flatWorldPos);

        // BOTH directions reassign _pendingStitches to the new view's panels.
        // Folding on attaches it to freshly-visible panels; unfolding strips it
        // back off them. Keep the forced sew indicators in sync either way.
        MannequinScene.Instance.UpdateSewButtons();

        _morphRoutine = null;
    }

    /// <summary>
    /// Settles the view a morph ends on; unfolding keeps the current position, clears the
    /// selection, hides the inventory button and then puts the piece back at flatWorldPos.
    /// </summary>
    private void FinishMorph(bool toMannequin, Vector3 flatWorldPos)
    {
        if (toMannequin)
        {
            ShowRepresentationMannequin();
        }
        else
        {
            ShowRepresentation3D(false, true);
            worldObj.transform.position = flatWorldPos;
        }
    }

    /// <summary>
    /// Shows a half-transparent preview on the body using the hover material, without counting the
    /// piece as placed.
    /// </summary>
    public void ShowRepresentationMannequinHovering()
    {
        state.placedOnMannequin = false;
        _mannequinRenderer.enabled = true;

        _mannequinRenderer.material = mannequinHoverMaterial;


        Fabric fab = state.fabric;

        _mannequinRenderer.material.CopyMatchingPropertiesFromMaterial(fab.material);
        _mannequinRenderer.material.SetTexture(Normal, resolvedMannequinMaterial.GetTexture(Normal));
        _mannequinRenderer.material.SetTexture(AmbientOcclusion,
            resolvedMannequinMaterial.GetTexture(AmbientOcclusion));
        _mannequinRenderer.material.color = fab.material.color.WithAlpha(0.5f);
    }

    public bool VisibleOnMannequin => mannequinObj.gameObject.activeSelf
                                      && _mannequinRenderer.enabled;

    public bool PlacedOnMannequin => state.placedOnMannequin;


    //  reset world obj to middle of screen
    private void ResetWorldToScreenCentre()
    {
        // Front desk and sketchbook return before the rotation reset; any other scene value skips
        // the move but still resets rotation.
        switch (GameManager.Instance.CurrentScene)
        {
            case GameManager.Scene.FrontDesk:
                return;
            case GameManager.Scene.Sketchbook:
                return;
            case GameManager.Scene.CuttingRoom:
                worldObj.transform.position =
                    SharedPanelInteractor.GetScreenCentreWorldPosition()
                    - 0.02f * Vector3.forward; // adjust slightly up
                break;
            case GameManager.Scene.Mannequin:
                // Offsets from the screen-centre point: 0.5 toward the camera, 0.2 up and 0.5
                // right.
                worldObj.transform.position = SharedPanelInteractor.GetScreenCentreWorldPosition()
                                              - 0.5f * Vector3.forward
                                              + Vector3.up * 0.2f
                                              + Vector3.right * 0.5f;
                break;
        }

        worldObj.transform.localRotation = Quaternion.identity;
    }

    public Grain GetAlignment()
    {
        // Non-bias: Straight when the world grain is within 22.5° of horizontal, Cross within
        // 22.5° of vertical, else Bias; at 30°, dot = 0.866 and dotY = 0.5, so Bias. Only the
        // absolute dot counts, so a 180° turn changes nothing.
        const float alignedDot = 0.92388f; // cos(22.5°)

        var dir = worldObj.transform.TransformVector(idealGrainDirection).normalized;

        var dot = Mathf.Abs(Vector3.Dot(dir, Vector3.right));
        var dotY = Mathf.Abs(Vector3.Dot(dir, Vector3.up));

        // Bias cut returns Bias when either dot is above 0.92388 or below 0.07612, i.e. near an
        // axis, and Straight otherwise; a grain along x gives dot = 1 and so Bias.
        if (definition.isBiasCut)
        {
            // must be closely aligned towards x or y for cross and straight
            if (Mathf.Abs(dot - 1f) > alignedDot ||
                dot > alignedDot
                || Mathf.Abs(dotY - 1f) > alignedDot ||
                dotY > alignedDot)
                return Grain.Bias;

            return Grain.Straight;
        }
        else
        {
            if (dot > alignedDot)
                return Grain.Straight;

            if (dotY > alignedDot)
                return Grain.Cross;

            return Grain.Bias;
        }
    }

    /// <summary>
    /// Threshold-based check: non-bias pieces pass when |dot| is within idealGrainThreshold of 1,
    /// and bias cuts also pass when |dot| is within it of 0.
    /// </summary>
    public bool IsGrainAligned()
    {
        var dir = worldObj.transform.TransformVector(idealGrainDirection).normalized;

        var dot = Vector3.Dot(dir, Vector3.right);

        if (definition.isBiasCut)
        {
            // must be closely aligned towards x or y for cross and straight
            return Mathf.Abs(Mathf.Abs(dot) - 1f) < idealGrainThreshold ||
                   Mathf.Abs(dot) < idealGrainThreshold;
        }

        return Mathf.Abs(Mathf.Abs(dot) - 1f) < idealGrainThreshold;
    }

    public void SetGrainQuality()
    {
        // Extremely curvy pieces should ignore grain alignment checks
        if (idealGrainDirection == Vector3.zero)
        {
            state.grainQuality = 100;
            return;
        }

        state.grainQuality = CalculateGrainQuality();
    }


    /// <summary>
    /// Uses the axis dot when it is within idealGrainThreshold of 1, else zero, then raises it to
    /// the 10th power and scales to 0–100. A dot of 0.99 gives about 90.4; an exact cross-axis fit
    /// gives 0.9716^10 × 100 ≈ 75.
    /// </summary>
    public float CalculateGrainQuality()
    {
        var dir = worldObj.transform.TransformVector(idealGrainDirection).normalized;

        var dot = Mathf.Abs(Vector3.Dot(dir, Vector3.right));
        var dotY = Mathf.Abs(Vector3.Dot(dir, Vector3.up));

        var val = 0f;
        if (definition.isBiasCut)
        {
            if (dot > 1f - idealGrainThreshold)
                val = dot;
            else if (dotY > 1f - idealGrainThreshold)
                val = dotY;
            else
                val = 0f;
        }
        else
        {
            if (dot > 1f - idealGrainThreshold)
                val = dot;
            else if (dotY > 1f - idealGrainThreshold)
                val = dotY * 0.971641657f; // acute angle we need to scale a bit
            else
                val = 0f;
        }


        // The 10th power makes the score fall fast: a dot of 0.95 already drops to about 60.
        return Mathf.Pow((Mathf.Abs(val)), 10) * 100;
    }

    public void ShowOutline()
    {
        // The arrow colour is refreshed at once; Update keeps refreshing it while the flag stays
        // set.
        UpdateOutlines();
        _showOutline = true;
    }

    public void HideOutline()
    {
        _patternRenderer.renderingLayerMask = PatternPanel.DisableBits(_patternRenderer.renderingLayerMask,
            RenderingLayerMask.GetMask("GrainAlignedOutline", "GrainUnalignedOutline"));
        _showOutline = false;
    }

    public void UpdateOutlines()
    {
        // Only the selected uncut piece, or one being cut, gets a coloured arrow; cutting triples
        // the pulse speed through f.
        if ((PatternRotationKnob.Instance.SelectedPiece == this && !HasBeenCut) || beingCut)
        {
            var grainWarningColor = Color.white;
            var f = beingCut ? 3f : 1;
            var grain = GetAlignment();

            if (definition.isBiasCut)
            {
                if (grain == Grain.Bias)
                    grainWarningColor =
                        Color.Lerp(Color.green, Color.black,
                            Mathf.PingPong(Time.time * 1f * f, 1f)); // Green = correct
                else
                    grainWarningColor = (Time.time % 0.3f < 0.2f) ? Color.red : Color.black;
            }
            else
            {
                if (grain == Grain.Straight)
                    grainWarningColor =
                        Color.Lerp(Color.green, Color.black,
                            Mathf.PingPong(Time.time * 1f * f,
                                1f)); // Green = correct
                else if (grain == Grain.Cross)
                    grainWarningColor =
                        Color.Lerp(new Color(0.78f, 0.4f, 0f), Color.black,
                            Mathf.PingPong(Time.time * 3f * f,
                                1f)); // Orange = warning
                else
                    grainWarningColor = (Time.time % 0.3f < 0.2f) ? Color.red : Color.black;
            }

            grainArrow.color = grainWarningColor;
        }
        else
        {
            grainArrow.color = Color.black;
        }
    }

    private void Update()
    {
        // Hidden flat pieces do no overlap work.
        if (!IsWorld3D)
            return;


        if (GameManager.Instance.CurrentScene != GameManager.Scene.CuttingRoom)
        {
            // Outside the cutting room only the crossed-out bit is cleared.
            _patternRenderer.renderingLayerMask = PatternPanel.DisableBits(_patternRenderer.renderingLayerMask,
                RenderingLayerMask.GetMask("CrossedOut"));
            return;
        }

        var filter = new ContactFilter2D
        {
            layerMask = LayerMask.GetMask("Bounds", "Default", "Cutout"),
            useLayerMask = true
        };
        // Touching anything on the Bounds, Default or Cutout layers counts as overlapping.
        _collider.Overlap(filter, _overlapColliders);

        IsOverlapping = _overlapColliders.Count != 0 &&
                        GameManager.Instance.CurrentScene == GameManager.Scene.CuttingRoom;


        // Red outline when in the way of the fabric or another piece
        if (!warningFlash)
            _patternRenderer.renderingLayerMask = IsOverlapping && !HasBeenCut
                ? PatternPanel.EnableBits(_patternRenderer.renderingLayerMask,
                    RenderingLayerMask.GetMask("CrossedOut"))
                : PatternPanel.DisableBits(_patternRenderer.renderingLayerMask,
                    RenderingLayerMask.GetMask("CrossedOut"));

        // While a flash runs, HideOutline is skipped so it does not clear the
        // GrainUnalignedOutline bit the flash is blinking.
        if (!warningFlash)
        {
            if (SharedPanelInteractor.Instance.SelectedPanel != this ||
                SharedPanelInteractor.Instance.IsDragging)
            {
                HideOutline();
            }

            if (_showOutline && !warningFlash)
                UpdateOutlines();
        }
    }

    /// <summary>
    /// Rebuilds the 2D collider from the current pattern mesh; CreatePatternAddons calls it after
    /// adding the seam allowance, so the collider covers it.
    /// </summary>
    private void UpdatePolygonCollider()
    {
        SetPolygonCollider3D.UpdatePolygonCollider2D(_patternMeshFilter);
    }

    public void UpdateUVs(Transform fabricParent)
    {
        // MeshFilter.mesh returns an instance for this filter, so the new UVs do not reach the
        // shared mesh.
        var mesh = _patternMeshFilter.mesh;
        var mannequinMesh = _mannequinMeshFilter.mesh;
        var uvs = new List<Vector2>();
        var uvsHalved = new List<Vector2>();

        foreach (var vertex in mesh.vertices)
        {
            // Each vertex goes to world space, is raised by half the fabric height, then is taken
            // into the fabric's local space; those positions become UV channel 1.
            var worldPosVertex =
                (Vector2)worldObj.transform.TransformPoint(vertex) +
                new Vector2(0, CuttingRoom.Instance.fabricHeight / 2);
            uvs.Add(fabricParent.InverseTransformPoint(worldPosVertex));
        }

        mesh.SetUVs(1, uvs);
        uvsHalved = uvs.ToList();
        // Drops the trailing seam-allowance entries so the body mesh gets one UV per vertex; this
        // throws if the pattern mesh has fewer vertices than the body mesh.
        uvsHalved.RemoveRange(mannequinMesh.vertexCount, mesh.vertexCount - mannequinMesh.vertexCount);
        if (uvsHalved.Count != _mannequinMeshFilter.mesh.vertexCount)
            Debug.Log(_mannequinMeshFilter.mesh.name);
        _mannequinMeshFilter.mesh.SetUVs(1, uvsHalved);

        // make sure deformer uses updated uvs
        var deformable = mannequinObj.GetComponent<Deformable>();
        // The deformer is given the updated mesh and run at once so its output carries the new
        // UVs.
        if (deformable != null)
        {
            deformable.ChangeMesh(_mannequinMeshFilter.mesh);
            deformable.ForceImmediateUpdate();
        }
    }

    public void CutOutWithMaterial()
    {
        // A new material is made from the mannequin material with the fabric's properties copied
        // in, keeping the mannequin's normal and occlusion maps.
        Material mat = new Material(resolvedMannequinMaterial);
        mat.CopyMatchingPropertiesFromMaterial(state.fabric.material);
        mat.SetTexture(Normal, resolvedMannequinMaterial.GetTexture(Normal));
        mat.SetTexture(AmbientOcclusion, resolvedMannequinMaterial.GetTexture(AmbientOcclusion));


        // remove grain indicators
        if (grainArrow != null)
            grainArrow.gameObject.SetActive(false);
        if (patternOutlineLineRenderer != null)
            patternOutlineLineRenderer.gameObject.SetActive(false);


        // Flat piece and body copy share this one material.
        _mannequinRenderer.sharedMaterial = _patternRenderer.sharedMaterial = mat;
        // Set before UpdateIconTexture so the icon is marked as cut.
        state.hasBeenCut = true;

        UpdateIconTexture();
    }

    public void SetCutOutline(bool showOutline)
    {
        _patternRenderer.renderingLayerMask = showOutline
            ? PatternPanel.EnableBits(_patternRenderer.renderingLayerMask,
                RenderingLayerMask.GetMask("CutOutline"))
            : PatternPanel.DisableBits(_patternRenderer.renderingLayerMask,
                RenderingLayerMask.GetMask("CutOutline"));
    }

    /// <summary>
    /// Bit helpers for rendering layer masks: source 0b0101 with mask 0b0100 gives 0b0101 enabled
    /// and 0b0001 disabled.
    /// </summary>
    public static uint EnableBits(uint source, uint enableMask)
    {
        return source | enableMask;
    }

    public static uint DisableBits(uint source, uint disableMask)
    {
        return source & ~disableMask;
    }

    public void GetStitched()
    {
        // Only the flag changes; it later keeps placement in ShowRepresentation2D and the piece
        // out of the inventory at Start.
        state.hasBeenStitched = true;
    }

    public void UpdateIconTexture()
    {
        // 256×256 LDR target with a 16-bit depth buffer, made once and reused.
        if (!_iconTexture)
            _iconTexture = new RenderTexture(256, 256, 16, DefaultFormat.LDR);

        var cam = GameManager.Instance.iconCamera;
        cam.targetTexture = _iconTexture;

        var b = _patternRenderer.bounds;
        var localCenter = worldObj.transform.InverseTransformPoint(b.center);
        // The largest half-extent, at least 0.2, plus 10% margin becomes the orthographic
        // half-height; extents 0.5 × 0.3 give 0.55.
        var dist = Mathf.Max(new[] { b.extents.x, b.extents.y, 0.2f }) * 1.1f;

        // The clone sits one unit along world forward from the camera, shifted by its local bounds
        // centre so the piece is centred in the shot.
        var clone = Instantiate(worldObj,
            cam.transform.position + Vector3.forward - new Vector3(localCenter.x, localCenter.y, 0f),
            Quaternion.identity);
        // Only the root and the outline move to the IconRender layer; other children keep their
        // layers.
        clone.layer = LayerMask.NameToLayer("IconRender");
        clone.SetActive(true);

        var lineRenderer = clone.GetComponentInChildren<LineRenderer>(true);
        lineRenderer.gameObject.layer = clone.layer;
        // Outline width and dash texture scale are adjusted by dist so the outline scales with the
        // framing.
        lineRenderer.widthMultiplier *= (dist * 6);
        lineRenderer.textureScale = new Vector2(10 / dist, 1);


        cam.orthographicSize = dist;

        // Renders at once into the texture, and the clone is destroyed straight after so it never
        // shows in a normal frame.
        cam.Render();

        DestroyImmediate(clone);

        icon.texture = _iconTexture;
        icon.SetIsCut(HasBeenCut);
    }


    public void FlashWarning()
    {
        StartCoroutine(WarningFlash());
    }

    // Red flash code

    private bool warningFlash = false;

    /// <summary>
    /// Shakes the renderer for 0.75 s and blinks the unaligned outline five times (0.12 s on, 0.1 s
    /// off, about 1.1 s); while it runs Update leaves the outline bits alone.
    /// </summary>
    public IEnumerator WarningFlash()
    {
        warningFlash = true;

        Tween.ShakeLocalPosition(_patternRenderer.transform,
            Vector3.one.WithZ(0) * 0.02f, 0.75f, 18);


        for (var i = 0; i < 5; i++)
        {
            _patternRenderer.renderingLayerMask = EnableBits(_patternRenderer.renderingLayerMask,
                RenderingLayerMask.GetMask("GrainUnalignedOutline"));
            yield return new WaitForSeconds(0.12f);
            _patternRenderer.renderingLayerMask = DisableBits(_patternRenderer.renderingLayerMask,
                RenderingLayerMask.GetMask("GrainUnalignedOutline"));
            yield return new WaitForSeconds(0.1f);
        }

        warningFlash = false;
    }

    public void ShowSeamAllowance(bool show)
    {
        // Repeated calls with the same value do nothing.
        if (show == _seamAllowanceVisible) return;

        _seamAllowanceVisible = show;

        var mesh = _patternMeshFilter.sharedMesh;
        if (show)
        {
            mesh.SetTriangles(_fullTriangles, 0);
            return;
        }

        // Keeps only the first _baseTriangleCount indices, which works because the seam triangles
        // were appended after the base ones; both arrays come from CreatePatternAddons.
        mesh.SetTriangles(_fullTriangles, 0, _baseTriangleCount, 0,
            calculateBounds: true, baseVertex: 0);
    }

    private void CreatePatternAddons()
    {
        var pMesh = _patternRenderer.GetComponent<MeshFilter>().sharedMesh;

        // Boundary edges, sorted into a chain, drive the outline, the seam allowance and the grain
        // arrow size.
        var boundaryEdges = EdgeHelpers.SortEdges(
            EdgeHelpers.FindBoundary(EdgeHelpers.GetEdges(pMesh.triangles)),
            pMesh.vertices
        );

        if (!pMesh || boundaryEdges.Count < 1)
        {
            Debug.LogError(
                $"PatternPanel '{name}' (definition '{definition}') has no mesh boundary — " +
                "mannequinMesh is likely closed/watertight or contains duplicated geometry. " +
                "Skipping outline.",
                this
            );
            return;
        }

        patternOutlineLineRenderer =
            Instantiate(dottedOutlinePrefab, worldObj.transform, true);
        patternOutlineLineRenderer.transform.localPosition = new Vector3(0, 0, -0.0001f);

        // setup pattern outline
        var vertices = new Vector3[boundaryEdges.Count + 1];
        for (var i = 0; i < boundaryEdges.Count; i++)
        {
            var edge = boundaryEdges[i];
            vertices[i] = pMesh.vertices[edge.v1];
        }

        vertices[vertices.Length - 1] = pMesh.vertices[boundaryEdges[0].v1];

        patternOutlineLineRenderer.positionCount = vertices.Length;
        patternOutlineLineRenderer.SetPositions(vertices);

        // setup seam allowance
        _baseTriangleCount = pMesh.triangles.Length;
        MeshHelpers.ExtendMeshWithSeamAllowance(pMesh, boundaryEdges);
        UpdatePolygonCollider();
        _fullTriangles = pMesh.triangles;


        // The arrow faces along world forward with its up vector from
        // idealGrainDirection.Rotated(90).
        grainArrow = Instantiate(grainArrowPrefab, worldObj.transform);
        grainArrow.transform.localPosition = new Vector3(0, 0, -0.0001f);
        grainArrow.transform.LookAt(grainArrow.transform.position + Vector3.forward,
            idealGrainDirection.Rotated(90));

        var dir = ((Vector2)idealGrainDirection).normalized;

        // rotatedDir is perpendicular to the grain, so a vertex's dot with it is its side of the
        // grain line through the local origin.
        var rotatedDir = new Vector2(-dir.y, dir.x);
        float min = 0, max = 0;
        var hit = false;

        var verts = pMesh.vertices;
        foreach (var edge in boundaryEdges)
        {
            var v1 = (Vector2)verts[edge.v1];
            var v2 = (Vector2)verts[edge.v2];

            var dot1 = Vector2.Dot(v1, rotatedDir);
            var dot2 = Vector2.Dot(v2, rotatedDir);

            // Skip if both on same side (edge doesn't cross the line)
            if (dot1 * dot2 > 0 || Mathf.Approximately(dot1, dot2)) continue;

            // Interpolate the crossing point
            var lerpT = dot1 / (dot1 - dot2);
            var crossPoint = Vector2.Lerp(v1, v2, lerpT);

            // Project that crossing point onto your target direction
            var projected = Vector2.Dot(crossPoint, dir);

            if (!hit)
            {
                min = max = projected;
                hit = true;
            }
            else
            {
                if (projected < min) min = projected;
                if (projected > max) max = projected;
            }
        }

        // Arrow length is the piece's span along the grain line × 35, at least 3.5, centred on
        // that span; crossings at −0.1 and 0.2 give length 10.5 centred 0.05 along the grain.
        if (hit)
        {
            var size = Mathf.Max((max - min) * 35f, 3.5f);
            grainArrow.size = grainArrow.size.WithX(size);
            grainArrow.transform.localPosition = new Vector3(dir.x * (min + max) * 0.5f,
                dir.y * (min + max) * 0.5f, -0.0001f);
        }
        else
            Debug.Log("we missed :<");


        // Cut pieces start with the grain arrow and outline hidden, as CutOutWithMaterial leaves
        // them.
        if (HasBeenCut)
        {
            grainArrow.gameObject.SetActive(false);
            patternOutlineLineRenderer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Puts the piece back to uncut paper: clears the cut flags and saved transform, removes its
    /// cutout from the cutting room and shows the grain arrow and outline again.
    /// </summary>
    public void UndoCut()
    {
        state.hasBeenCut = false;
        state.cutoutActive = false;
        state.cutPos = Vector3.zero;
        state.cutRotation = Quaternion.identity;
        if (cutOutPiece != null) CuttingRoom.Instance.RemoveCutout(cutOutPiece);
        _patternRenderer.sharedMaterial = paperMaterial;
        grainArrow.gameObject.SetActive(true);
        patternOutlineLineRenderer.gameObject.SetActive(true);
        cutOutPiece = null;
    }

    /// <summary>
    /// mannequinObj was reparented under the mannequin, so it and the other separate views are
    /// destroyed here explicitly along with the icon texture.
    /// </summary>
    private void OnDestroy()
    {
        if (_iconTexture) _iconTexture.Release();
        if (mannequinObj) mannequinObj.gameObject.SmartDestroy();
        if (inventoryObj) inventoryObj.gameObject.SmartDestroy();
        if (worldObj) worldObj.gameObject.SmartDestroy();
        if(icon) icon.gameObject.SmartDestroy();
    }
}
