/*
 * Drives placing, selecting, moving, copying and deleting accessories on the mannequin through a
 * four-state mode machine that Tick advances each frame. A press on an inventory button creates a
 * fresh item held in Simple or Path mode. A simple item follows the cursor, snaps to visible dress
 * panels by raycast, and commits on left release. A path item is built node by node, with each
 * node clamped to maxDistance of its neighbour and the total length capped by the amount the
 * player owns. Selected mode handles highlighting, widgets, the rotation gizmo, click-versus-drag
 * pickup and right-click deletion. Commits and removals go through ConsumeFromInventory and
 * RefundToInventory, so dress membership and player progress change together.
 */
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class AccessoryPlacementController : MonoBehaviour
{
    /// <summary>
    /// Chooses which Tick handler runs each frame. The Tick handlers and the pickup, select and
    /// finish helpers change it, and they usually set selectedItem in the same step.
    /// </summary>
    private PlacementMode mode;
    private AccessoryItem selectedItem;
    /// <summary>
    /// A value of -1 means the path is being extended past its last node. Any other value is the
    /// index of an existing node that is being dragged or repositioned.
    /// </summary>
    private int pathItemMovingIndex = -1;
    /// <summary>
    /// Holds the node index captured on a press, so it is used only if that press later turns into
    /// a drag.
    /// </summary>
    private int pendingDragNodeIndex = -1;
    public PlacementMode Mode { get { return mode; } }
    public bool HasHoveredItem => _hoveredItem != null;
    public bool OnSurface { get { return onSurface; } }
    public AccessoryItem SelectedItem { get { return selectedItem; } }

    public enum PlacementMode
    {
        None,
        Simple,
        Path,
        Selected
    }

    public UsageLabel usageLabel;
    public SelectionWidget selectionWidget;
    public PathSelectionWidget pathSelectionWidget;
    public RotationGizmo rotationGizmo;
    public AccessoryPin accessoryPinPrefab;

    /// <summary>
    /// Read from input on every Simple tick. When it is set and the player still owns the
    /// definition, a successful placement spawns another copy to hold instead of selecting the
    /// placed one.
    /// </summary>
    bool multiPlace = false;
    bool onSurface = false;
    /// <summary>
    /// Holds the id of the left press that created a copy. Simple mode ignores the release of that
    /// same press unless the pointer moved, so the copying click does not drop the copy where it
    /// was made.
    /// </summary>
    int copyPressId = 0;

    /// <summary>
    /// Euler rotation applied in local space after the item's forward axis is aligned to the
    /// surface normal. The rotate keys change its Z by 90 degrees per second. DeriveOffsets sets it
    /// from an existing item.
    /// </summary>
    Vector3 rotationOffset = new Vector3();
    /// <summary>
    /// Distance from the hit point along the surface normal. It is reset for new inventory items
    /// and carried over from the source item by DeriveOffsets.
    /// </summary>
    float normalOffset = 0;

    AccessoryItem _hoveredItem;
    /// <summary>
    /// The collider object under the cursor. Path items use it to look up which node is hovered.
    /// </summary>
    GameObject _hoverGameObject;
    /// <summary>
    /// An item pressed with the left button whose outcome is not settled yet. TickPendingDrag turns
    /// it into a drag on movement, or into a click on release.
    /// </summary>
    AccessoryItem pendingDragItem;

    SharedPanelInteractor Interactor => SharedPanelInteractor.Instance;
    Mannequin Mannequin => MannequinScene.Instance.mannequin;

    void Start()
    {
        // Paired with the unsubscribe in OnDestroy.
        SidebarInventory.Instance.OnAccessoryPointerDown += OnInventoryAccessoryPressed;
    }

    void OnDestroy()
    {
        // Checks HasInstance first so teardown does not reach for a sidebar that no longer exists.
        if (SidebarInventory.HasInstance)
            SidebarInventory.Instance.OnAccessoryPointerDown -= OnInventoryAccessoryPressed;
    }

    /// <summary>
    /// Presses outside the mannequin scene are ignored. An existing selection is dropped first,
    /// while a Simple or Path placement already in progress blocks a new item. rotationOffset is
    /// not reset, so a new item keeps the last rotation used. The mode is chosen from the runtime
    /// type of the spawned item.
    /// </summary>
    void OnInventoryAccessoryPressed(AccessoryInventoryButton button)
    {
        if (GameManager.Instance.CurrentScene != GameManager.Scene.Mannequin) return;
        if (mode == PlacementMode.Selected)
            DeselectItem();
        else if (mode != PlacementMode.None)
            return;

        selectedItem = Instantiate(button.accessory.prefab);
        selectedItem.Init(button.accessory);
        onSurface = false;
        normalOffset = 0;
        pathItemMovingIndex = -1;
        mode = selectedItem is AccessoryItemPath ? PlacementMode.Path : PlacementMode.Simple;
    }

    /// <summary>
    /// A hit counts only if its collider is the mannequin object of a panel in the active dress,
    /// and that panel is visible. Any other collider, or no active dress, gives false.
    /// </summary>
    bool IsHitOnPlacedPanel(RaycastHit hit)
    {
        var dress = GameManager.Instance.activeDress;
        if (dress == null) return false;
        foreach (var panel in dress.PanelPieces)
        {
            if (panel.MannequinObj == hit.collider.gameObject)
                return panel.VisibleOnMannequin;
        }
        return false;
    }

    bool TryRaycastVisiblePanel(Ray r, float maxDistance, out RaycastHit hit)
    {
        // RaycastAll returns hits in no set order, so they are sorted by distance and the nearest
        // qualifying one is returned. A hidden panel in front therefore does not block one behind
        // it.
        var all = Physics.RaycastAll(r, maxDistance, LayerMask.GetMask("Mannequin"));
        System.Array.Sort(all, (a, b) => a.distance.CompareTo(b.distance));
        foreach (var h in all)
        {
            if (IsHitOnPlacedPanel(h))
            {
                hit = h;
                return true;
            }
        }
        hit = default;
        return false;
    }

    /// <summary>
    /// Runs the handler for the current mode, then checks the Alt+R toggle.
    /// </summary>
    public void Tick()
    {
        switch (mode)
        {
            case PlacementMode.None:
                TickNone();
                break;
            case PlacementMode.Simple:
                TickSimple();
                break;
            case PlacementMode.Path:
                TickPath();
                break;
            case PlacementMode.Selected:
                TickSelected();
                break;
        }

        // Alt+R flips the saved gizmo option. Turning it on shows the gizmo at once only when an
        // item is held or selected and is not a path.
        if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.R))
        {
            PlayerOptions.Current.rotationGizmo = !PlayerOptions.Current.rotationGizmo;
            if (!PlayerOptions.Current.rotationGizmo)
            {
                rotationGizmo.Hide();
            }
            else if (selectedItem && !(SelectedItem is AccessoryItemPath))
            {
                rotationGizmo.Show(selectedItem);
            }
        }
    }

    /// <summary>
    /// Clears the per-placement flags every frame. Input is checked in a fixed order: a left press
    /// starts a press on the hovered item; otherwise a pending press is resolved; otherwise a right
    /// press deletes the hovered item.
    /// </summary>
    void TickNone()
    {
        multiPlace = false;
        onSurface = false;
        pathItemMovingIndex = -1;

        UpdateHoveredItem();

        if (InputReader.LeftMouseDown)
        {
            if (_hoveredItem)
            {
                BeginPressOnItem(_hoveredItem, _hoverGameObject);
            }
        }
        else if (pendingDragItem != null)
        {
            TickPendingDrag(false);
        }
        else if (InputReader.RightMouseDown)
        {
            pendingDragItem = null;
            if (_hoveredItem)
            {
                AccessoryItemPath path = _hoveredItem as AccessoryItemPath;
                if (path != null)
                {
                    int idx = path.GetIndex(_hoverGameObject);
                    // On a path, right-click deletes only when the hovered part is the first or
                    // last node. Any other index is ignored.
                    if (idx == 0 || idx == path.state.nodes.Count - 1)
                        DeletePathEndNode(path, idx);
                }
                else
                {
                    DeleteSimpleItem(_hoveredItem);
                }
            }
        }
    }

    /// <summary>
    /// A held, moved left press turns into a drag. A path is detached at the stored node into Path
    /// mode, and a simple item is picked up into Simple mode. A release without movement picks the
    /// item up when clickPicksUp is set, and selects it otherwise. If neither happens, the press
    /// keeps waiting.
    /// </summary>
    void TickPendingDrag(bool clickPicksUp)
    {
        if (InputReader.LeftMouse && InputReader.LeftPressMoved)
        {
            AccessoryItemPath path = pendingDragItem as AccessoryItemPath;
            if (path != null)
            {
                // PickUpPathNode overwrites selectedItem without tidying up, so any current
                // selection's widgets and highlight are cleared first.
                DeselectItem();
                PickUpPathNode(path, pendingDragNodeIndex);
            }
            else
            {
                PickUpSelectedSimple(pendingDragItem);
            }
            pendingDragItem = null;
        }
        else if (InputReader.LeftMouseUp)
        {
            if (clickPicksUp)
                PickUpSelectedSimple(pendingDragItem);
            else
                SelectItem(pendingDragItem);
            pendingDragItem = null;
        }
    }

    /// <summary>
    /// On a path, a press on a node waits to see whether it becomes a drag, while a press on the
    /// body selects the path at once. On a simple item, a successful TryCopyItem turns the press
    /// into placing a copy; otherwise the press waits like a node press.
    /// </summary>
    void BeginPressOnItem(AccessoryItem item, GameObject hitObject)
    {
        AccessoryItemPath path = item as AccessoryItemPath;
        if (path != null)
        {
            int idx = path.GetIndex(hitObject);
            if (idx >= 0)
            {
                PointerOwner.TryClaim(PointerOwner.Owner.Accessory);
                pendingDragItem = item;
                pendingDragNodeIndex = idx;
            }
            else
            {
                SelectItem(item);
            }
        }
        else
        {
            PointerOwner.TryClaim(PointerOwner.Owner.Accessory);
            if (!TryCopyItem(item))
                pendingDragItem = item;
        }
    }

    /// <summary>
    /// While the left button is not released, the held item tracks the cursor. On release over a
    /// visible panel, it is placed and charged one unit. A right press destroys the held item
    /// without any inventory change.
    /// </summary>
    void TickSimple()
    {
        UnHighlightItem();

        multiPlace = InputReader.MultiPlace;

        if (InputReader.LeftMouseDown)
            PointerOwner.TryClaim(PointerOwner.Owner.Accessory);

        if (InputReader.RightMouseDown)
        {
            ReturnSelectedItem();
            mode = PlacementMode.None;
            return;
        }

        if (!InputReader.LeftMouseUp)
        {
            // Unparents the item so that world-space positioning while held ignores the mannequin
            // transform. It is parented again on commit.
            selectedItem.transform.parent = null;
            // This plane passes through the mannequin and faces the camera horizontally. The
            // distance along the ray to the plane, times 1.5, limits the panel raycast. For
            // example, a plane 2 units away allows panels up to 3 units away, so geometry far
            // behind the mannequin is ignored.
            Plane p = new Plane(-GameManager.Instance.mainCamera.transform.forward.WithY(0), Mannequin.transform.position);
            Ray r = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);
            p.Raycast(r, out var distance);

            if (InputReader.RotateLeftKey)
                rotationOffset.z -= Time.deltaTime * 90;
            else if (InputReader.RotateRightKey)
                rotationOffset.z += Time.deltaTime * 90;

            if (TryRaycastVisiblePanel(r, distance * 1.5f, out RaycastHit acc))
            {
                // The forward axis is set to the normal, then rotationOffset is applied in self
                // space. DeriveOffsets inverts this same pose.
                Vector3 position = acc.point + acc.normal * normalOffset;
                selectedItem.transform.position = position;
                selectedItem.transform.forward = acc.normal;
                selectedItem.transform.Rotate(rotationOffset, Space.Self);

                // Stores the pose relative to the mannequin (local point, rotation and normal)
                // rather than in world space.
                selectedItem.SetSurfacePosition(
                    Mannequin.transform.InverseTransformPoint(position),
                    Quaternion.Inverse(Mannequin.transform.rotation) * selectedItem.transform.rotation,
                    Mannequin.transform.InverseTransformDirection(acc.normal),
                    Mannequin);
                selectedItem.state.normalOffset = normalOffset;
                onSurface = true;
            }
            else
            {
                // Off any panel, the item follows the 2D mouse world position and its surface pose
                // is cleared. A release in this state therefore places nothing and the item stays
                // held.
                selectedItem.transform.position = Interactor.GetMouseWorldPosition2D();
                selectedItem.ClearSurfacePosition();
                onSurface = false;
            }
        }
        else
        {
            // Ignores the release of the press that created this copy unless the pointer moved, so
            // the copy stays in hand.
            if (copyPressId == InputReader.LeftPressId && !InputReader.LeftPressMoved)
                return;

            if (InputReader.PointerOverUI)
                return;

            if (selectedItem)
            {
                if (onSurface)
                {
                    selectedItem.transform.parent = Mannequin.transform;
                    ConsumeFromInventory(selectedItem, 1f);

                    if (selectedItem.state.definition.accessoryType.hard)
                    {
                        Framework.SingletonBehaviour<SoundController>.Instance.hardAccessoryPlace.Play();
                    }
                    else
                    {
                        Framework.SingletonBehaviour<SoundController>.Instance.softAccessoryPlace.Play();
                    }

                    // The placed item stays parented on the mannequin, and a fresh instance of the
                    // same definition replaces it in hand. Scale is carried over explicitly, while
                    // normalOffset and rotationOffset carry over because they are fields.
                    if (multiPlace && PlayerProgress.Current.HasAccessoryItem(selectedItem.state.definition))
                    {
                        var def = selectedItem.state.definition;
                        float savedScale = selectedItem.state.scale;
                        selectedItem = Instantiate(selectedItem.state.definition.prefab);
                        selectedItem.Init(def);
                        selectedItem.state.scale = savedScale;
                        selectedItem.transform.localScale = Vector3.one * savedScale;
                        onSurface = false;
                    }
                    else
                    {
                        // Without multi-place, the item just placed becomes the selection and the
                        // mode switches to Selected.
                        SelectItem(selectedItem);
                    }
                }
                MannequinScene.Instance.UpdateScores();
            }
        }
    }

    /// <summary>
    /// Runs in two phases. While onSurface is false, the cursor chooses a root point; a release
    /// over a panel sets it. After that, nodes are appended or moved within the length the player
    /// owns. Nothing in this tick runs while the pointer is over UI, right-click included.
    /// </summary>
    void TickPath()
    {
        UnHighlightItem();
        AccessoryItemPath item = selectedItem as AccessoryItemPath;
        if (InputReader.PointerOverUI)
            return;

        if (!onSurface)
        {
            if (InputReader.LeftMouseDown)
                PointerOwner.TryClaim(PointerOwner.Owner.Accessory);

            Plane p = new Plane(-GameManager.Instance.mainCamera.transform.forward.WithY(0), Mannequin.transform.position);
            Ray r = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);
            p.Raycast(r, out var distance);

            bool hitPlaced = TryRaycastVisiblePanel(r, distance * 1.5f, out RaycastHit hit);
            if (hitPlaced)
            {
                selectedItem.transform.position = hit.point;
                selectedItem.transform.forward = hit.normal;
            }
            else
            {
                selectedItem.transform.position = Interactor.GetMouseWorldPosition2D();
            }

            // Shows the root marker only while the cursor is over a visible panel.
            item.rootPointObject.SetActive(hitPlaced);

            if (InputReader.RightMouseDown)
            {
                ReturnSelectedItem();
                mode = PlacementMode.None;
                Framework.SingletonBehaviour<SoundController>.Instance.pathItemRemove.Play();
            }

            // Fixes the root relative to the mannequin and moves into the node phase. From then on
            // the panel raycast uses twice the plane distance instead of 1.5.
            if (InputReader.LeftMouseUp && hitPlaced)
            {
                selectedItem.SetSurfacePosition(
                    Mannequin.transform.InverseTransformPoint(hit.point),
                    Quaternion.Inverse(Mannequin.transform.rotation) * selectedItem.transform.rotation,
                    Mannequin.transform.InverseTransformDirection(hit.normal),
                    Mannequin);
                onSurface = true;
            }
        }
        else
        {
            if (InputReader.LeftMouseDown)
                PointerOwner.TryClaim(PointerOwner.Owner.Accessory);

            Plane p = new Plane(-GameManager.Instance.mainCamera.transform.forward.WithY(0), Mannequin.transform.position);
            Ray r = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);
            p.Raycast(r, out var distance);

            bool hitPlaced = TryRaycastVisiblePanel(r, distance * 2.0f, out RaycastHit hit);

            // attachedLength is the amount of this definition the player owns. A path being moved
            // was refunded on pickup, so its own length is counted as available. While extending,
            // the pending segment to lastPreviewPos is added. For example, 2.6 committed plus a
            // 0.5 preview is 3.1, which exceeds 3.0 owned, so the release is ignored and the label
            // turns red.
            float attachedLength = PlayerProgress.Current.AccessoryCount(item.state.definition);
            float pathLength = item.state.PathLength();
            // A zero lastPreviewPos point means there is no preview yet.
            if (pathItemMovingIndex < 0 && item.lastPreviewPos.Item1 != Vector3.zero)
                pathLength += Vector3.Distance(GetNodeWorldPos(item, item.state.nodes.Count - 1), item.lastPreviewPos.Item1);
            bool exceedsLimit = pathLength > attachedLength;

            // RMB in Path mode: if moving a node, remove it first; then end the item as-is.
            if (InputReader.RightMouseClicked)
            {
                // An end node being moved has not been confirmed yet, so it is removed before the
                // path is finished.
                if (pathItemMovingIndex == 0 || pathItemMovingIndex == item.state.nodes.Count - 1)
                {
                    item.RemoveNode(pathItemMovingIndex);
                    pathItemMovingIndex = -1;
                    Framework.SingletonBehaviour<SoundController>.Instance.pathItemRemove.Play();
                }

                // EndPlacing reports whether any nodes remain. An empty path is destroyed with no
                // charge; otherwise the finished length is consumed. Either way the path ends
                // unselected.
                bool hasNodes = item.EndPlacing();
                if (!hasNodes)
                    ReturnSelectedItem();
                else
                    ConsumeFromInventory(item, item.state.PathLength());
                selectedItem = null;
                mode = PlacementMode.None;
                usageLabel.Hide();
                MannequinScene.Instance.UpdateScores();
                return;
            }

            // A release is acted on only while the length is within the owned amount.
            if (InputReader.LeftMouseUp && !exceedsLimit)
            {
                // If the cursor is off the panels, the last previewed point and normal are used
                // instead.
                Vector3 commitPoint, commitNormal;
                if (hitPlaced)
                {
                    commitPoint = hit.point;
                    commitNormal = hit.normal;
                }
                else
                {
                    commitPoint = item.lastPreviewPos.Item1;
                    commitNormal = item.lastPreviewPos.Item2;
                }

                // While extending, the already clamped and reprojected preview point is committed,
                // not the raw hit.
                if (pathItemMovingIndex < 0)
                {
                    if (item.lastPreviewPos.Item1 != Vector3.zero)
                        item.AddNode(item.lastPreviewPos.Item1, item.lastPreviewPos.Item2);
                }
                else if (!InputReader.LeftPressMoved)
                {
                    if (item.IsPlacementValid(commitPoint))
                    {
                        item.EndPlacing();
                        if (pathItemMovingIndex == item.state.nodes.Count - 1)
                        {
                            pathItemMovingIndex = -1;
                        }
                        else if (pathItemMovingIndex == 0)
                        {
                            Vector3 newPoint = Vector3.MoveTowards(GetNodeWorldPos(item, 0), commitPoint, item.maxDistance);
                            Vector3 newNorm = commitNormal;
                            if (newPoint != commitPoint)
                            {
                                var reprojected = ReprojectClampedPoint(newPoint, commitNormal, distance * 2.0f);
                                newPoint = reprojected.point;
                                newNorm = reprojected.normal;
                            }
                            item.AddNode(newPoint, newNorm, insert: true);
                        }
                        else
                        {
                            FinishPathEdit(item);
                        }
                    }
                    // invalid click: leave pathItemMovingIndex set so the next click is a drag, not a new item
                }
                else
                {
                    // On a drag release with an invalid path, the node is put back at
                    // lastPreviewPos. SeedValidNodePos seeds that value with the node's starting
                    // position.
                    if (!item.hasValidPath && item.lastPreviewPos.Item1 != Vector3.zero)
                        item.UpdateNodePosition(pathItemMovingIndex, item.lastPreviewPos.Item1, item.lastPreviewPos.Item2);
                    FinishPathEdit(item);
                }

            }
            else
            {
                // Before release, the preview follows the cursor. When extending, the target is
                // pulled to at most maxDistance from the last node. For example, with the last
                // node at 0 along the ray, a hit at 0.5 and maxDistance 0.2, the preview lands at
                // 0.2. The clamped point may leave the surface, so it is reprojected.
                if (hitPlaced)
                {
                    if (pathItemMovingIndex < 0)
                    {
                        Vector3 clamped = Vector3.MoveTowards(GetNodeWorldPos(item, item.state.nodes.Count - 1), hit.point, item.maxDistance);
                        Vector3 clampedNorm = hit.normal;
                        if (clamped != hit.point)
                        {
                            var reprojected = ReprojectClampedPoint(clamped, hit.normal, distance * 2.0f);
                            clamped = reprojected.point;
                            clampedNorm = reprojected.normal;
                        }
                        item.PreviewPoint(clamped, clampedNorm);
                    }
                    else
                    {
                        // A moved node is clamped against the neighbours on both sides instead of
                        // only the last node.
                        Vector3 clamped = ClampToNeighbours(item, pathItemMovingIndex, hit.point);
                        Vector3 clampedNorm = hit.normal;
                        if (clamped != hit.point)
                        {
                            var reprojected = ReprojectClampedPoint(clamped, hit.normal, distance * 2.0f);
                            clamped = reprojected.point;
                            clampedNorm = reprojected.normal;
                        }
                        item.UpdateNodePosition(pathItemMovingIndex, clamped, clampedNorm);
                    }
                }

                // Shows the length used, to two decimals, against the amount owned, for example
                // "3.10/ 3m", in red when over the limit. The label is hidden while the cursor is
                // off the panels.
                if (hitPlaced && exceedsLimit)
                    usageLabel.Show("<color=#ff0000>" + pathLength.ToString("0.00") + "</color>/ " + attachedLength.ToString("0.##") + "m");
                else if (hitPlaced)
                    usageLabel.Show(pathLength.ToString("0.00") + "/ " + attachedLength.ToString("0.##") + "m");
                else
                    usageLabel.Hide();
            }
        }
    }

    void TickSelected()
    {
        // if a gizmo handle was just claimed, return early before re-picking a new target
        if (pendingDragItem == null)
        {
            // When the gizmo's Tick reports true, or the pointer is over either widget, hover is
            // cleared and the frame ends, so those clicks do not reach items. The check is skipped
            // while a press is pending, so that press can still resolve.
            bool blocked = rotationGizmo.Tick()
                || selectionWidget.IsMouseOver
                || (pathSelectionWidget && pathSelectionWidget.IsMouseOver);
            if (blocked)
            {
                UnHighlightItem();
                return;
            }
        }

        UpdateHoveredItem();
        
        // The left-press branches are tried in order. First, copy a non-path item while
        // multi-place is held. Then path handling. Then a press on the selected simple item, which
        // waits to be dragged or clicked. Then a press on another item. Finally, empty space
        // clears the selection.
        if(InputReader.LeftMouseDown)
        {
            if (_hoveredItem != null && !(_hoveredItem is AccessoryItemPath) && TryCopyItem(_hoveredItem))
            {
                PointerOwner.TryClaim(PointerOwner.Owner.Accessory);
            }
            else if (_hoveredItem != null && _hoveredItem is AccessoryItemPath path)
            {
                if (_hoveredItem == selectedItem)
                {
                    // clicking a controller node directly starts dragging it (no re-select round-trip)
                    int idx = path.GetIndex(_hoverGameObject);
                    if (idx >= 0)
                    {
                        PointerOwner.TryClaim(PointerOwner.Owner.Accessory);
                        DeselectItem();
                        PickUpPathNode(path, idx);
                    }
                    // else body mesh: click does nothing (selected stays visible)
                }
                else
                {
                    // unselected path: click body to select, click node to select then drag
                    BeginPressOnItem(_hoveredItem, _hoverGameObject);
                }
            }
            else if (_hoveredItem == selectedItem)
            {
                PointerOwner.TryClaim(PointerOwner.Owner.Accessory);
                // Because this pending item is the selection, TickPendingDrag is called with
                // clickPicksUp set, so a plain click on it picks it up.
                pendingDragItem = _hoveredItem;
            }
            else if (_hoveredItem != null)
            {
                BeginPressOnItem(_hoveredItem, _hoverGameObject);
            }
            else
            {
                DeselectItem();
                mode = PlacementMode.None;
            }
        }
        else if (pendingDragItem != null)
        {
            // A click on the selected item picks it up, while a click on a different item selects
            // that item.
            TickPendingDrag(pendingDragItem == selectedItem);
        }
        else if (InputReader.RightMouseDown)
        {
            if (_hoveredItem == selectedItem)
            {
                // Right-clicking an end node of the selected path deletes that node. If no nodes
                // remain, the path is destroyed and Selected mode ends.
                if (selectedItem is AccessoryItemPath path)
                {
                    int idx = path.GetIndex(_hoverGameObject);
                    if (idx == 0 || idx == path.state.nodes.Count - 1)
                    {
                        if (!DeletePathEndNode(path, idx))
                        {
                            DeselectItem();
                            mode = PlacementMode.None;
                        }
                    }
                }
                else
                {
                    // The reference is kept because DeselectItem clears selectedItem. The removal
                    // sound then depends on the definition's hardness.
                    AccessoryItem toRemove = selectedItem;
                    DeselectItem();
                    if (toRemove.state.definition.accessoryType.hard)
                    {
                        Framework.SingletonBehaviour<SoundController>.Instance.hardAccessoryRemove.Play();
                    }
                    else
                    {
                        Framework.SingletonBehaviour<SoundController>.Instance.softAccessoryRemove.Play();
                    }
                    DeleteSimpleItem(toRemove);
                    mode = PlacementMode.None;
                }
            }
            else if (_hoveredItem != null)
            {
                // Right-clicking an unselected item deletes it, or deletes one of its end nodes,
                // and leaves the current selection in place.
                if (_hoveredItem is AccessoryItemPath path)
                {
                    int idx = path.GetIndex(_hoverGameObject);
                    if (idx == 0 || idx == path.state.nodes.Count - 1)
                        DeletePathEndNode(path, idx);
                }
                else
                {
                    DeleteSimpleItem(_hoveredItem);
                }
            }
        }
    }

    /// <summary>
    /// Abandons whatever is in progress and always returns to None. A held simple item is destroyed
    /// without a charge; if it came from a pickup, the refund was already made, so the inventory
    /// stays whole. A path still choosing its root is discarded, and a path on the surface is
    /// finished and charged.
    /// </summary>
    public void CancelPlacement()
    {
        pendingDragItem = null;
        UnHighlightItem();

        if (mode == PlacementMode.Simple)
        {
            ReturnSelectedItem();
        }
        else if (mode == PlacementMode.Path)
        {
            // Path mode always holds an AccessoryItemPath, so this direct cast is expected to
            // succeed.
            AccessoryItemPath path = (AccessoryItemPath)selectedItem;

            // if in the middle of moving an end node, remove it first
            if (pathItemMovingIndex == 0 || pathItemMovingIndex == path.state.nodes.Count - 1)
            {
                path.RemoveNode(pathItemMovingIndex);
                pathItemMovingIndex = -1;
            }

            // finalize whatever is attached (leave-state = accepted);
            // only fully discard if nothing visible makes it into the scene
            bool hasNodes = onSurface && path.EndPlacing();
            if (!hasNodes)
            {
                ReturnSelectedItem();
            }
            else
            {
                ConsumeFromInventory(path, path.state.PathLength());
                selectedItem = null;
                MannequinScene.Instance.UpdateScores();
            }

            usageLabel.Hide();
        }
        else if (mode == PlacementMode.Selected)
        {
            DeselectItem();
        }

        mode = PlacementMode.None;
    }

    // -----------------------------------------------------------------------
    // Inventory helpers — keep PlayerProgress in sync with every delta
    // -----------------------------------------------------------------------

    void RefundToInventory(AccessoryItem item, float amount)
    {
        // Removes the item from the active dress and credits the amount back, then redraws the
        // sidebar. It reads item.state, so it must run before the item is destroyed.
        GameManager.Instance.activeDress.RemoveAccessory(item);
        PlayerProgress.Current.AddAccessoryItem(item.state.definition, amount);
        SidebarInventory.Instance.RefreshAccessories();
    }

    void ConsumeFromInventory(AccessoryItem item, float amount)
    {
        // The inverse of RefundToInventory. A path's length is charged only once placement or
        // editing ends.
        GameManager.Instance.activeDress.AddAccessory(item);
        PlayerProgress.Current.ConsumeAccessory(item.state.definition, amount);
        SidebarInventory.Instance.RefreshAccessories();
    }

    /// <summary>Deletes a path end node (re-finalizes and re-consumes its length, or destroys if empty).</summary>
    bool DeletePathEndNode(AccessoryItemPath aip, int index)
    {
        // The whole current length is refunded before the node is removed, then the new length is
        // charged. For example, a 1.5 path losing a 0.3 end segment refunds 1.5 and consumes 1.2,
        // a net return of 0.3.
        RefundToInventory(aip, aip.state.PathLength());
        aip.RemoveNode(index);
        bool hasNodes = aip.EndPlacing();
        if (hasNodes)
        {
            aip.RebuildMesh();
            ConsumeFromInventory(aip, aip.state.PathLength());
        }
        else
        {
            Destroy(aip.gameObject);
        }
        MannequinScene.Instance.UpdateScores();
        return hasNodes;
    }

    /// <summary>Picks a deselected path up for moving — no fresh item, refunds the whole path.</summary>
    void PickUpPathNode(AccessoryItemPath path, int nodeIndex)
    {
        // Setting onSurface skips the root-point phase. The full length is refunded here so the
        // limit check treats it as available. It is charged again when the edit finishes or the
        // path is ended.
        selectedItem = path;
        onSurface = true;
        mode = PlacementMode.Path;
        pathItemMovingIndex = nodeIndex;
        SeedValidNodePos(path, nodeIndex);
        RefundToInventory(path, path.state.PathLength());
        MannequinScene.Instance.UpdateScores();
    }

    /// <summary>Deletes a non-path accessory item (refunds 1 unit).</summary>
    void DeleteSimpleItem(AccessoryItem item)
    {
        // The refund runs before Destroy because it reads the item's state and dress membership.
        RefundToInventory(item, 1f);
        Destroy(item.gameObject);
        UnHighlightItem();
        MannequinScene.Instance.UpdateScores();
    }

    /// <summary>
    /// Deletes a path item directly, refunding its full length.
    /// </summary>
    public void DeletePathItem(AccessoryItemPath aip)
    {
        // Unlike end-node deletion, this refunds and destroys the whole path regardless of its
        // nodes.
        RefundToInventory(aip, aip.state.PathLength());
        Destroy(aip.gameObject);
        UnHighlightItem();
        MannequinScene.Instance.UpdateScores();
    }

    /// <summary>Commits a path after a drag (cost re-consumed), keeping it selected.</summary>
    void FinishPathEdit(AccessoryItemPath aip)
    {
        // Clearing selectedItem and setting the mode to None first makes SelectItem's own
        // DeselectItem call a no-op. The path is therefore selected fresh without the deselect
        // cleanup running on it.
        aip.EndPlacing();
        ConsumeFromInventory(aip, aip.state.PathLength());
        pathItemMovingIndex = -1;
        selectedItem = null;
        mode = PlacementMode.None;
        SelectItem(aip);
        usageLabel.Hide();
        MannequinScene.Instance.UpdateScores();
    }

    Vector3 GetNodeWorldPos(AccessoryItemPath aip, int index)
    {
        // Node positions are stored in the path's local space and converted to world space here.
        return aip.transform.TransformPoint(aip.state.nodes[index].Item1);
    }

    /// <summary>Seeds the valid-state follow position to the dragged node's existing position.</summary>
    void SeedValidNodePos(AccessoryItemPath aip, int index)
    {
        // Seeds lastPreviewPos with the node's current world point and normal, so an invalid drag
        // can put the node back.
        aip.lastPreviewPos = (GetNodeWorldPos(aip, index),
            aip.transform.TransformDirection(aip.state.nodes[index].Item2));
    }

    /// <summary>
    /// Reprojects a clamped world point back onto the dress surface.
    /// Falls back to the clamped point and the given normal if the reprojection misses.
    /// </summary>
    (Vector3 point, Vector3 normal) ReprojectClampedPoint(Vector3 clampedPoint, Vector3 fallbackNorm, float rayDistance)
    {
        // Casts from the camera through the clamped point and returns the nearest visible panel
        // hit along that line.
        var camPos = GameManager.Instance.mainCamera.transform.position;
        Ray r = new Ray(camPos, clampedPoint - camPos);
        if (TryRaycastVisiblePanel(r, rayDistance, out RaycastHit h))
            return (h.point, h.normal);
        else
            return (clampedPoint, fallbackNorm);
    }

    /// <summary>
    /// Clamps a world-space drag point to stay within the maximum distance of its neighbours,
    /// applying MoveTowards on each constraint in turn.
    /// </summary>
    Vector3 ClampToNeighbours(AccessoryItemPath aip, int index, Vector3 point)
    {
        // An interior node is clamped first against the neighbour it is farther from, then against
        // the nearer one. Only the last clamp is guaranteed to hold. For example, with maxDist 1,
        // left (0,0,0), right (1,0,0) and point (3,0,0): the left clamp gives (1,0,0) and the
        // right clamp keeps it. An end node is clamped to its one neighbour.
        float maxDist = aip.maxDistance;
        int count = aip.state.nodes.Count;
        bool hasLeft = index > 0;
        bool hasRight = index < count - 1;

        if (hasLeft && hasRight)
        {
            Vector3 leftPos = GetNodeWorldPos(aip, index - 1);
            Vector3 rightPos = GetNodeWorldPos(aip, index + 1);

            if (Vector3.Distance(point, leftPos) > Vector3.Distance(point, rightPos))
            {
                point = Vector3.MoveTowards(leftPos, point, maxDist);
                point = Vector3.MoveTowards(rightPos, point, maxDist);
            }
            else
            {
                point = Vector3.MoveTowards(rightPos, point, maxDist);
                point = Vector3.MoveTowards(leftPos, point, maxDist);
            }
        }
        else if (hasLeft)
        {
            point = Vector3.MoveTowards(GetNodeWorldPos(aip, index - 1), point, maxDist);
        }
        else if (hasRight)
        {
            point = Vector3.MoveTowards(GetNodeWorldPos(aip, index + 1), point, maxDist);
        }

        return point;
    }

    /// <summary>
    /// Merges the batcher's raycast result with the physics hits. The first physics hit that is an
    /// accessory or a visible renderer settles the result, unless the batcher hit is closer. A
    /// visible non-accessory hit occludes everything and clears the hover.
    /// </summary>
    void UpdateHoveredItem()
    {
        bool hovering = false;
        if (!InputReader.PointerOverUI)
        {
            Ray ray = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);
            AccessoryItem indirectHit = GameManager.Instance.activeDress.AccessoryBatcher.Raycast(ray, out float indirectDistance);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            // Distances are scaled by 1000 and truncated to int, so hits less than a millimetre
            // apart compare as equal.
            System.Array.Sort(hits, (r1, r2) => (int)(r1.distance * 1000 - r2.distance * 1000));
            foreach (var hit in hits)
            {
                var collidingAccessoryItem = hit.collider.gameObject.GetComponentInParent<AccessoryItem>();
                // Colliders that are not accessories and have no enabled renderer are skipped, so
                // invisible colliders do not block hover.
                if (collidingAccessoryItem == null && (!hit.collider.TryGetComponent<Renderer>(out var hitRenderer) || !hitRenderer.enabled)) continue;

                // The 0.02 bias favours the item already hovered. For example, hovered at 1.00
                // with a batcher hit at 0.99 gives 1.01, which is not below 1.00, so the hover
                // stays and does not flicker.
                float bias = collidingAccessoryItem != null && collidingAccessoryItem == _hoveredItem
                    ? 0.02f : 0f;
                if (indirectHit != null && indirectDistance + bias < hit.distance)
                    break;

                if (collidingAccessoryItem != null)
                {
                    HighlighItem(collidingAccessoryItem, hit.collider.gameObject);
                    hovering = true;
                }
                else
                {
                    UnHighlightItem();
                    return;
                }
                break;
            }

            if (!hovering && indirectHit != null)
            {
                HighlighItem(indirectHit, indirectHit.gameObject);
                hovering = true;
            }
        }

        if (!hovering)
            UnHighlightItem();
    }

    /// <summary>
    /// Hovering the same item only updates the hit object, since the node under the cursor can
    /// change. A new item is unbatched so its own renderers draw, then the Highlight
    /// rendering-layer bit is set on its renderers.
    /// </summary>
    void HighlighItem(AccessoryItem item, GameObject hitObject)
    {
        if (item == _hoveredItem)
        {
            _hoverGameObject = hitObject;
            return;
        }

        UnHighlightItem();
        _hoveredItem = item;
        _hoverGameObject = hitObject;
        SetItemBatched(item, false);

        var renderers = item.GetComponentsInChildren<MeshRenderer>();
        foreach (var r1 in renderers)
        {
            r1.renderingLayerMask |= 1U << RenderingLayerMask.NameToRenderingLayer("Highlight");
        }
    }

    /// <summary>
    /// The selected item in Selected mode keeps its highlight and stays unbatched, because
    /// selection uses the same layer bit. The hover fields are cleared in every case.
    /// </summary>
    void UnHighlightItem()
    {
        if (_hoveredItem != null)
        {
            if (_hoveredItem != selectedItem || mode != PlacementMode.Selected)
            {
                var renderers = _hoveredItem.GetComponentsInChildren<MeshRenderer>();
                foreach (var r1 in renderers)
                    r1.renderingLayerMask &= ~(1U << RenderingLayerMask.NameToRenderingLayer("Highlight"));
                SetItemBatched(_hoveredItem, true);
            }
            _hoveredItem = null;
            _hoverGameObject = null;
        }
    }

    /// <summary>
    /// A path shows the path widget. Any other item shows the selection widget, plus the gizmo when
    /// that option is on. The item stays unbatched and highlighted while selected.
    /// </summary>
    void SelectItem(AccessoryItem item)
    {
        DeselectItem();
        selectedItem = item;
        SetItemBatched(item, false);
        foreach (var r1 in selectedItem.GetComponentsInChildren<MeshRenderer>())
        {
            r1.renderingLayerMask |= 1U << RenderingLayerMask.NameToRenderingLayer("Highlight");
        }
        mode = PlacementMode.Selected;
        if (item is AccessoryItemPath path)
        {
            if (pathSelectionWidget)
                pathSelectionWidget.Show(path);
        }
        else
        {
            if (selectionWidget)
                selectionWidget.Show(item);
            if (PlayerOptions.Current.rotationGizmo)
                rotationGizmo.Show(item);
        }
        item.SetSelected(true);
    }

    /// <summary>
    /// Does nothing unless the mode is Selected, so callers in other modes keep selectedItem. It
    /// never changes the mode; callers set that themselves.
    /// </summary>
    void DeselectItem()
    {
        if (selectedItem != null && mode == PlacementMode.Selected)
        {
            if (selectionWidget)
                selectionWidget.Hide();
            if (pathSelectionWidget)
                pathSelectionWidget.Hide();
            rotationGizmo.Hide();
            foreach (var r1 in selectedItem.GetComponentsInChildren<MeshRenderer>())
            {
                r1.renderingLayerMask &= ~(1U << RenderingLayerMask.NameToRenderingLayer("Highlight"));
            }
            SetItemBatched(selectedItem, true);
            selectedItem.SetSelected(false);
            selectedItem = null;
        }
    }

    /// <summary>
    /// Items without a dress are skipped. An item is registered again only if the dress still holds
    /// its state, so a refunded item is not put back into the batch.
    /// </summary>
    public void SetItemBatched(AccessoryItem item, bool batched)
    {
        if (item.dress == null) return;
        if (batched)
        {
            if (item.dress.HasAccessory(item.state))
                item.dress.AccessoryBatcher.Register(item);
        }
        else
        {
            item.dress.AccessoryBatcher.Unregister(item);
        }
    }

    /// <summary>
    /// The copy is held in Simple mode with the source's offsets and scale, and it is charged only
    /// when placed. copyPressId keeps the current press's release from dropping it straight away.
    /// </summary>
    public void CopySelectedItem()
    {
        if (selectedItem == null || mode != PlacementMode.Selected) return;
        AccessoryItem source = selectedItem;
        AccessoryDefinition def = source.state.definition;

        DeriveOffsets(source);
        DeselectItem();

        selectedItem = Instantiate(def.prefab);
        selectedItem.Init(def);
        selectedItem.state.scale = source.state.scale;
        selectedItem.transform.localScale = Vector3.one * source.state.scale;
        mode = PlacementMode.Simple;
        onSurface = false;
        copyPressId = InputReader.LeftPressId;
    }

    /// <summary>
    /// Starts with onSurface set and refunds one unit. The charge is taken again when the item is
    /// placed, and CancelPlacement leaves that refund in place.
    /// </summary>
    void PickUpSelectedSimple(AccessoryItem item)
    {
        DeriveOffsets(item);
        DeselectItem();
        selectedItem = item;
        onSurface = true;
        RefundToInventory(selectedItem, 1f);
        mode = PlacementMode.Simple;
    }

    bool TryCopyItem(AccessoryItem source)
    {
        // Copying needs multi-place held and at least one owned unit of the definition; otherwise
        // the press is handled as a normal pickup.
        if (!InputReader.MultiPlace) return false;

        AccessoryDefinition def = source.state.definition;
        if (!PlayerProgress.Current.HasAccessoryItem(def)) return false;

        // LMB pressed while MultiPlace is held: copy immediately so this press
        // becomes the placement of the first item (no pickup lag).
        DeriveOffsets(source);
        DeselectItem();

        selectedItem = Instantiate(def.prefab);
        selectedItem.Init(def);
        selectedItem.state.scale = source.state.scale;
        selectedItem.transform.localScale = Vector3.one * source.state.scale;
        mode = PlacementMode.Simple;
        onSurface = false;
        InputReader.ResolveLeftPress();
        copyPressId = InputReader.LeftPressId;
        return true;
    }

    void DeriveOffsets(AccessoryItem item)
    {
        // Recovers rotationOffset as the item's placed rotation relative to a look rotation along
        // its stored normal. This mirrors how TickSimple poses the item, so a picked-up or copied
        // item keeps its orientation.
        Quaternion surfaceRot = Quaternion.LookRotation(Mannequin.transform.TransformDirection(item.state.surfaceNormal));
        Quaternion placedRot = Mannequin.transform.rotation * item.state.placedRot;
        rotationOffset = (Quaternion.Inverse(surfaceRot) * placedRot).eulerAngles;
        normalOffset = item.state.normalOffset;
    }

    void ReturnSelectedItem()
    {
        // Destroys the held instance and clears the reference, without any inventory change.
        selectedItem.gameObject.SmartDestroy();
        selectedItem = null;
    }
}
