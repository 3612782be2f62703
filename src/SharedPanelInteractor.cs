/*
 * Turns mouse input into selecting, dragging and dropping pattern panels, both in the world and in
 * a UI sidebar inventory. HandleMouseDown first raycasts the UI: a hit on an inventory button
 * starts a drag of that panel, and otherwise a 2D physics point test picks a panel in the world.
 * RunDrag eases the selected panel toward the cursor on each call, because it lerps by
 * Time.deltaTime. When the pointer is over the inventory or discard bin, RunDrag switches the
 * panel to its inventory icon and reorders the buttons. Select and SetDragOffset store the grab
 * offsets that RunDrag later reads.
 */
using System;
using System.Collections.Generic;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;

public class SharedPanelInteractor : SingletonBehaviour<SharedPanelInteractor>
{
    [SerializeField] Camera interactionCamera;
    [SerializeField] SidebarInventory inventory;

    public Transform iconMask;
    public Canvas baseUICanvas;

    // Raised when a drag is started.
    public event Action<PatternPanel> OnStartDrag;
    // Raised when a dragged panel is dropped.
    public event Action<PatternPanel> OnDrop;

    public PatternPanel SelectedPanel { get; private set; }

    Vector3 _dragOffset;
    /// <summary>
    /// The grab point in the panel renderer's local space. RunDrag rotates it back into world space
    /// to keep that point under the cursor, and its length sets how strongly the panel swings.
    /// </summary>
    Vector3 _grabLocalOffset;

    const float DRAG_ROTATION_SPEED = 50f;
    const float DRAG_POSITION_SPEED = 18f;
    /// <summary>
    /// A grab point nearer the panel's pivot than this, in local units, causes no rotation.
    /// </summary>
    const float ROTATION_DEADZONE = 0.15f;

    // Keep a public read-only reference to the interaction camera.
    public Camera InteractionCamera => interactionCamera;

    public bool IsDragging { get; set; }

    public void ClearSelection()
    {
        if (SelectedPanel != null)
        {
            // Clears both grain outline bits from the renderer's layer mask. SelectedPanel is set
            // to null last because the calls before it still read it.
            SelectedPanel.PatternRenderer.renderingLayerMask = PatternPanel.DisableBits(SelectedPanel.PatternRenderer.renderingLayerMask, RenderingLayerMask.GetMask("GrainAlignedOutline", "GrainUnalignedOutline"));

            PatternRotationKnob.Instance.Hide();
            SelectedPanel.HideOutline();
            SelectedPanel.UpdateOutlines();
            SelectedPanel = null;
        }
    }

    public void Select(PatternPanel panel, bool noDragOffset = false)
    {
        SelectedPanel = panel;
        
        if (noDragOffset == false)
        {
            // With noDragOffset true, the grab point is the pivot. RunDrag then centres the panel
            // on the cursor and never rotates it, because a length of 0 falls under
            // ROTATION_DEADZONE.
            _dragOffset = (SelectedPanel.PatternRenderer.transform.position - GetMouseWorldPosition2D()).WithZ(0);
            _grabLocalOffset = SelectedPanel.PatternRenderer.transform.InverseTransformPoint(GetMouseWorldPosition2D());
        }
        else
        {
            _dragOffset = Vector3.zero;
            _grabLocalOffset = Vector3.zero;
        }

        PatternRotationKnob.Instance.Select(panel);
    }

    public void StartDrag(PatternPanel panel)
    {
        SoundManager.EffectSoundBankExtenstions.Play(panel.HasBeenCut ? SoundController.Instance.fabricGrab : SoundController.Instance.paperGrab);

        // Clearing first takes the outline off the previous panel. SetDragOffset(0) then
        // recomputes the same offsets that Select stored.
        ClearSelection(); Select(panel);
        SetDragOffset(0);
        IsDragging = true;

        PointerOwner.TryClaim(PointerOwner.Owner.Panel);

        OnStartDrag?.Invoke(panel);
    }

    public void StopDrag()
    {
        IsDragging = false;
        // The bool cast uses Unity's object check, so a destroyed panel counts as absent. OnDrop
        // is still raised, possibly with null.
        if ((bool) SelectedPanel) 
        {
            SelectedPanel.icon.FakeParenting(true);
            SoundManager.EffectSoundBankExtenstions.Play(SelectedPanel.HasBeenCut ? SoundController.Instance.fabricDrop : SoundController.Instance.paperDrop); 
        }
        OnDrop?.Invoke(SelectedPanel);
    }

