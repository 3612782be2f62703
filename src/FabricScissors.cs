/*
 * Drives the scissors tool in the cutting room. While Selected, Update keeps the scissors under
 * the mouse, just in front of the fabric. When the mouse is in the top or bottom edge band it
 * previews a discard cut; otherwise it outlines the nearest pattern panel under the blade point.
 * Pointer releases then cut that panel or discard the fabric slice. ActivateForDiscard pins the
 * scissors to the bottom band, where HandleClampModeInput polls input instead of the pointer
 * handlers, until the mouse strays far enough. When not selected, the scissors ease back to where
 * they started.
 */
using System.Linq;
using Framework;
using SoundManager;
using UnityEngine;
using UnityEngine.EventSystems;

public class FabricScissors : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    [SerializeField] private float dragHeight = 0.1f;
    /// <summary>
    /// Seconds since pickup, and seconds a press lasts, below which a release is treated as part of
    /// the picking-up click.
    /// </summary>
    [SerializeField] private float clickDurationThreshold = 0.5f;
    [SerializeField] private float discardRotationZTop = -90f;
    [SerializeField] private float discardRotationZBot = -90f;
    /// <summary>
    /// Fraction of screen width the mouse may stray from the pinned discard position before the
    /// clamp releases; 0.35 on a 1920-pixel-wide screen is 672 pixels.
    /// </summary>
    [SerializeField] private float unclampScreenFraction = 0.35f;
    [SerializeField] private Collider2D scissorsCollider;
    [SerializeField] private Transform scissorsPoint;

    [Header("Edge discard")]
    public Collider2D topEdgeCollider;

    [SerializeField] private Collider2D bottomEdgeCollider;

    public bool Selected { get; private set; }

    private Vector3 _startPosition;
    private Quaternion _startRotation;
    private System.Collections.Generic.List<Collider2D> _overlapList;
    private PatternPanel _highlightedPiece;
    private Vector3 _mouseDownPos;
    private float _mouseDownTime;
    private float _startDragTime;

    /// <summary>
    /// Refreshed each frame by TryUpdateDiscardPreview, together with _discardFromBottom and
    /// _discardCutWorldX, and read when a discard is confirmed.
    /// </summary>
    private bool _discardMode;
    private bool _clampToDiscardBand;
    private bool _discardFromBottom;
    private float _discardCutWorldX;
    /// <summary>
    /// Set while HideForCut hides the object, so OnDisable keeps the selection.
    /// </summary>
    private bool _keepSelectionOnDisable;

    private void Start()
    {
        // Records the rest pose the scissors ease back to when not selected.
        _startPosition = transform.position;
        _startRotation = transform.rotation;
        _overlapList = new System.Collections.Generic.List<Collider2D>(5);
    }

    public void ActivateForDiscard()
    {
        if (!Selected)
        {
            ActivateScissors(true);
        }

        // This flag is set after ActivateScissors because that call clears it. The fresh start
        // time makes HandleClampModeInput ignore releases within clickDurationThreshold.
        _clampToDiscardBand = true;
        _startDragTime = Time.time;
    }

    public void ActivateScissors(bool activate)
    {
        _clampToDiscardBand = false;
        Selected = activate;
        // The system cursor is hidden while the scissors follow the mouse in its place.
        Cursor.visible = !activate;

        SingletonBehaviour<CuttingRoom>.Instance.RefreshBottomPanel();

        if (activate)
        {
            SingletonBehaviour<CuttingRoom>.Instance.ShowHideSeamAllowance(true);
            SingletonBehaviour<SoundController>.Instance.pickupScissors.Play();
        }

        if (!activate)
        {
            SingletonBehaviour<SoundController>.Instance.dropScissors.Play();

            if (_highlightedPiece)
            {
                _highlightedPiece.SetCutOutline(false);
            }

            _highlightedPiece = null;
            _discardMode = false;
            SingletonBehaviour<CuttingRoom>.Instance.FabricUsageCounter.HideCutPreview();
        }
        else
        {
            // Snaps to the mouse at once on pickup instead of easing from the rest position.
            transform.position = SingletonBehaviour<GameManager>.Instance.mainCamera.ScreenToWorldPoint(
                Input.mousePosition.WithZ(
                    -SingletonBehaviour<GameManager>.Instance.mainCamera.transform.position.z - dragHeight));
            _startDragTime = Time.time;
        }
    }

    private void Update()
    {
        if (Selected)
        {
            // The z given to ScreenToWorldPoint is a distance from the camera. With the camera at
            // z = -10 and dragHeight 0.1 it is 9.9, which places the scissors at z = -0.1 for a
            // camera facing along +z.
            var position =
                SingletonBehaviour<GameManager>.Instance.mainCamera.ScreenToWorldPoint(
                    Input.mousePosition.WithZ(
                        -SingletonBehaviour<GameManager>.Instance.mainCamera.transform.position.z - dragHeight));

            if (_clampToDiscardBand)
            {
                // The mouse is compared with the same point moved to the bottom band's centre
                // height, in screen pixels. Beyond the limit the clamp is dropped and stays off
                // until ActivateForDiscard runs again.
                float discardTargetY = bottomEdgeCollider.bounds.center.y;
                Vector3 centered = SingletonBehaviour<GameManager>.Instance.mainCamera.WorldToScreenPoint(
                    position.WithY(discardTargetY));
                if (Vector2.Distance(Input.mousePosition, centered) > Screen.width * unclampScreenFraction)
                {
                    _clampToDiscardBand = false;
                }
                else
                {
                    position.y = discardTargetY;
                }
            }

            // Discard state and preview are reset every frame, and TryUpdateDiscardPreview turns
            // them back on only while over a band, so leaving a band clears the preview.
            _discardMode = false;
            SingletonBehaviour<CuttingRoom>.Instance.FabricUsageCounter.HideCutPreview();

            transform.position = position;

            bool showingDiscardCut = TryUpdateDiscardPreview(position);

            if (_clampToDiscardBand)
            {
                HandleClampModeInput();
            }
            else
            {
                // Over a discard band, panel highlighting and the rotation reset are skipped, so
                // the discard tilt stays.
                if (showingDiscardCut)
                    return;

                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.identity, Time.deltaTime * 12);

                // Only colliders on the Default layer count as cut targets.
                ContactFilter2D filter2D = new ContactFilter2D()
                {
                    useLayerMask = true,
                    layerMask = LayerMask.GetMask("Default")
                };
                int amount = scissorsCollider.Overlap(filter2D, _overlapList);
                if (amount > 0)
                {
                    // Candidates are ordered by the distance from the blade point to each
                    // collider's nearest point. The first one with a PatternPanel parent replaces
                    // the old outline.
                    var sorted = _overlapList.Take(amount).OrderBy(x => Vector3.Distance(scissorsPoint.position,
                        x.ClosestPoint(scissorsPoint.position)));
                    bool foundPanel = false;
                    foreach (var item in sorted)
                    {
                        var panelPiece = item.GetComponentInParent<PatternPanel>();
                        if (panelPiece)
                        {
                            if (_highlightedPiece)
                            {
                                _highlightedPiece.SetCutOutline(false);
                            }

                            _highlightedPiece = panelPiece;
                            _highlightedPiece.SetCutOutline(true);
                            foundPanel = true;

                            // Only handle the first collider (closest)
                            break;
                        }
                    }

                    // If the overlaps contain no pattern panel, the previous highlight is cleared.
                    if (!foundPanel && _highlightedPiece)
                    {
                        _highlightedPiece.SetCutOutline(false);
                        _highlightedPiece = null;
                    }
                }
                else // No collisions, no valid target
                {
                    if (_highlightedPiece)
                    {
                        _highlightedPiece.SetCutOutline(false);
                    }

                    _highlightedPiece = null;
                }
            }
        }
        else
        {
            // Frame-rate dependent easing back to the rest pose.
            transform.position = Vector3.Lerp(transform.position, _startPosition, Time.deltaTime * 15);
            transform.rotation = Quaternion.Lerp(transform.rotation, _startRotation, Time.deltaTime * 20);
        }
    }

    /// <summary>
    /// Returns true when the mouse is over a top/bottom discard band and the fabric is available to cut.
    /// </summary>
    private bool TryUpdateDiscardPreview(Vector3 mouseWorld)
    {
        // Without a fabric piece there is nothing to discard, so the bands are ignored.
        if (!SingletonBehaviour<CuttingRoom>.Instance.HasFabricPiece)
            return false;

        bool inTopBand = topEdgeCollider.OverlapPoint(mouseWorld);
        bool inBottomBand = bottomEdgeCollider.OverlapPoint(mouseWorld);
        if (!inTopBand && !inBottomBand)
            return false;

        var counter = SingletonBehaviour<CuttingRoom>.Instance.FabricUsageCounter;
        // The cut is clamped to the rolled-out fabric, so pointing past its end still cuts at the
        // end.
        float cutWorldX = counter.ClampCutX(mouseWorld.x);

        // The panel outline is removed so only the discard cut is shown as the target.
        if (_highlightedPiece)
        {
            _highlightedPiece.SetCutOutline(false);
            _highlightedPiece = null;
        }

        _discardMode = true;
        _discardFromBottom = inBottomBand;
        _discardCutWorldX = cutWorldX;

        counter.ShowCutPreview(cutWorldX);
        // The top band decides the tilt first, so a point inside both bands uses the top angle
        // while the discard is still marked as from the bottom.
        transform.rotation = Quaternion.Lerp(transform.rotation,
            Quaternion.Euler(0, 0, inTopBand ? discardRotationZTop : discardRotationZBot), Time.deltaTime * 12);

        return true;
    }

    private void HandleClampModeInput()
    {
        // In clamp mode the pointer handlers return early, so input is polled here. A right-button
        // release drops the scissors even within the click threshold.
        if (InputReader.RightMouseUp)
        {
            ActivateScissors(false);
            return;
        }

        if (Time.time - _startDragTime < clickDurationThreshold)
            return;

        // Confirming needs an active discard preview and a release that isn't over UI.
        if (_discardMode && InputReader.LeftMouseUp && !InputReader.PointerOverUI)
        {
            ConfirmDiscard();
        }
    }

    private void ConfirmDiscard()
    {
        // Any uncut 3D panel reaching left of the cut line blocks the discard; those panels flash
        // and the fabric stays whole.
        var blockers = GetPanelsBlockingDiscard(_discardCutWorldX);
        if (blockers.Count == 0)
        {
            SingletonBehaviour<CuttingRoom>.Instance.DiscardFabricSlice(_discardCutWorldX, _discardFromBottom);
        }
        else
        {
            foreach (var blocker in blockers)
            {
                blocker.FlashWarning();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_clampToDiscardBand)
            return;

        // A press while a panel is being dragged doesn't pick the scissors up.
        if (!SingletonBehaviour<SharedPanelInteractor>.Instance.IsDragging && !Selected)
        {
            ActivateScissors(true);
            _mouseDownTime = Time.time;
            _mouseDownPos = Input.mousePosition;
        }

        // This also runs right after a pickup, so the press time is recorded in both cases for
        // OnPointerUp's held-time check.
        if (Selected)
        {
            _mouseDownTime = Time.time;
            _mouseDownPos = Input.mousePosition;
        }
    }

    public System.Collections.Generic.List<PatternPanel> GetPanelsBlockingDiscard(float cutWorldX)
    {
        var blockers = new System.Collections.Generic.List<PatternPanel>();
        // With no active dress the list stays empty, so the discard goes ahead.
        if (SingletonBehaviour<GameManager>.Instance.activeDress == null)
            return blockers;

        foreach (var panel in SingletonBehaviour<GameManager>.Instance.activeDress.PanelPieces)
        {
            if (!panel.IsWorld3D || panel.HasBeenCut)
                continue;

            // Example: a panel whose left edge is at x = 1.2 blocks a cut at x = 1.5, even if most
            // of the panel lies to the right.
            if (panel.PatternRenderer.bounds.min.x < cutWorldX)
            {
                blockers.Add(panel);
            }
        }

        return blockers;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_clampToDiscardBand)
            return;

        if (SingletonBehaviour<SharedPanelInteractor>.Instance.IsDragging)
            return;

        float heldTime = Time.time - _mouseDownTime;

        // A release is ignored only when both the pickup and the press are recent. With a
        // threshold of 0.5, a pickup at 0 and a release at 0.3 do nothing, so the picking-up click
        // neither cuts nor drops.
        if (Time.time - _startDragTime < clickDurationThreshold && heldTime < clickDurationThreshold)
            return;

        switch (eventData.button)
        {
            case PointerEventData.InputButton.Left:
                // Left releases are tried in order: pick up, confirm the discard, cut the outlined
                // panel, and finally drop on a short click over nothing. A long press over nothing
                // keeps the scissors.
                if (!Selected)
                {
                    ActivateScissors(true);
                }
                else if (_discardMode)
                {
                    ConfirmDiscard();
                }
                else if (_highlightedPiece)
                {
                    SingletonBehaviour<CuttingRoom>.Instance.CutOutFabric(_highlightedPiece);
                }
                else if (heldTime < clickDurationThreshold)
                {
                    ActivateScissors(false);
                }

                break;

            case PointerEventData.InputButton.Right:
                ActivateScissors(false);
                break;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (_clampToDiscardBand)
            return;

        // A right click drops the scissors here as well as in OnPointerUp.
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            ActivateScissors(false);
        }
    }

    public void HideForCut(bool hidden)
    {
        if (hidden)
        {
            // The flag is set before deactivating and cleared after reactivating, because
            // OnDisable runs during SetActive(false).
            _keepSelectionOnDisable = true;
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            _keepSelectionOnDisable = false;
        }
    }

    private void OnDisable()
    {
        // Any other disable drops the scissors, which restores the cursor and clears the
        // highlight.
        if (Selected && !_keepSelectionOnDisable)
        {
            ActivateScissors(false);
        }
    }
}
