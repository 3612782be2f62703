/*
 * Builds and manages one dress on a mannequin: Initialize spawns a pattern panel for each panel
 * definition of the bodice, skirt, and optional collar and sleeve variants, in that order, then
 * CalculateEdges finds shared mesh edges to build the panel joins. For a saved dress,
 * LoadDressState must follow Initialize, because LoadDresStateAsync pairs saved panel and join
 * states with the spawned objects by position in that same order. It then re-instantiates
 * accessories, yielding a frame whenever its stopwatch passes 5 ms. Update runs the deferred
 * deformation settle once loading sets its flag. The remaining members score the dress: sale
 * price, quality from grain and stitching accuracy, tag scores from components, fabric areas and
 * decaying accessory weights, and commission and gift checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Deform;
using Framework;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class Dress : MonoBehaviour
{
    /// <summary>
    /// Serialized dress data that this component reads and writes; Initialize assigns it, and
    /// nearly every other member assumes it is set.
    /// </summary>
    public DressState state;
    /// <summary>
    /// Mannequin-side object of each spawned panel, added at the same index as the matching entry
    /// in PanelPieces.
    /// </summary>
    public List<GameObject> MannequinPieces { get; private set; }
    /// <summary>
    /// Spawned panels in bodice, skirt, collar, sleeve order; saved panel states are matched to
    /// them by index.
    /// </summary>
    public List<PatternPanel> PanelPieces  { get; private set; }
    /// <summary>
    /// Rebuilt by CalculateEdges; LoadDresStateAsync assigns saved join states to it by index, so
    /// its order must come out the same for the same panel set.
    /// </summary>
    public List<PanelJoin> panelJoins = new List<PanelJoin>();
    public List<AccessoryItem> AccessoryItems  { get; private set; }
    /// <summary>
    /// Added as a component by Initialize; every accessory that is loaded or added is registered
    /// with it, and removed ones are unregistered.
    /// </summary>
    public AccessoryBatchRenderer AccessoryBatcher { get; private set; }
    
    [SerializeField] private PatternPanel patternPanelPrefab;
    /// <summary>
    /// Falls back to the scene's shared mannequin when Initialize was given none.
    /// </summary>
    public Mannequin AssignedMannequin => _assignedMannequin ?? MannequinScene.Instance.mannequin;
    /// <summary>
    /// Stores the color in state so it is saved, and applies it to the mannequin straight away.
    /// </summary>
    public void SetMannequinDisplayColor(MannequinDisplayColor color)
    {
        state.mannequinDisplayColor = color;
        AssignedMannequin.ApplyDisplayColor(color);
    }
    private Mannequin _assignedMannequin;
    /// <summary>
    /// Set at the end of loading so that Update runs ForceDeformationSettle outside the coroutine.
    /// </summary>
    private bool _pendingDeformationSettle;
    
    /// <summary>
    /// Must run before the other members. newDress chooses between creating fresh state lists and
    /// keeping the loaded ones for LoadDressState to apply.
    /// </summary>
    public void Initialize(DressState dressState, bool newDress, Mannequin mannequin = null)
    {
        state = dressState;
        _assignedMannequin = mannequin;
        // Missing measurements get random values in 0..1, so the mannequin and the pattern meshes
        // can still be generated.
        if (dressState.measurements == null)
        {
            Debug.LogError("Measurements are null - randomizing");
            dressState.measurements = new Measurements();
            dressState.measurements.bust = UnityEngine.Random.value;
            dressState.measurements.waist = UnityEngine.Random.value;
            dressState.measurements.hips = UnityEngine.Random.value;
        }        
        if (dressState.mannequinDisplayColor == null) dressState.mannequinDisplayColor = MannequinDisplayColor.Beige;
        AssignedMannequin.ApplyMeasurements(dressState.measurements);
        AssignedMannequin.ApplyDisplayColor(dressState.mannequinDisplayColor);
        
        MannequinPieces = new List<GameObject>();
        PanelPieces = new List<PatternPanel>();
        AccessoryItems = new List<AccessoryItem>();
        
        // Each call adds another batcher component to this object.
        AccessoryBatcher = gameObject.AddComponent<AccessoryBatchRenderer>();
        AccessoryBatcher.Init(AssignedMannequin);
        
        // For a new dress the state lists start empty and are filled below from the spawned panels
        // and joins; for a loaded dress they are left untouched.
        if (newDress)
        {
            dressState.panelStates = new List<PanelState>();
            dressState.joinStates = new List<PanelJoinState>();
            dressState.accessoryStates = new List<AccessoryItemState>();
        }

        // Spawn order is bodice, skirt, collar, sleeve; LoadDresStateAsync walks the variants in
        // the same order, so saved panelStates line up with PanelPieces by index.
        var bodiceVariant = dressState.bodiceDefinition.GetVariant(dressState.bodiceVariant);
        foreach (var panelDefinition in bodiceVariant.panels)
        {
            var spawnedPanel = CreatePanel(panelDefinition,dressState.bodiceDefinition,
                dressState.bodiceDefinition.GetMannequinMaterial(dressState.bodiceVariant));
            MannequinPieces.Add(spawnedPanel.MannequinObj);
            PanelPieces.Add(spawnedPanel);
            // A new dress records each panel's own state object, so later changes to the panel end
            // up in the saved dress.
            if (newDress) dressState.panelStates.Add(spawnedPanel.state);

        }
       
        var skirtVariant = dressState.skirtDefinition.GetVariant(dressState.skirtVariant);
        foreach (var panelDefinition in skirtVariant.panels)
        {
            var spawnedPanel = CreatePanel(panelDefinition,dressState.skirtDefinition,
                dressState.skirtDefinition.GetMannequinMaterial(dressState.skirtVariant));
            MannequinPieces.Add(spawnedPanel.MannequinObj);
            PanelPieces.Add(spawnedPanel);
            if (newDress) dressState.panelStates.Add(spawnedPanel.state);
        }

        // Collar and sleeves are optional and contribute no panels when their definition is null.
        if (dressState.collarDefinition != null)
        {
            var collarVariant = dressState.collarDefinition.GetVariant(dressState.collarVariant);
            foreach (var panelDefinition in collarVariant.panels)
            {
                var spawnedPanel = CreatePanel(panelDefinition, dressState.collarDefinition,
                    dressState.collarDefinition.GetMannequinMaterial(dressState.collarVariant));
                MannequinPieces.Add(spawnedPanel.MannequinObj);
                PanelPieces.Add(spawnedPanel);
                if (newDress) dressState.panelStates.Add(spawnedPanel.state);
            }
        }
        if (dressState.sleeveDefinition != null)
        {
            var sleeveVariant = dressState.sleeveDefinition.GetVariant(dressState.sleeveVariant);
            foreach (var panelDefinition in sleeveVariant.panels)
            {
                var spawnedPanel = CreatePanel(panelDefinition,dressState.sleeveDefinition,
                    dressState.sleeveDefinition.GetMannequinMaterial(dressState.sleeveVariant));
                MannequinPieces.Add(spawnedPanel.MannequinObj);
                PanelPieces.Add(spawnedPanel);
                if (newDress) dressState.panelStates.Add(spawnedPanel.state);
            }
        }
        
        // Joins exist only after edges are computed, so join states can be created only after this
        // call.
        CalculateEdges();
        if (newDress)
        {
            // Each join gets a fresh state that is shared by reference with state.joinStates.
            state.joinStates = new List<PanelJoinState>();
            foreach (var join in panelJoins)
            {
                var joinState = new PanelJoinState();
                join.state = joinState;
                state.joinStates.Add(joinState);
            }
        }
        
    }
    
    /// <summary>
    /// Coroutine that applies saved state to the objects Initialize spawned. The panel index runs
    /// across all component variants in spawn order, so the variant choices must match the ones
    /// Initialize used.
    /// </summary>
    public System.Collections.IEnumerator LoadDresStateAsync() {
        var index = 0;
        var sw = new Stopwatch();
        sw.Start();

        var bodiceVariant = state.bodiceDefinition.GetVariant(state.bodiceVariant);
        
        foreach (var _ in bodiceVariant.panels)
        {
            var panelState = state.panelStates[index];
            var panel = PanelPieces[index];
            LoadPanelState(panel, panelState);
            index++;
        }
        
        var skirtVariant = state.skirtDefinition.GetVariant(state.skirtVariant);
        foreach (var _ in skirtVariant.panels)
        {
            // The skirt loop skips any panel with no saved state at its index, and that panel
            // keeps its current state.
            if (index < state.panelStates.Count)
            {
                var panelState = state.panelStates[index];
                var panel = PanelPieces[index];
                LoadPanelState(panel, panelState);
            }
            index++;
        }
        
        if (state.collarDefinition != null)
        {
            var collarVariant = state.collarDefinition.GetVariant(state.collarVariant);
            foreach (var _ in collarVariant.panels)
            {
                var panelState = state.panelStates[index];
                var panel = PanelPieces[index];
                LoadPanelState(panel, panelState);
                index++;
            }
        }

        if (state.sleeveDefinition != null)
        {
            var sleeveVariant = state.sleeveDefinition.GetVariant(state.sleeveVariant);
            foreach (var _ in sleeveVariant.panels)
            {
                var panelState = state.panelStates[index];
                var panel = PanelPieces[index];
                LoadPanelState(panel, panelState);
                index++;
            }
        }

        // Join states are matched to the freshly computed panelJoins by index; saved states beyond
        // the join count are skipped with an error.
        index = 0;
        foreach (var joinState in state.joinStates)
        {
            if (index >= panelJoins.Count)
            {
                Debug.LogError("Panel join amount changed! if this happened without a save file format change it's a bug and you should let jordan know");
                continue;
            }
            panelJoins[index].state = joinState;
            index++;
        }
        // When there are more joins than saved states, each extra join gets a new state at
        // accuracy 100. Example: 3 saved states and 5 joins means joins 3 and 4 get new states;
        // join 3 copies join 2's flag, and join 4 copies join 3's new value.
        if (index < panelJoins.Count)
        {
            Debug.LogError("Panel join amount changed! if this happened without a save file format change it's a bug and you should let jordan know");
            for (; index < panelJoins.Count; index++)
            {
                var joinState = new PanelJoinState();
                joinState.accuracy = 100f;
                // If the previous state has been saved, this join was probably supposed to be stitched too
                if (index > 0) joinState.hasBeenStitched = panelJoins[index-1].state.hasBeenStitched;
                panelJoins[index].state = joinState;
            }
        }
        
        // Deforms the panels now so they sit in place before accessories are positioned; the final
        // settle is deferred to Update through the flag.
        DeformPanelsImmediate();
        
        _pendingDeformationSettle = true;
        sw.Start();
        // When accessoryStates is null, no accessories are loaded.
        if (state.accessoryStates != null)
        {
            foreach (var st in state.accessoryStates)
            {
                // Each saved accessory is re-instantiated from its definition's prefab, parented
                // to the mannequin, and posed from the saved local position and rotation.
                var ai = Instantiate(st.definition.prefab);
                ai.transform.parent = AssignedMannequin.transform;
                ai.transform.localPosition = st.placedPos;
                ai.transform.localRotation=st.placedRot;
                // A saved scale of zero or less keeps the prefab's scale and writes 1 back into
                // the state.
                if (st.scale > 0)
                {
                    ai.transform.localScale = Vector3.one * st.scale;
                }
                else
                {
                    st.scale = 1;
                }
                ai.Init(st,this);
                
                AccessoryItems.Add(ai);
                AccessoryBatcher.Register(ai);
                if(!st.placed) Debug.LogError("Dress state has a non-placed accessory item - likely a bug :O");
                // Spreads loading over frames: once more than 5 ms have passed since the stopwatch
                // was last started or restarted, the coroutine waits one frame and restarts the
                // timer.
                if (sw.ElapsedMilliseconds > 5)
                {
                    yield return null;
                    sw.Restart();
                }
            }
        }
    }

    /// <summary>
    /// Starts the loading coroutine on this component. Loading can take several frames, so
    /// accessories may not exist yet when this returns.
    /// </summary>
    public void LoadDressState()
    {
        StartCoroutine(LoadDresStateAsync());
    }
    /// <summary>
    /// Runs the deferred settle once, on the first Update after the coroutine sets the flag.
    /// </summary>
    private void Update()
    {
        if (_pendingDeformationSettle)
        {
            _pendingDeformationSettle = false;
            ForceDeformationSettle();
        }
    }
    
    // Render all deformables to make sure they're at the correct position when loading
    private void DeformPanelsImmediate()
    {
        foreach (var panel in PanelPieces)
        {
            // Skips panels whose mannequin object is missing, and panels whose Deformable is
            // absent or inactive.
            if (panel == null || panel.MannequinObj == null) continue;
            var deformable = panel.MannequinObj.GetComponent<Deformable>();
            if (deformable != null && deformable.isActiveAndEnabled)
            {
                deformable.ForceImmediateUpdate();
            }
        }
    }
    
    // Takes care of some edge cases in mesh deformations after scene load (cool word!)
    public void ForceDeformationSettle()
    {
        // Deforms once more, then switches every active Deformable to the Custom update mode.
        DeformPanelsImmediate();
        
        foreach (var panel in PanelPieces)
        {
            if (panel == null || panel.MannequinObj == null) continue;
            var deformable = panel.MannequinObj.GetComponent<Deformable>();
            if (deformable != null && deformable.isActiveAndEnabled)
            {
                deformable.UpdateMode = UpdateMode.Custom;
            }
        }
        
        // Pushes the current transform changes to the physics engine, so colliders such as the
        // raycast targets in GetAccessoriesOnPanel match the deformed layout.
        Physics.SyncTransforms();
    }

    /// <summary>
    /// Attaches the saved state object to the panel. A cut panel gets its mannequin mesh, its
    /// collider mesh and a pattern mesh regenerated from the dress measurements and component type;
    /// an uncut panel keeps its meshes.
    /// </summary>
    public void LoadPanelState(PatternPanel panel, PanelState panelState)
    {
        panel.state = panelState;
        if (panelState.hasBeenCut)
        {
            panel.MannequinMeshFilter.sharedMesh = panel.definition.mannequinMesh;
            panel.PatternMeshFilter.sharedMesh = MeshHelpers.GeneratePatternMesh(panel.definition.mannequinMesh,state.measurements,panel.garmentComponent.type);
            panel.MannequinMeshFilter.GetComponent<MeshCollider>().sharedMesh = panel.definition.mannequinMesh;
        }
    }
    
    /// <summary>
    /// Marks the dress finished and calls Finish on each accessory item.
    /// </summary>
    public void Finish()
    {
        state.finished = true;
        // Finish machine sewing
        foreach (var ai in AccessoryItems)
        {
            ai.Finish();
        }
    }
    /// <summary>
    /// Breakdown returned by GetSalePrice; the bonus fields are percentages, where 100 leaves the
    /// price unchanged.
    /// </summary>
    public struct SaleDataItem
    {
        public int Materials;
        public int Labour;
        public int QualityBonusPercent;
        public int PrestigeBonusPercent;
        public int SellPrice;
    }

    
    /// <summary>
    /// Price is (materials + labour) scaled by both percentages, with one labour unit per join and
    /// per accessory. Quality bonus is 50 plus the quality score, so quality 80 gives 130; prestige
    /// level 5 gives 105. Example: materials 40 with 10 joins and 5 accessories gives 55, and 55 ×
    /// 1.30 × 1.05 = 75.075, which rounds to 75.
    /// </summary>
    public SaleDataItem GetSalePrice()
    {
        var materialsCost = Mathf.RoundToInt(state.GetFabricCost()+state.GetAccessoryCost());
        var labourCost = (panelJoins.Count+state.accessoryStates.Count);
        var qualityBonus = Mathf.RoundToInt((0.5f+GetQualityScore()*0.01f)*100f);
        var prestigeBonus = Mathf.RoundToInt((1f+PlayerProgress.Current.PrestigeLevel*0.01f)*100);
        var actualCost = Mathf.RoundToInt((materialsCost+labourCost)*(qualityBonus/100f)*(prestigeBonus/100f));
        return new SaleDataItem()
        {
            Materials = materialsCost,
            Labour = labourCost,
            QualityBonusPercent = qualityBonus,
            PrestigeBonusPercent = prestigeBonus,
            SellPrice = actualCost
        };
    }

    /// <summary>
    /// Instantiates the panel prefab under this object, links its definition, component, material
    /// and dress, and generates its pattern mesh from the current measurements. PanelPieces.Count
    /// in the name equals the panel's index, because the caller adds the panel after this returns.
    /// </summary>
    private PatternPanel CreatePanel(PatternPanelDefinition definition, GarmentComponent garmentComponent, Material resolvedMannequinMaterial)
    {
        var spawnedPanel = Instantiate(patternPanelPrefab,transform);
        spawnedPanel.name =  garmentComponent.name + " " + definition.zones + " " + PanelPieces.Count;
        spawnedPanel.definition = definition;
        spawnedPanel.garmentComponent = garmentComponent;
        spawnedPanel.resolvedMannequinMaterial = resolvedMannequinMaterial;
        spawnedPanel.idealGrainDirection = definition.grainDirection;
        spawnedPanel.dress = this;
        spawnedPanel.PatternMeshFilter.sharedMesh = MeshHelpers.GeneratePatternMesh(definition.mannequinMesh,state.measurements,garmentComponent.type);
        // Every panel is deformed by the mannequin lattice, and every panel except skirt panels
        // also gets the arm mask deformer.
        var deformable = spawnedPanel.MannequinObj.GetComponent<Deformable>();
        deformable.AddDeformer(AssignedMannequin.lattice.LatticeDeformer);
        if (garmentComponent.type != GarmentComponent.Type.Skirt)
        {
            deformable.AddDeformer(AssignedMannequin.lattice.armMask);
        }
        return spawnedPanel;
    }

    /// <summary>
    /// Returns true when the panel list is empty.
    /// </summary>
    public bool AllPiecesAreCut()
    {
        foreach (var panel in PanelPieces)
        {
            if (!panel.HasBeenCut) return false;
        }
        return true;
    }

    /// <summary>
    /// Marks the item placed, links it to this dress, and records its state so it is saved, listed
    /// and batched. The accessory list is created on first use, and a null item logs an error and
    /// pauses the editor.
    /// </summary>
    public void AddAccessory(AccessoryItem ai)
    {
        if (state.accessoryStates == null) state.accessoryStates = new List<AccessoryItemState>();
        if(ai == null)
        {
            Debug.LogError("it's null ffs");
            Debug.Break();
        }
        ai.state.placed = true;
        ai.dress = this;
        state.accessoryStates.Add(ai.state);
        AccessoryItems.Add(ai);
        AccessoryBatcher.Register(ai);
    }
    /// <summary>
    /// Matches by state object through List.Contains; returns false when no list exists yet.
    /// </summary>
    public bool HasAccessory(AccessoryItemState ai)
    {
        return state.accessoryStates != null && state.accessoryStates.Contains(ai);
    }

    /// <summary>
    /// Reverses AddAccessory: drops the state, the item and its batch registration, and clears the
    /// item's dress link.
    /// </summary>
    public void RemoveAccessory(AccessoryItem ai)
    {
        if (state.accessoryStates == null || !state.accessoryStates.Contains(ai.state))
        {
            Debug.LogError("Tried to remove a nonexistent accessory (certainly a bug)");
        }
        
        state.accessoryStates.Remove(ai.state);
        AccessoryItems.Remove(ai);
        AccessoryBatcher.Unregister(ai);
        ai.dress = null;
    }

    /// <summary>
    /// An accessory counts as on the panel when a ray that starts 0.01 units in front of its saved
    /// position and runs back along its facing hits the panel's collider within 0.05 units. A path
    /// accessory that misses is tested again from each of its nodes and is added at most once.
    /// </summary>
    public List<AccessoryItem> GetAccessoriesOnPanel(PatternPanel panel)
    {
        var accessoriesOnPanel = new List<AccessoryItem>();
        var facingOrigin = AssignedMannequin.transform.position;
        foreach (var ai in AccessoryItems)
        {
            if (!ai.state.placed) continue;
            // The saved position is local to the mannequin, while path nodes below are local to
            // the item itself; both are converted to world space.
            var accessoryPos = AssignedMannequin.transform.TransformPoint(ai.state.placedPos);
            var accessoryDir = ai.transform.forward;
            // Draws the test ray in the editor for one second.
            Debug.DrawRay(accessoryPos+accessoryDir*0.01f,-accessoryDir,Color.green,1);
            if(RaycastToPanel(accessoryPos+accessoryDir*0.01f,-accessoryDir,panel)) accessoriesOnPanel.Add(ai);
            // Check path accessory items
            else if (ai is AccessoryItemPath && ai.state.nodes.Count > 0)
            {
                foreach (var node in ai.state.nodes)
                {
                    var nodePos = ai.transform.TransformPoint(node.Item1);
                    var nodeDir = ai.transform.TransformDirection(node.Item2);
                    if (RaycastToPanel(nodePos+nodeDir*0.01f,-nodeDir,panel))
                    {
                        accessoriesOnPanel.Add(ai);
                        break;
                    }
                }
            }
        }
        
        return accessoriesOnPanel;
    }

    /// <summary>
    /// Collider.Raycast tests only this panel's collider, so no other geometry can block the ray;
    /// the ray reaches 0.05 units.
    /// </summary>
    private static bool RaycastToPanel(Vector3 origin, Vector3 direction, PatternPanel panel)
    {
        var ray = new Ray(origin, direction);
        if (panel.MannequinObj.GetComponent<Collider>().Raycast(ray, out var hit, 0.05f))
            return true;
        return false;
    }

    /// <summary>
    /// Debug aid: logs an error and pauses the editor for each null entry in the saved accessory
    /// list.
    /// </summary>
    public void CheckNullAccessory()
    {
        foreach (var accessoryState in state.accessoryStates)
        {
            if (accessoryState == null)
            {
                Debug.LogError("Null accessorry");
                Debug.Break();
            }
        }
    }

    /// <summary>
    /// Unstitches every stitched join that touches the panel, then recomputes the stitched flag of
    /// the panel and of each neighbour from the joins still stitched. A neighbour still sewn to a
    /// third panel stays marked. Clears sewingComplete.
    /// </summary>
    public void UnsewPanel(PatternPanel panel)
    {
        // Starts with the panel itself, so its flag is recomputed even when none of its joins were
        // stitched.
        var panelsToUpdate = new List<PatternPanel> {panel};

        foreach (var j in panelJoins)
        {
            if (!j.state.hasBeenStitched) continue;
            if (j.panel == panel || j.connectedPanel == panel)
            {
                j.GetUnstitched();
                panelsToUpdate.Add(j.panel);
                panelsToUpdate.Add(j.connectedPanel);
            }
        }

        foreach (var p in panelsToUpdate)
        {
            // A panel stays marked as stitched while any stitched join still references it; a
            // panel listed twice is simply computed twice.
            p.state.hasBeenStitched = panelJoins.Any(j => j.state.hasBeenStitched && (j.panel == p || j.connectedPanel == p));
        }

        state.sewingComplete = false;
    }
    
    /// <summary>
    /// Vertex positions are rounded to multiples of 1/5000 before edge matching, so 0.12345 becomes
    /// 0.1234 (617.25 rounds to 617).
    /// </summary>
    public const float DistanceApproxFactor = 5000f;
    /// <summary>
    /// Neighbour lists per panel, filled in both directions by CalculateEdges; a panel with no
    /// shared edges has no entry.
    /// </summary>
    public Dictionary<PatternPanel, List<PatternPanel>> ConnectedPanels;
    /// <summary>
    /// Rebuilds the joins from scratch. Every mesh edge of every panel is keyed by its rounded
    /// vertex pair, and an edge that lands on an existing key is an edge shared with the earlier
    /// one. Shared edges are recorded as joined and their panels linked, but only pairs where
    /// either edge is a boundary edge go into a PanelJoin. The remaining edges become open edges,
    /// joins are sorted, and short joins are removed.
    /// </summary>
    public void CalculateEdges()
    {
        var edgesPerPanel = new Dictionary<PatternPanel, List<EdgeHelpers.Edge>>();
        var edgePositionCache = new Dictionary<(Mesh mesh, int index), Vector3>();
        // Each (mesh, vertex index) is read and rounded once, since several edges share a vertex.
        Vector3 GetWorldPosition(Mesh mesh, int index)
        {
            var key = (mesh, index);
            if (!edgePositionCache.TryGetValue(key, out var pos))
            {
                pos = EdgeHelpers.GetVertexPositionFromIndex(mesh, index);

                pos = new Vector3(
                    Mathf.Round(pos.x * DistanceApproxFactor) / DistanceApproxFactor,
                    Mathf.Round(pos.y * DistanceApproxFactor) / DistanceApproxFactor,
                    Mathf.Round(pos.z * DistanceApproxFactor) / DistanceApproxFactor
                );
                edgePositionCache[key] = pos;
            }

            return pos;
        }
        _joinedEdges = new();
        _openEdges = new();
        ConnectedPanels = new();
        panelJoins.Clear();

        foreach (var panel in PanelPieces)
        {
            var edges = EdgeHelpers.GetEdges(panel.definition.mannequinMesh.triangles);
            edgesPerPanel[panel] = edges;
        }
        // Keys are equal when both endpoints lie within EdgeCompareSensitivity, in either order.
        // The XOR hash finds a key only when the rounded endpoints hash alike, so the rounding
        // above brings near-identical positions to the same values.
        var edgeLookupTable = new Dictionary<(Vector3 A, Vector3 B), (PatternPanel, EdgeHelpers.Edge)>(new Vector3PairComparer());

        foreach (var kvp in edgesPerPanel)
        {
            var panel = kvp.Key;
            var mesh = panel.definition.mannequinMesh;
            foreach (var edge in kvp.Value)
            {
                var vertex1 = GetWorldPosition(mesh, edge.v1);
                var vertex2 = GetWorldPosition(mesh, edge.v2);

                // Normalize edge order for consistent matching
                var key = NormalizeEdge(vertex1, vertex2);

                // A key that is already present means an earlier edge has these endpoints.
                if (edgeLookupTable.TryGetValue(key, out var existing))
                {
                    // This edge is shared!
                    AddJoinedEdge(existing.Item1, existing.Item2);
                    AddJoinedEdge(panel, edge);
                    AddConnection(existing.Item1, panel);
                    // From now on just deal with boundary
                    if (!edge.isBoundary && !existing.Item2.isBoundary) continue;
                    // There is one join per unordered panel pair; it is looked up in either
                    // direction and, when missing, created with the current panel as panel.
                    var join = panelJoins.FirstOrDefault(pj =>
                        (pj.panel == panel && pj.connectedPanel == existing.Item1) ||
                        (pj.panel == existing.Item1 && pj.connectedPanel == panel));

                    if (join == null)
                    {
                        join = new PanelJoin
                        {
                            panel = panel,
                            connectedPanel = existing.Item1,
                        };
                        panelJoins.Add(join);
                    }

                    var connectedMesh = existing.Item1.definition.mannequinMesh;
                    var p1 = GetWorldPosition(mesh, edge.v1);
                    var c1 = GetWorldPosition(connectedMesh, existing.Item2.v1);
                    var c2 = GetWorldPosition(connectedMesh, existing.Item2.v2);

                    var alignedExistingEdge = existing.Item2;

                    // Make sure the edgeB winding direction matches the order check for inserts and gathers
                    // If first point matches, don't reverse
                    if ((c1 - p1).sqrMagnitude <= 0.00000001f)
                    {
                        // use as is
                    }
                    else if ((c2 - p1).sqrMagnitude <= 0.00000001f)
                    {
                        // Swapping v1 and v2 makes the matched edge start where this edge starts.
                        // When neither end is within 0.0001 units (1e-8 squared), the edge is used
                        // as it is.
                        alignedExistingEdge  = new EdgeHelpers.Edge { v1 = existing.Item2.v2, v2 = existing.Item2.v1 };
                    }

                    join.joinedEdges.Add(new JoinedEdge(edge, alignedExistingEdge));
                }
                else
                {
                    // First time these endpoints are seen: remember which panel and edge own them.
                    edgeLookupTable[key] = (panel, edge);
                }
            }
        }

        foreach (var kvp in edgesPerPanel)
        {
            var panel = kvp.Key;
            var mesh = panel.definition.mannequinMesh;
            var edges = kvp.Value;
            // A panel with no shared edges gets an empty joined list, so all of its edges are
            // open.
            if (!_joinedEdges.TryGetValue(mesh, out var joinedList))
            {
                joinedList = new List<EdgeHelpers.Edge>(); // no joins on this panel
            }
            _openEdges[mesh] = edges.Except(joinedList).ToList();
        }
        // Count is re-read on every pass, so a join appended by SortEdges is itself sorted later
        // in this loop.
        for (var i = 0;  i < panelJoins.Count; i++)
        {
            var addoddjoin = panelJoins[i].SortEdges();
            if (addoddjoin != null) panelJoins.Add(addoddjoin);
        }
        // Runs backwards so RemoveAt does not skip the following join; lengths come from
        // GetJoinLength.
        for (var i = panelJoins.Count-1; i >= 0; i--)
        {
            if (GetJoinLength(panelJoins[i]) < 0.1f)
            {
                // Remove any tiny joins
                panelJoins.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Sums the edge lengths of the join on the first panel's pattern mesh, using the vertex
    /// indices that were found on its mannequin mesh.
    /// </summary>
    private float GetJoinLength(PanelJoin join)
    {
        var totalLength = 0f;
        foreach (var joinedEdge in join.joinedEdges)
        {
            var a = EdgeHelpers.GetVertexPositionFromIndex(join.panel.PatternMesh, joinedEdge.panelEdge.v1);
            var b = EdgeHelpers.GetVertexPositionFromIndex(join.panel.PatternMesh, joinedEdge.panelEdge.v2);
            totalLength += Vector3.Distance(a, b);
        }

        return totalLength;
    }

    /// <summary>
    /// Grain quality averages over all panels, and sewing quality averages join accuracy weighted
    /// by each join's edge count. Without client measurements the result is round(0.4 × grain + 0.6
    /// × sewing), so grain 90 and sewing 80 give round(36 + 48) = 84. With them, fit counts for
    /// 20%.
    /// </summary>
    public float GetQualityScore(Measurements clientMeasurement = null)
    {
        var numPoints = 0;
        var matchCount = 0f;
        var grainQuality = 0f;
        float fitScore;
       
        if(clientMeasurement != null) fitScore = state.measurements.GetFitScore(clientMeasurement);
        else fitScore = 0f;
        foreach (var panel in PanelPieces)
        {
            if (panel.state.hasBeenCut)
            {
                // Dividing by the total panel count lets uncut panels pull the average down: three
                // of four panels cut, each at grain 100, give 75.
                grainQuality += panel.GrainQuality / PanelPieces.Count;
            }
        }
        foreach (var j in panelJoins)
        {
            numPoints += j.joinedEdges.Count;
            // A join without state still adds its edges to numPoints, so it counts as zero
            // accuracy.
            if (j.state != null)
            {
                matchCount += j.state.accuracy * j.joinedEdges.Count;
            }
            else
            {
                Debug.Log("Join has no state?");
            }
        }
        var sewingQuality = matchCount / numPoints;
        if (clientMeasurement != null)
        {
            var score = Mathf.Round(0.3f*grainQuality + 0.2f*fitScore + 0.5f*sewingQuality);
            return score;
        }
        else
        {
            var score = Mathf.Round(0.4f*grainQuality + 0.6f*sewingQuality);
            return score;
        }
    }
    
    
    //for identifying where panels connect to each other
    private Dictionary<Mesh, List<EdgeHelpers.Edge>> _joinedEdges;
    /// <summary>
    /// Edges of each mannequin mesh that are not shared with any other panel, rebuilt by
    /// CalculateEdges.
    /// </summary>
    private Dictionary<Mesh, List<EdgeHelpers.Edge>> _openEdges;
    /// <summary>
    /// Distance below which two endpoints count as equal in edge matching.
    /// </summary>
    public const float EdgeCompareSensitivity = 0.01f;
    /// <summary>
    /// Share of a panel's fabric tag weight that each component type carries; the four constants
    /// sum to 1. Any other type throws, because the switch has no default arm.
    /// </summary>
    private static float GetComponentTagContribution(GarmentComponent.Type type)
    {
        return type switch
        {
            GarmentComponent.Type.Bodice => BodiceTagContribution,
            GarmentComponent.Type.Skirt  => SkirtTagContribution,
            GarmentComponent.Type.Sleeve => SleeveTagContribution,
            GarmentComponent.Type.Collar => CollarTagContribution,
        };
    }
    private const float BodiceTagContribution = 0.35f;
    private const float SkirtTagContribution  = 0.4f;
    private const float SleeveTagContribution = 0.15f;
    private const float CollarTagContribution = 0.1f;
    /// <summary>
    /// Each successive accessory contribution to a tag counts 0.85 times the previous one.
    /// </summary>
    public const float AccessoryTagDecay = 0.85f;
    
    /// <summary>
    /// True only when every active requirement for the current progress is met, and also true when
    /// there are none.
    /// </summary>
    public bool DoesDressSatisfyCommission(QuestDefinition quest)
    {
        var progress = PlayerProgress.Current;
        foreach (var req in quest.ActiveRequirements(progress))
        {
            if (req.IsMet(this, quest)) continue;
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Meeting every active requirement, including when there are none, gives Excelled; otherwise a
    /// quality score above 80, computed without client measurements, gives Succeeded. Logs each
    /// requirement's result.
    /// </summary>
    public QuestDefinition.QuestOutcome EvaluateGift(QuestDefinition giftQuest)
    {
        var progress = PlayerProgress.Current;

        var total = 0;
        var met = 0;
        foreach (var req in giftQuest.ActiveRequirements(progress))
        {
            total++;
            if (req.IsMet(this, giftQuest))
            {
                met++;
                print(req.GetSidebarLabel() + " met");
            }
            else
            {
                print(req.GetSidebarLabel() + " not met");
            }
        }
        if (met == total) return QuestDefinition.QuestOutcome.Excelled;
        if (GetQualityScore() > 80) return QuestDefinition.QuestOutcome.Succeeded;
        return QuestDefinition.QuestOutcome.Failed;
    }

    private class Vector3PairComparer : IEqualityComparer<(Vector3 A, Vector3 B)>
    {
        public bool Equals((Vector3 A, Vector3 B) x, (Vector3 A, Vector3 B) y)
        {
            // Matches the pairs with endpoints in either order.
            return (Approximately(x.A, y.A) && Approximately(x.B, y.B)) ||
                   (Approximately(x.A, y.B) && Approximately(x.B, y.A));
        }

        /// <summary>
        /// XOR is symmetric, so (A, B) and (B, A) hash alike, as Equals requires.
        /// </summary>
        public int GetHashCode((Vector3 A, Vector3 B) obj)
        {
            var hashA = obj.A.GetHashCode();
            var hashB = obj.B.GetHashCode();
            return hashA ^ hashB;
        }
        private bool Approximately(Vector3 a, Vector3 b)
        {
            return Vector3.Distance(a, b) < EdgeCompareSensitivity;
        }
    }
    
    /// <summary>
    /// Puts the endpoint with the smaller x first, then the one with the smaller y; the comparer
    /// accepts reversed pairs as well.
    /// </summary>
    private (Vector3 A, Vector3 B) NormalizeEdge(Vector3 a, Vector3 b)
    {
        return (a.x < b.x ||
                (a.x == b.x && a.y < b.y) ||
                (a == b)) ? (a, b) : (b, a);
    }

    /// <summary>
    /// Keyed by mesh, so panels that share one mannequin mesh share one list.
    /// </summary>
    private void AddJoinedEdge(PatternPanel panel, EdgeHelpers.Edge edge)
    {
        var mesh = panel.definition.mannequinMesh;
        if (!_joinedEdges.ContainsKey(mesh))
        {
            _joinedEdges[mesh] = new List<EdgeHelpers.Edge>();
        }
        _joinedEdges[mesh].Add(edge);
    }

    /// <summary>
    /// Links the two panels in both directions without adding duplicates.
    /// </summary>
    private void AddConnection(PatternPanel a, PatternPanel b)
    {
        void Connect(PatternPanel from, PatternPanel to)
        {
            if (!ConnectedPanels.ContainsKey(from))
                ConnectedPanels[from] = new List<PatternPanel>();

            if (!ConnectedPanels[from].Contains(to))
                ConnectedPanels[from].Add(to);
        }
        Connect(a, b);
        Connect(b, a);
    }
    
    /// <summary>
    /// Unlocks achievements by ID for: a material cost of 5000 or more, a total trim path length of
    /// 50 or more, the ruffle skirt, 300 or more accessories, and a quality score of 99.5 or more,
    /// which after rounding means 100.
    /// </summary>
    public void CheckAchievements()
    {
        if (Mathf.RoundToInt(state.GetFabricCost()+state.GetAccessoryCost()) >= 5000) SteamAchievements.Unlock("COST");
        var trimLength = 0f;
        foreach (var ai in state.accessoryStates)
        {
            trimLength += ai.PathLength();
        }
        Debug.Log("Trim length " + trimLength);
        if (trimLength >= 50) SteamAchievements.Unlock("TRIM");
        if(state.skirtDefinition == SkirtDefinition.RuffleSkirt) SteamAchievements.Unlock("RUFFLE");
        if (state.accessoryStates.Count >= 300) SteamAchievements.Unlock("ACCESSORIES");
        if (GetQualityScore() >= 99.5f) SteamAchievements.Unlock("MAX_QUALITY");
    }

    /// <summary>
    /// Static preview of tag scores: sums the component additive values, adding collar and sleeve
    /// only when the bodice uses them, plus the average fabric weight. Only positive totals are
    /// kept.
    /// </summary>
    public static Dictionary<ItemTag, float> GetTagScoresForSketchbook(List<Fabric> fabrics, BodiceDefinition bodice, SkirtDefinition skirt, CollarDefinition collar, SleeveDefinition sleeve)
    {
        var result = new Dictionary<ItemTag, float>();
        foreach (var tag in ItemTag.AllItemTags)
        {
            var score = bodice.GetValueByAdditiveTag(tag)
                        + skirt.GetValueByAdditiveTag(tag);
            
            if(bodice.UsesCollars) score += collar.GetValueByAdditiveTag(tag);
            if(bodice.usesSleeves) score += sleeve.GetValueByAdditiveTag(tag);
            if (fabrics.Count > 0) score += AverageFabricWeight(fabrics, tag);
            if(score > 0) result.Add(tag, score);
        }
        return result;
    }
    /// <summary>
    /// Gives every tag an entry, with a 0..0 range when no fabrics are chosen.
    /// </summary>
    public static Dictionary<ItemTag, FloatRange> GetFabricRangeForSketchbook(List<Fabric> fabrics)
    {
        var result = new Dictionary<ItemTag, FloatRange>();
        foreach (var tag in ItemTag.AllItemTags)
        {
            var range = new FloatRange(0f,0);
            if (fabrics.Count > 0) range = GetFabricRange(fabrics, tag);
            result.Add(tag, new FloatRange(range.Min, range.Max));
        }
        return result;
    }
    /// <summary>
    /// Same as GetTagScoresForSketchbook without fabrics, but keeps zero and negative scores.
    /// </summary>
    public static Dictionary<ItemTag, float> GetGarmentScoreForSketchbook(BodiceDefinition bodice, SkirtDefinition skirt, CollarDefinition collar, SleeveDefinition sleeve)
    {
        var result = new Dictionary<ItemTag, float>();
        foreach (var tag in ItemTag.AllItemTags)
        {
            var score = bodice.GetValueByAdditiveTag(tag)
                        + skirt.GetValueByAdditiveTag(tag);
            
            if(bodice.UsesCollars) score += collar.GetValueByAdditiveTag(tag);
            if(bodice.usesSleeves) score += sleeve.GetValueByAdditiveTag(tag);
            result.Add(tag, score);
        }
        return result;
    }
    
    /// <summary>
    /// Fabrics without the tag count as 0 in the average, so weights of 2 and missing give 1.
    /// </summary>
    private static float AverageFabricWeight(List<Fabric> fabrics, ItemTag itemTag)
    {
        var weight = 0f;
        foreach (var fabric in fabrics)
        {
            var tw = fabric.tagWeights.FirstOrDefault(tw => tw.tag == itemTag);
            if (tw != null) weight += tw.weight;
        }
        return weight/fabrics.Count;
    }
    /// <summary>
    /// Finds the min and max over weights above 0. Example: weights 0.5 and 2 give 0.5..2, and
    /// adding a fabric without the tag gives 0..2.
    /// </summary>
    private static FloatRange GetFabricRange(List<Fabric> fabrics, ItemTag itemTag)
    {
        if (fabrics.Count == 0) return new FloatRange(0f,0);
        var minWeight = float.PositiveInfinity;
        var maxWeight = 0f;
        foreach (var fabric in fabrics)
        {
            var tw = fabric.tagWeights.FirstOrDefault(tw => tw.tag == itemTag);
            if (tw != null)
            {
                if (tw.weight > 0f)
                {
                    minWeight = Mathf.Min(minWeight, tw.weight);
                    maxWeight = Mathf.Max(maxWeight, tw.weight);
                }
            }
            else
            {
                // Fabric has no points in this dimension so it can be any
                minWeight = 0f;
            }
        }
        // Work around float infinity being pain in texts
        if (minWeight < 10000) return new FloatRange(minWeight,maxWeight);
        else return new FloatRange(0,0);
    }
    /// <summary>
    /// For each tag, adds the component additive values, one Elaborate point per accessory, and the
    /// fabric weight of each panel on the mannequin scaled by its component share and by its
    /// fraction of the component's area. It then adds accessory values with decay and rounds
    /// positive totals up.
    /// </summary>
    public Dictionary<ItemTag, float> GetTagScores()
    {
        var result = new Dictionary<ItemTag, float>();

        var componentAreas = GetComponentAreas();
        var itemTags = ItemTag.AllItemTags;
        var totalWeightByComponent = 1f;
        // A missing collar or missing sleeves remove their share from the divisor, which scales up
        // the remaining shares. With neither, the divisor is 0.75, so a bodice panel carries
        // 0.35/0.75 ≈ 0.467.
        if (!state.collarDefinition || state.collarDefinition == CollarDefinition.NoCollar) totalWeightByComponent -= GetComponentTagContribution(GarmentComponent.Type.Collar);
        if (!state.sleeveDefinition || state.sleeveDefinition == SleeveDefinition.NoSleeves) totalWeightByComponent -= GetComponentTagContribution(GarmentComponent.Type.Sleeve);
        // Collect accessory dimension values, sorting highest absolute first
        var accessoryScores = new Dictionary<ItemTag, List<float>>();
        if (state.accessoryStates != null)
        {
            foreach (var aiState in state.accessoryStates)
            {
                if (!aiState.placed || aiState.definition.tagWeights == null) continue;
                foreach (var tw in aiState.definition.tagWeights)
                {
                    if (tw.weight == 0) continue;
                    if (!accessoryScores.ContainsKey(tw.tag))
                        accessoryScores[tw.tag] = new List<float>();
                    // A path accessory adds one full weight per whole unit of path length plus a
                    // partial weight for the remainder, so length 2.5 at weight 2 adds 2, 2 and 1.
                    if (aiState.definition.prefab is AccessoryItemPath)
                    {
                        var pathLength = aiState.PathLength();
                        var count = Mathf.FloorToInt(pathLength);
                        for (var i = 0; i < count; i++)
                        {
                            accessoryScores[tw.tag].Add(tw.weight);
                        }

                        var remainder = pathLength-count;
                        if (remainder > 0)
                        {
                            accessoryScores[tw.tag].Add(remainder * tw.weight);
                        }
                    }
                    else
                    {
                        accessoryScores[tw.tag].Add(tw.weight);
                    }
                }
            }
        }
        // Sorting by magnitude makes the largest contributions, positive or negative, lose the
        // least to decay.
        foreach (var scores in accessoryScores.Values)
        {
            scores.Sort((a, b) => Mathf.Abs(b).CompareTo(Mathf.Abs(a)));
        }
        foreach (var itemTag in itemTags)
        {
            var score = 0f;

            if(state.bodiceDefinition != null) score += state.bodiceDefinition.GetValueByAdditiveTag(itemTag);
            if (state.skirtDefinition != null) score += state.skirtDefinition.GetValueByAdditiveTag(itemTag);
            if (state.collarDefinition != null) score += state.collarDefinition.GetValueByAdditiveTag(itemTag);
            if (state.sleeveDefinition != null) score += state.sleeveDefinition.GetValueByAdditiveTag(itemTag);
            
            if (itemTag == ItemTag.Elaborate) score += state.accessoryStates?.Count ?? 0;

            foreach (var panel in PanelPieces)
            {
                if (!panel.PlacedOnMannequin) continue;
                if (!panel.state.fabric) continue;
                var tw = panel.state.fabric.tagWeights.FirstOrDefault(tw => tw.tag == itemTag);
                if (tw == null) continue;
                var weight = tw.weight;
                var componentweight = GetComponentTagContribution(panel.garmentComponent.type) / totalWeightByComponent;
                // The panel's share of its component's total mannequin area, so a component
                // covered entirely in one fabric contributes weight × share.
                var proportion = MeshHelpers.CalculateMeshArea(panel.definition.mannequinMesh) / componentAreas[panel.garmentComponent];
                score += weight * componentweight * proportion;
            }

            // With decay 0.85, the values 2, 2 and 1 sum to 2 + 1.7 + 0.7225 = 4.4225.
            if (accessoryScores.TryGetValue(itemTag, out var sorted))
            {
                var weight = 1f;
                var totalAccessory = 0f;
                foreach (var value in sorted)
                {
                    totalAccessory += value * weight;
                    weight *= AccessoryTagDecay;
                }
                score += totalAccessory;
            }
            
            // Rounds up, so 4.42 becomes 5; tags at zero or below are left out.
            if (score > 0) result.Add(itemTag, Mathf.Ceil(score));
        }
        return result;
    }

    /// <summary>
    /// Sums the mannequin mesh area per component over all panels, cut or not.
    /// </summary>
    public Dictionary<GarmentComponent, float> GetComponentAreas()
    {
        var result = new Dictionary<GarmentComponent, float>();
        foreach (var panel in PanelPieces)
        {
            result.TryGetValue(panel.garmentComponent, out var cachedArea);
            result[panel.garmentComponent] = cachedArea + MeshHelpers.CalculateMeshArea(panel.definition.mannequinMesh);
        }

        return result;
    }
    
    /// <summary>
    /// Sums the mannequin mesh area of all panels, cut or not.
    /// </summary>
    public float GetTotalArea()
    {
        var result = 0f;
        foreach (var panel in PanelPieces)
        {
            result += MeshHelpers.CalculateMeshArea(panel.definition.mannequinMesh);
        }

        return result;
    }

    /// <summary>
    /// Area of the cut panels of this fabric type divided by the area of all panels, so uncut
    /// panels lower the fraction; returns 0 when the total area is 0.
    /// </summary>
    public float GetFabricTypeAreaFraction(FabricType type)
    {
        var totalArea = GetTotalArea();
        if (totalArea <= 0) return 0;
        var typeArea = 0f;
        foreach (var panel in PanelPieces)
        {
            if(panel.HasBeenCut && panel.state.fabric.fabricType == type) typeArea += MeshHelpers.CalculateMeshArea(panel.definition.mannequinMesh);
        }
        return typeArea/totalArea;
    }
    /// <summary>
    /// A cut panel splits its area evenly among its fabric's colors, so a two-color fabric on a
    /// panel of area 4 adds 2 to each color.
    /// </summary>
    public float GetColorTypeAreaFraction(ColorType type)
    {
        var totalArea = GetTotalArea();
        var typeArea = 0f;
        foreach (var panel in PanelPieces)
        {
            if (panel.HasBeenCut)
            {
                var colors = panel.state.fabric.colors;
                if (colors.Contains(type))
                {
                    typeArea += (MeshHelpers.CalculateMeshArea(panel.definition.mannequinMesh) / colors.Count);
                }

            }
        }

        return typeArea / totalArea;
    }
}