    public void HandleMouseDown()
    {
        // Check if we hit the UI

        var raycastResults = GetEventSystemRaycastResults();

        // UI hits come first, so panels in the world behind the inventory can't be picked through
        // it.
        if (IsPointerOverInventory(raycastResults))
        {
            foreach (var result in raycastResults)
            {
                if (result.gameObject.GetComponent<OnMouseDownInventoryButton>() != null)
                {
                    var panel = result.gameObject.GetComponent<OnMouseDownInventoryButton>().panel;
                    panel.ShowRepresentation3D(); panel.ShowOutline();
                    Select(panel);

                    // The panel is moved under the cursor before StartDrag, and the grab offset is
                    // then replaced by a random local point, so the pick swings as if held
                    // off-centre.
                    SelectedPanel.PatternRenderer.transform.position = GetMouseWorldPosition2D();
                    StartDrag(panel);
                    
                    // Set drag offset only when picking from inventory
                    _grabLocalOffset = panel.GetRandomLocalGrabPoint();

                    return;
                }
            }
            // The click was on the inventory but not on a button, so the selection is dropped.
            ClearSelection();
        }
        else
        {
            if (TryGetHoveredPanel(out var panel)) 
            {
                // A panel that is being cut can't be picked up, and clicking it leaves the current
                // selection as it was.
                if (!panel.beingCut)
                {
                    // Both branches restart the drag, so clicking the selected panel again resets
                    // its grab offsets to the new click point.
                    if (SelectedPanel != panel) { StartDrag(panel); }
                    else { StartDrag(panel); }
                }
            }
            else // Clicked on nothing
            {
                ClearSelection();
            }
        }
    }

    public bool IsPointerOver(GameObject go)
    {
        var raycastResults = GetEventSystemRaycastResults();

        foreach (var result in raycastResults)
        {
            if (result.gameObject == go) return true;
        }

        return false;
    }

    public bool TryGetHoveredPanel(out PatternPanel panel)
    {
        // Only colliders on the Default layer count. GetComponentInParent lets a collider on a
        // child resolve to its panel.
        var collider2d = Physics2D.OverlapPoint(GetMouseWorldPosition2D(), LayerMask.GetMask("Default"));
        panel = collider2d ? collider2d.GetComponentInParent<PatternPanel>() : null;

        return panel != null;
    }

    public void RunDrag(float dragLiftAmount = 0.03f, float depth = 0)
    {
        var raycastResults = GetEventSystemRaycastResults();

        if (InputReader.LeftMouse && SelectedPanel != null && SelectedPanel.beingCut == false) 
        {
            var t = SelectedPanel.PatternRenderer.transform;
            // Z eases toward the lift height. At 60 fps the factor is about 0.167, so from z = 0
            // with a lift of 0.03 the first frame gives -0.005.
            float baseZ = t.position.z; baseZ = Mathf.Lerp(baseZ, -dragLiftAmount, Time.deltaTime * 10f);

            // Depth 0 uses the interaction camera's z = 0 plane. Any other depth uses the main
            // camera at that distance.
            Vector3 mouse2d = (depth == 0) ? GetMouseWorldPosition2D().WithZ(0) : GetMouseWorldPosition3D(depth);
            SelectedPanel.lastPlacedOn = null;

            // Calculate toward-mouse and local-grab vectors
            Vector2 towardsMouse = (Vector2) (mouse2d - t.position);
            Vector2 localGrab = (Vector2) _grabLocalOffset;

            // Only rotate if mouse isn’t sitting right on grab point and panel is not cut
            if (towardsMouse.sqrMagnitude > 0.0001f && localGrab.magnitude > ROTATION_DEADZONE && SelectedPanel.HasBeenCut == false)
            {
                // The target angle points the grab point's direction from the pivot at the cursor.
                // With a grab at local (1,0), which is 0°, and the cursor straight above, which is
                // 90°, the target is 90°.
                float angleTowards = Mathf.Atan2(towardsMouse.y, towardsMouse.x) * Mathf.Rad2Deg;
                float angleLocal = Mathf.Atan2(localGrab.y, localGrab.x) * Mathf.Rad2Deg;

                float deltaAngle = angleTowards - angleLocal;
                Quaternion targetRot = Quaternion.Euler(0, 0, deltaAngle);

                // Calculate ratio of offsets to panel dimensions
                var bounds = SelectedPanel.PatternRenderer.bounds;
                float maxExtent = Mathf.Max(bounds.extents.x, bounds.extents.y);
                // A grab at 0.5 on a panel whose largest extent is 1 slerps at half speed. Grabs
                // at the edge or beyond go at full speed.
                float rotationRatio = Mathf.Clamp01(localGrab.magnitude / maxExtent);

                t.rotation = Quaternion.Slerp(
                    t.rotation,
                    targetRot,
                    Time.deltaTime * DRAG_ROTATION_SPEED * rotationRatio
                );
            }

            // Target position keeps grab point under cursor after rotation
            Vector3 rotatedOffset = t.rotation * _grabLocalOffset;
            // With no rotation and a grab offset of (0.2,0), the target lies 0.2 left of the
            // cursor. Casting through Vector2 drops z so that baseZ alone sets the depth.
            Vector3 targetPos = mouse2d - (Vector3) (Vector2) rotatedOffset;

            var smoothed = Vector3.Lerp(t.position, targetPos, Time.deltaTime * DRAG_POSITION_SPEED);
            t.position = new Vector3(smoothed.x, smoothed.y, baseZ);
            IsDragging = true;

            if (IsPointerOverInventory(raycastResults) || IsPointerOver(DiscardBinUI.Instance.gameObject))
            {
                RunDragOverInventory(raycastResults);
                PatternRotationKnob.Instance.Hide();
            }
            else
            {
                // Outside the inventory, the button is hidden and the world object is shown again.
                SelectedPanel.InventoryButton.gameObject.SetActive(false);
                SelectedPanel.ShowWorldObj(true);
                SelectedPanel.icon.FakeParenting(true);
            }
        }

        // On release over the inventory, the panel stays as its inventory button, which
        // RunDragOverInventory made active.
        if (InputReader.LeftMouseUp && SelectedPanel && IsPointerOverInventory(raycastResults)) 
        {
            SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.dropFabricInventory);
            ClearSelection();
        }
    }

    public void SetDragOffset(float z = 0)
    {
        _dragOffset = (SelectedPanel.PatternRenderer.transform.position - GetMouseWorldPosition2D()).WithZ(z);
        _grabLocalOffset = SelectedPanel.PatternRenderer.transform.InverseTransformPoint(GetMouseWorldPosition2D());
    }

    void RunDragOverInventory(List<RaycastResult> raycastResults)
    {
        // Records whether the button was visible before this call. A button that has only just
        // appeared doesn't push the hovered button into its slot.
        var active = SelectedPanel.InventoryButton.gameObject.activeSelf;
        SelectedPanel.InventoryButton.gameObject.SetActive(true);
        SelectedPanel.icon.transform.SetParent(iconMask);
        SelectedPanel.icon.FakeParenting(false);

        Vector2 localPoint;
        // A null camera is what ScreenToLocalPointInRectangle expects for a Screen Space Overlay
        // canvas.
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform) iconMask, Input.mousePosition, null, out localPoint);
        SelectedPanel.icon.transform.localPosition = localPoint;

        SelectedPanel.lastPlacedOn = null;
        SelectedPanel.ShowWorldObj(false);

        foreach (var result in raycastResults)
        {
            var inventoryButton = result.gameObject.GetComponent<OnMouseDownInventoryButton>();
            if (inventoryButton != null && inventoryButton.panel != SelectedPanel)
            {
                // With the selected button S at 3 and the hovered button B at 1, A B C S becomes A
                // S B C and then A S C B. That swaps the two when S was already visible; otherwise
                // S is only inserted at B's index.
                var hoverIndex = inventoryButton.transform.GetSiblingIndex();
                var selectedIndex = SelectedPanel.InventoryButton.transform.GetSiblingIndex();

                if (hoverIndex < selectedIndex)
                {
                    SelectedPanel.InventoryButton.transform.SetSiblingIndex(hoverIndex);

                    if (active) { inventoryButton.transform.SetSiblingIndex(selectedIndex); }
                }
                else
                {
                    if (active) { inventoryButton.transform.SetSiblingIndex(selectedIndex); }

                    SelectedPanel.InventoryButton.transform.SetSiblingIndex(hoverIndex);
                }
            }
        }
    }

    public Vector3 GetMouseWorldPosition2D()
    {
        return GetScreenToWorldPosition(Input.mousePosition);
    }

    /// <summary>
    /// Passing the camera's negated z as the depth makes the point land on the z = 0 plane for a
    /// camera that faces +z.
    /// </summary>
    public Vector3 GetScreenToWorldPosition(Vector3 screenPosition)
    {
        // Use the interaction camera
        return interactionCamera.ScreenToWorldPoint(screenPosition.WithZ(-interactionCamera.transform.position.z));
    }
    
    public static Vector3 GetScreenCentreWorldPosition()
    {
        var cam = Instance.interactionCamera;
        return cam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, -cam.transform.position.z));
    }

    /// <summary>
    /// A hit counts only if it is on the UI layer and sits under a SidebarPanel.
    /// </summary>
    bool IsPointerOverInventory(List<RaycastResult> raycastResults)
    {
        foreach (var result in raycastResults)
        {
            // Check that the result is on the UI layer and has a SidebarPanel in its parents
            if (result.gameObject.layer == LayerMask.NameToLayer("UI") && result.gameObject.GetComponentInParent<SidebarPanel>() != null) { return true; }
        }

        return false;
    }

    /// <summary>
    /// Returns a new list on each call, in hit order from RaycastAll.
    /// </summary>
    public List<RaycastResult> GetEventSystemRaycastResults() 
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> raysastResults = new ();

        EventSystem.current.RaycastAll(eventData, raysastResults);

        return raysastResults;
    }

    /// <summary>
    /// Uses GameManager's main camera, not interactionCamera, with z as the distance from the
    /// camera.
    /// </summary>
    public static Vector3 GetMouseWorldPosition3D(float z)
    {
        return GameManager.Instance.mainCamera.ScreenToWorldPoint(Input.mousePosition.WithZ(z));
    }
}
