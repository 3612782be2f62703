/*
 * Drives the mannequin workspace of the sewing game: each frame it moves the camera between a rest
 * pose and an orbiting zoom, routes mouse input to either the seam ripper or panel drag-and-drop,
 * and keeps a sew button with pins for every join that is ready to stitch. Update runs RunZoom
 * first, then SeamRipperTick or MannequinDragAndSelect, then the mannequin's own input, then
 * TickPinAnimation. Join buttons live in a dictionary that UpdateSewButtons rebuilds against the
 * active dress; new ones wait in a queue and are animated one at a time. Scene changes reset or
 * restore the zoom state, and Show rebuilds the prompts, sidebar, hints and buttons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.Rendering;


public class MannequinScene : SingletonBehaviour<MannequinScene>
{
    [SerializeField] private ParticleSystem confetti;
    [SerializeField] private SewingController sewingController;
    [SerializeField] private SewButton sewButtonPrefab;
    [SerializeField] private GameObject sewPinPrefab;
    [SerializeField] private GameObject finishDressPrompt;
    [SerializeField] private TextBox introTextBox;
    /// <summary>
    /// Switched on by Show only in the editor or when quest skipping is enabled; no shown code
    /// switches them off again.
    /// </summary>
    [SerializeField] private GameObject[] cheatObjects;
    [SerializeField] private MannequinColorPicker mannequinColorPicker;
    [SerializeField] private GameObject mannequinColorPickerButton;
    /// <summary>
    /// Its position and rotation are the pose the camera eases back to whenever zoom is off.
    /// </summary>
    public Transform cameraPos;

    private AccessoryPlacementController _accessoryPlacementController;
    public AccessoryPlacementController AccessoryPlacementController => _accessoryPlacementController;
    public Mannequin mannequin;
    private PanelJoin _currentAnim;
    /// <summary>
    /// Depth offset for a dragged panel: Update and the mouse-up handler place the selected panel
    /// at z = -dragLiftAmount, and the 2D pick depth is shifted by the same amount.
    /// </summary>
    public float dragLiftAmount = 0;

    /// <summary>
    /// Handle of the running fanfare, kept so StopFanfare can cancel the remaining confetti bursts.
    /// </summary>
    private Coroutine _completeRoutine;
    /// <summary>
    /// Set while the Accessory tab drives input, so the first frame on another tab can cancel
    /// placement and rebuild the sew buttons exactly once.
    /// </summary>
    private bool _wasEditingAccessories; 
    private bool seamRipperActive;
    private PatternPanel _seamRipperHoveredPanel;
    /// <summary>
    /// Point on the hovered panel where the ray struck; the panel flies off from here when the
    /// ripper removes it.
    /// </summary>
    private Vector3 _seamRipperHitPoint;




    private SharedPanelInteractor Interactor => SharedPanelInteractor.Instance;
    /// <summary>
    /// Dress seen on the last entry to this scene; a different dress resets zoom, the same one
    /// restores the saved camera.
    /// </summary>
    private Dress _lastDress;
    /// <summary>
    /// Written at the end of every RunZoom, so they hold the last camera pose this scene produced
    /// before another scene took the camera.
    /// </summary>
    private Vector3 _lastCameraPos;
    private Quaternion _lastCameraRot;
    private float _lastCameraFOV;

    // zoom state
    private bool zoom = false;
    /// <summary>
    /// Second zoom level toggled by clicking near the current target; it narrows the field of view
    /// from 15 to 7 degrees.
    /// </summary>
    private bool superZoom = false;

    // bounds
    private const float ZoomFocusHeightMin = 0.1f;
    /// <summary>
    /// Focus height limits, measured upward from the mannequin's origin and applied through
    /// ClampFocusHeight.
    /// </summary>
    private const float ZoomFocusHeightMax = 1.7f;
    private const float ZoomPitchLimit = 70f;

    /// <summary>
    /// World distance under which a zoom click counts as clicking the current target rather than
    /// choosing a new one.
    /// </summary>
    private const float ZoomToggleThreshold = 0.15f;

    /// <summary>
    /// zoomFocusPoint is where the camera looks and trails zoomFocusPointTarget each frame;
    /// Vector3.zero in zoomFocusPoint means no zoom has been set up yet.
    /// </summary>
    private Vector3 zoomFocusPoint = Vector3.zero;
    private Vector3 zoomFocusPointTarget = Vector3.zero;
    private float zoomPitch = 0;
    private float zoomYaw = 0;
    /// <summary>
    /// Yaw at the moment zoom began; orbiting is clamped to 60 degrees either side of it.
    /// </summary>
    private float zoomYawInitial = 0;
    /// <summary>
    /// Time at which zoom was last switched on from the zoomed-out state.
    /// </summary>
    private float zoomInTime = 0;
    /// <summary>
    /// Plane point under the mouse on the previous drag frame, or Vector3.zero when no earlier
    /// sample exists yet.
    /// </summary>
    private Vector3 lastMouseMannequinHit = Vector3.zero;

    /// <summary>
    /// Time of the last zoom-button press, used to tell a short click from a hold that orbits the
    /// camera.
    /// </summary>
    private float middleMousePressTime;
    /// <summary>
    /// One entry per join that currently shows a sew button; keys are exactly the joins that passed
    /// UpdateSewButtons' last check.
    /// </summary>
    private Dictionary<PanelJoin, JoinUI> _joinUI = new Dictionary<PanelJoin, JoinUI>();
    /// <summary>
    /// Joins waiting for their pin-and-button animation; entries whose UI has since been destroyed
    /// stay here and are skipped when dequeued.
    /// </summary>
    private Queue<PanelJoin> _animateQueue = new Queue<PanelJoin>();
    /// <summary>
    /// Per-join UI state: the button, its pins and the progress of the pin and button-grow
    /// animation.
    /// </summary>
    private class JoinUI
    {
        public SewButton button;
        public List<GameObject> pins = new List<GameObject>();
        /// <summary>
        /// Index into the join's joinedEdges of the next pin to insert.
        /// </summary>
        public int currentPinIndex = 0;
        public GameObject animatingPin = null;
        /// <summary>
        /// Distance the moving pin still has to travel; it starts at 0.1 and may go negative on the
        /// last step.
        /// </summary>
        public float pinMoveRemaining = 0f;
        public bool pinsDone = false;
        /// <summary>
        /// Current uniform scale of the button while it grows from 0 to 1 after the pins are in.
        /// </summary>
        public float buttonScale = 0f;
        /// <summary>
        /// True once the button may be shown; UpdateSewButtons reactivates only buttons with this
        /// set.
        /// </summary>
        public bool animationDone = false;
    }

    private Quaternion CameraRestRotation => cameraPos.rotation;
    private Vector3 CameraRestPosition => cameraPos.position;

    /// <summary>
    /// Caches the accessory controller from the same GameObject and subscribes to scene changes for
    /// the lifetime of this object.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        _accessoryPlacementController = GetComponent<AccessoryPlacementController>();
        GameManager.Instance.OnSceneChange += OnSceneChange;
    }


    /// <summary>
    /// On entering the Mannequin scene with a new dress, zoom is cleared so the camera eases back
    /// to rest; with the same dress, the camera pose saved by RunZoom is put back. On leaving, the
    /// seam ripper and any accessory placement are cancelled so no tool stays armed in another
    /// scene.
    /// </summary>
    void OnSceneChange(GameManager.Scene newScene)
    {
        if (newScene == GameManager.Scene.Mannequin)
        {
            if (GameManager.Instance.activeDress != _lastDress)
            {
                zoom = false;
                superZoom = false;
                zoomFocusPoint = Vector3.zero;
                // zoomFocusPoint is zeroed with the flags so the next zoom re-derives pitch and
                // yaw from the camera.
                _lastDress = GameManager.Instance.activeDress;
            }
            else if (_lastDress != null) // exiting photo scene
            {
                Camera.main.transform.position = _lastCameraPos;
                Camera.main.transform.rotation = _lastCameraRot;
                Camera.main.fieldOfView = _lastCameraFOV;
            }

            UpdateSewButtons(animateNew: false);
            Show();
        }
        else
        {
            if (seamRipperActive) DeactivateSeamRipper();
            _accessoryPlacementController.CancelPlacement();
        }
    }

    /// <summary>
    /// Resets hints and the color picker, then branches: during the intro only the intro text box
    /// shows and the method returns before hints, scores, cheats and sew buttons. Otherwise the
    /// finish prompt pops in when sewing is complete, or the prompt is hidden and any fanfare
    /// stopped.
    /// </summary>
    private void Show()
    {
        ControlHintDisplay.Instance.HideAll();
        mannequinColorPicker.Hide();

        if (GameManager.Instance.isInIntro)
        {
            finishDressPrompt.SetActive(false);
            Framework.SingletonBehaviour<SidebarInventory>.Instance.Hide();
            
            introTextBox.gameObject.SetActive(true);
            return;
        }
        else
        {
            introTextBox.gameObject.SetActive(false);
            if (GameManager.Instance.CurrentDressSewingComplete)
            {
                ShowAndTween(finishDressPrompt.transform);

                Framework.SingletonBehaviour<SidebarInventory>.Instance.Show();
            }
            else
            {
                finishDressPrompt.SetActive(false);
                Framework.SingletonBehaviour<SidebarInventory>.Instance.Show();
                StopFanfare();
            }

            RegisterHints();
            UpdateScores();
        }

        // Runs only on the non-intro path, because the intro branch has already returned.
        if (Application.isEditor || GameManager.Instance.SkipQuestEnabled)
        {
            foreach (var o in cheatObjects) o.SetActive(true);
        }

        UpdateSewButtons(animateNew: false);
        UpdateMannequinPickerButtonVisiblility();
    }

    /// <summary>
    /// Each hint gets a predicate that the hint display evaluates; the lambdas capture the
    /// accessory controller and read the zoom flag and placement mode at evaluation time, not at
    /// registration.
    /// </summary>
    private void RegisterHints()
    {
        var c = ControlHintDisplay.Instance;
        var apc = _accessoryPlacementController;

        bool sidebarAccessory() => Framework.SingletonBehaviour<SidebarInventory>.Instance.CurrentTab == SidebarInventory.Tab.Accessory;

        // Zoom is offered only while zoomed out; orbiting and panning only while zoomed in.
        c.Register(ControlHint.Zoom, () => !zoom);
        c.Register(ControlHint.ZoomOutOrbit, () => zoom);
        c.Register(ControlHint.PanCamera, () => zoom);

        // Simple mode hints need the Accessory tab; path hints also need the pointer on the
        // surface; remove and select also need an item under the pointer.
        c.Register(ControlHint.Rotate, () => sidebarAccessory() && apc.Mode == AccessoryPlacementController.PlacementMode.Simple);
        c.Register(ControlHint.Place, () => sidebarAccessory() && apc.Mode == AccessoryPlacementController.PlacementMode.Simple);
        c.Register(ControlHint.FinishPlacement, () => sidebarAccessory() && apc.Mode == AccessoryPlacementController.PlacementMode.Simple);
        c.Register(ControlHint.MultiPlace, () => sidebarAccessory() && apc.Mode == AccessoryPlacementController.PlacementMode.Simple);

        c.Register(ControlHint.AddPoint, () => sidebarAccessory() && apc.Mode == AccessoryPlacementController.PlacementMode.Path && apc.OnSurface);
        c.Register(ControlHint.FinishPath, () => sidebarAccessory() && apc.Mode == AccessoryPlacementController.PlacementMode.Path && apc.OnSurface);

        c.Register(ControlHint.RemoveItem, () => sidebarAccessory() && (apc.Mode == AccessoryPlacementController.PlacementMode.Simple || apc.Mode == AccessoryPlacementController.PlacementMode.Selected) && apc.HasHoveredItem);
        c.Register(ControlHint.Select, () => sidebarAccessory() && (apc.Mode == AccessoryPlacementController.PlacementMode.Simple || apc.Mode == AccessoryPlacementController.PlacementMode.Selected) && apc.HasHoveredItem);
    }

    /// <summary>
    /// Marks the dress finished, clears the prompt, sidebar, zoom and hints, starts the confetti,
    /// then hands the dress state to the photo scene before switching scenes.
    /// SetActiveDressMode(true) here contrasts with GoToPhotoScene, which passes false.
    /// </summary>
    public void FinishDress()
    {
        GameManager.Instance.activeDress.Finish();
        finishDressPrompt.SetActive(false);
        Framework.SingletonBehaviour<SidebarInventory>.Instance.Hide();
        zoom = false;
        ControlHintDisplay.Instance.HideAll();

        ShowFanfare();

        PhotoScene.Instance.LoadDress(GameManager.Instance.activeDress.state);
        PhotoScene.Instance.SetActiveDressMode(true);
        GameManager.Instance.SetScene(GameManager.Scene.Photo);
    }

    /// <summary>
    /// Activates the object and pops it from 1% scale to full size over 0.3 seconds with an
    /// exponential ease-out.
    /// </summary>
    private void ShowAndTween(Transform t)
    {
        t.gameObject.SetActive(true);
        t.localScale = Vector3.one * 0.01f;
        Tween.Scale(t, 1, 0.3f, Ease.OutExpo);
    }

    /// <summary>
    /// Switching to the Pattern tab first matters because SeamRipperTick turns the ripper off on
    /// any other tab.
    /// </summary>
    public void ActivateSeamRipper()
    {
        if (Framework.SingletonBehaviour<SidebarInventory>.Instance.CurrentTab != SidebarInventory.Tab.Pattern)
            Framework.SingletonBehaviour<SidebarInventory>.Instance.SelectPatternTab();

        seamRipperActive = true;
        GameManager.Instance.SetCursorSeamRipper();
        
        SoundController.Instance.selectSeamripper.Play();
    }


    /// <summary>
    /// The highlight is cleared before the flag drops so the hovered panel is not left with its
    /// highlight bit set.
    /// </summary>
    public void DeactivateSeamRipper()
    {
        ClearSeamRipperHighlight();
        seamRipperActive = false;
        GameManager.Instance.SetCursorDefault();
    }

    /// <summary>
    /// A right click or a finished dress turns the ripper off before any raycast. Otherwise it
    /// finds the nearest placed, visible panel under the mouse, moves the highlight to it when it
    /// changes, and on left click unsews and/or removes that panel.
    /// </summary>
    private void SeamRipperTick()
    {
        if (InputReader.RightMouseDown || GameManager.Instance.CurrentDressFinished)
        {
            DeactivateSeamRipper();
            return;
        }

        // The ripper is switched off here and the tick ends, so hover and click do not act
        // after leaving the Pattern tab.
        if (Framework.SingletonBehaviour<SidebarInventory>.Instance.CurrentTab != SidebarInventory.Tab.Pattern)
        {
            DeactivateSeamRipper();
            return;
        }
        
        PatternPanel hitPanel = null;
        var hits = Physics.RaycastAll(GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition));
        if (hits.Length > 0)
        {
            var sorted = new List<RaycastHit>(hits);
            // The comparator compares distances scaled by 100 and truncated to int, so hits less
            // than 0.01 apart compare as equal.
            sorted.Sort((r1, r2) => (int) (r1.distance * 100 - r2.distance * 100));
            
            // The loop stops at the first match, so the hovered panel is the nearest
            // qualifying panel along the ray.
            foreach (var raycastHit in sorted)
            {
                var p = GetPatternFromMannequin(raycastHit.collider.gameObject);
                if (p && p.VisibleOnMannequin && p.PlacedOnMannequin)
                {
                    hitPanel = p;
                    _seamRipperHitPoint = raycastHit.point;
                    break;
                }
            }
        }

        // Highlight is touched only when the hovered panel changes, so an unchanged hover costs
        // nothing per frame.
        if (hitPanel != _seamRipperHoveredPanel)
        {
            ClearSeamRipperHighlight();
            _seamRipperHoveredPanel = hitPanel;
            if (_seamRipperHoveredPanel != null)
                SetPanelHighlight(_seamRipperHoveredPanel, true);
        }
        
        if (InputReader.LeftMouseClicked && _seamRipperHoveredPanel != null)
        {
            var dress = GameManager.Instance.activeDress;
            var panel = _seamRipperHoveredPanel;

            var accessoriesOnPanel = dress.GetAccessoriesOnPanel(panel);

            // An unstitched panel that still carries accessories cannot be ripped; the accessories
            // flash instead and nothing changes.
            if (!panel.HasBeenStitched && accessoriesOnPanel.Count > 0)
            {
                HighlightAccessoriesBriefly(accessoriesOnPanel);
                return;
            }

            // A stitched panel is unsewn but stays on the mannequin if accessories sit on it; only
            // a panel with no accessories is also pulled off, flying toward the hit point moved to
            // z = -0.5.
            if (panel.HasBeenStitched) dress.UnsewPanel(panel);
            if (accessoriesOnPanel.Count == 0)
                panel.RemoveFromMannequinAnimated(_seamRipperHitPoint.WithZ(-0.5f));

            SoundController.Instance.useSeamripper.Play();

            ClearSeamRipperHighlight();
            UpdateSewButtons();
            UpdateScores();

            // Any change makes the dress incomplete again, so the finish prompt is hidden.
            if (finishDressPrompt.activeSelf)
                finishDressPrompt.gameObject.SetActive(false);
        }
    }
    
    
    /// <summary>
    /// Toggles only the Highlight rendering-layer bit on the panel's mannequin renderer, leaving
    /// every other layer bit as it was.
    /// </summary>
    private void SetPanelHighlight(PatternPanel panel, bool on)
    {
        var mr = panel.MannequinObj.GetComponent<MeshRenderer>();
        uint highlightBit = 1u << RenderingLayerMask.NameToRenderingLayer("Highlight");
        if (on) mr.renderingLayerMask |= highlightBit;
        else    mr.renderingLayerMask &= ~highlightBit;

    }

    private void ClearSeamRipperHighlight()
    {
        if (_seamRipperHoveredPanel != null)
        {
            SetPanelHighlight(_seamRipperHoveredPanel, false);
            _seamRipperHoveredPanel = null;
        }
    }

    /// <summary>
    /// Refreshes the sidebar scores after a 0.1 second delay, so changes made this frame have
    /// settled first.
    /// </summary>
    public void UpdateScores()
    {
        var d = Tween.Delay(0.1f);
        d.OnComplete(() => Framework.SingletonBehaviour<SidebarPanel>.Instance.UpdateScores(), true);
    }


    public void SubmitCommission()
    {
        GameManager.Instance.SubmitCommission();
    }

    /// <summary>
    /// Cheat paths: finish the dress and submit it with a forced outcome, skipping the photo scene.
    /// </summary>
    public void Debug_FinishDressForceSuccess()
    {
        GameManager.Instance.activeDress.Finish();
        GameManager.Instance.SubmitCommission(QuestDefinition.QuestOutcome.Succeeded);
    }

    public void Debug_FinishDressForceFailure()
    {
        GameManager.Instance.activeDress.Finish();
        GameManager.Instance.SubmitCommission(QuestDefinition.QuestOutcome.Failed);
    }

    /// <summary>
    /// Per-frame order: cheat keys, camera zoom, then exactly one input mode (seam ripper or
    /// drag/select), then the drag depth fix, the mannequin's own input, and finally pin animation.
    /// </summary>
    void Update()
    {
        if (GameManager.CheatsEnabled && Input.GetKeyDown(KeyCode.Space))
        {
            ShowFanfare();
        }

        // F2 cheat in the editor: shows every cut panel on the mannequin, and if all panels were
        // already cut and visible, marks every panel and join stitched at accuracy 100 and re-runs
        // completion.
        if (Application.isEditor && GameManager.CheatsEnabled && Input.GetKeyDown(KeyCode.F2))
        {
            var allComplete = true;
            foreach (var piece in GameManager.Instance.activeDress.PanelPieces)
            {
                if (piece.HasBeenCut)
                {
                    // Visibility is read before the piece is shown, so a piece not yet on the
                    // mannequin keeps allComplete false for this press.
                    if (!piece.VisibleOnMannequin) allComplete = false;
                    piece.ShowRepresentationMannequinHovering();
                    piece.ShowRepresentationMannequin(false);
                }
                else
                {
                    allComplete = false;
                }
            }

            if (allComplete)
            {
                foreach (var piece in GameManager.Instance.activeDress.PanelPieces)
                {
                    piece.state.hasBeenStitched = true;
                }

                foreach (var join in GameManager.Instance.activeDress.panelJoins)
                {
                    join.state.accuracy = 100;
                    join.state.hasBeenStitched = true;
                }
            }

            // Buttons are rebuilt before completion is checked so joins that just became stitched
            // lose their buttons.
            UpdateSewButtons(animateNew: true);
            UpdateScores();

            if (allComplete)
            {
                GameManager.Instance.CheckDressCompletion();
                GameManager.Instance.SetSceneMannequin();
                return;
            }
        }

        // Zoom runs before input handling so the raycasts below use this frame's camera pose.
        RunZoom();

        if (seamRipperActive)
            SeamRipperTick();
        else
            MannequinDragAndSelect();
        
        // Keeps the dragged panel at the lift depth in z while it follows the mouse.
        if (Interactor.SelectedPanel && Interactor.IsDragging)
        {
            Interactor.SelectedPanel.WorldObj.transform.position =
                Interactor.SelectedPanel.WorldObj.transform.position.WithZ(-dragLiftAmount);
        }

        // Passes whether the pointer is off the UI and whether zoom is off; drag input goes to the
        // mannequin only if it can claim the pointer.
        mannequin.ProcessInput(!InputReader.PointerOverUI, !zoom);
        mannequin.ProcessDragInput(PointerOwner.TryClaim(PointerOwner.Owner.Mannequin));
        TickPinAnimation();
    }

    /// <summary>
    /// Clamps a world height into the band 0.1 to 1.7 above the mannequin's origin; with the
    /// mannequin at y = 0.5 the band is 0.6 to 2.2.
    /// </summary>
    private float ClampFocusHeight(float y) =>
        Mathf.Clamp(y, mannequin.transform.position.y + ZoomFocusHeightMin,
            mannequin.transform.position.y + ZoomFocusHeightMax);

    /// <summary>
    /// A zero normal turns zoom off without resetting zoomFocusPoint; any other normal only serves
    /// as that check. The target is the point with its height clamped.
    /// </summary>
    public void UpdateZoomTarget(Vector3 point, Vector3 normal)
    {
        if (normal == Vector3.zero)
        {
            zoom = false;
            return;
        }

        if (!zoom) zoomInTime = Time.time;

        zoom = true;
        zoomFocusPointTarget = point;
        zoomFocusPointTarget.y = ClampFocusHeight(zoomFocusPointTarget.y);

        // The first zoom derives pitch and yaw from the camera's backward vector so the orbit
        // starts where the camera is. With forward (0,0,1), e = (0,0,-1), pitch = asin(0) = 0 and
        // yaw = atan2(0,-1) = 180; RunZoom then rebuilds direction (0,0,-1) and places the camera
        // two units behind the focus, on the same side.
        if (zoomFocusPoint == Vector3.zero)
        {
            Vector3 e = -Camera.main.transform.forward;
            zoomPitch = Mathf.Asin(-e.y) * Mathf.Rad2Deg;
            zoomYaw = Mathf.Atan2(e.x, e.z) * Mathf.Rad2Deg;
            zoomYawInitial = zoomYaw;
        }

        // The initial focus sits on the mannequin at the camera's height, so the camera first
        // glides toward the target rather than jumping to it.
        if (zoomFocusPoint == Vector3.zero)
            zoomFocusPoint = mannequin.transform.position.WithY(Camera.main.transform.position.y);
    }

    /// <summary>
    /// Handles zoom clicks, then moves the camera one step toward its zoomed or rest pose, and
    /// saves that pose for OnSceneChange.
    /// </summary>
    private void RunZoom()
    {
        if (InputReader.ZoomDown)
        {
            middleMousePressTime = Time.time;
        }

        // A press and release less than 0.25 seconds apart counts as a click; longer holds only
        // orbit through InputReader.Zoom below.
        if (InputReader.ZoomUp && Time.time - middleMousePressTime < 0.25f) // click
        {
            RaycastHit hit;
            var didHit = RayCastMouseToMannequin(usePlane: false, out hit);

            if (!zoom) // zooming in
            {
                if (didHit)
                {
                    UpdateZoomTarget(hit.point, -Camera.main.transform.forward);
                }
                else
                {
                    // don't default to left of mannequin
                    var mp = GetMouseToMannequinPlanePoint();
                    UpdateZoomTarget(mp.WithX(mannequin.transform.position.x), -Camera.main.transform.forward);
                }
            }
            else // clicked when zoomed in
            {
                // While zoomed: clicking off the mannequin zooms out; clicking within
                // ZoomToggleThreshold of the target first enters super zoom, then zooms out;
                // clicking elsewhere retargets.
                if (!didHit)
                {
                    zoom = false;
                    superZoom = false;
                    zoomFocusPoint = Vector3.zero;
                }
                else
                {
                    // The hit's x is replaced by the mannequin's x before measuring, so only
                    // height and depth decide whether the click is near the target.
                    if (Vector3.Distance(hit.point.WithX(mannequin.transform.position.x), zoomFocusPointTarget) < ZoomToggleThreshold)
                    {
                        if (!superZoom)
                        {
                            superZoom = true;
                        }
                        else
                        {
                            zoom = false;
                            superZoom = false;
                            zoomFocusPoint = Vector3.zero;
                        }
                    }
                    else
                        UpdateZoomTarget(hit.point, -Camera.main.transform.forward);
                }
            }
        }

        // UPDATE CAMERA
        if (zoom)
        {
            // A new left press discards the old drag sample so the first frame of a drag never
            // produces a jump.
            if (InputReader.LeftMouseDown) lastMouseMannequinHit = Vector3.zero;

            // Dragging the mannequin with no panel selected pans the focus vertically. Example
            // with the mannequin at y = 0: last sample y 1.0, current 0.9, target y 1.65 gives da
            // = 0.1; the clamp to 1.7 cuts it to 0.05, and focus, target and camera all move up
            // 0.05.
            if (mannequin.IsDragging && InputReader.LeftMouse && Framework.SingletonBehaviour<SharedPanelInteractor>.Instance.SelectedPanel == null)
            {
                var zv = GetMouseToMannequinPlanePoint();
                if (lastMouseMannequinHit != Vector3.zero) // wait until we have two good hits
                {
                    float da = lastMouseMannequinHit.y - zv.y; // drag distance
                    float futureFocus = ClampFocusHeight(zoomFocusPointTarget.y + da);
                    da = futureFocus - zoomFocusPointTarget.y; // recalculate

                    zoomFocusPointTarget.y = futureFocus;
                    zoomFocusPoint.y += da;
                    Camera.main.transform.position += Vector3.up * da;
                    // The sample is shifted by the same amount because the camera moved, keeping
                    // the next frame's difference relative to the new view.
                    zv.y += da;
                }

                lastMouseMannequinHit = zv;
            }

            // Arrow keys pan the target at 0.5 units per second; with Ctrl held they orbit at 40
            // degrees per second instead.
            if (InputReader.DownKey)
            {
                if (InputReader.Ctrl)
                {
                    zoomPitch += Time.deltaTime * 40;
                }
                else
                {
                    zoomFocusPointTarget.y = ClampFocusHeight(zoomFocusPointTarget.y - Time.deltaTime * 0.5f);
                }
            }
            else if (InputReader.UpKey)
            {
                if (InputReader.Ctrl)
                {
                    zoomPitch -= Time.deltaTime * 40;
                }
                else
                {
                    zoomFocusPointTarget.y = ClampFocusHeight(zoomFocusPointTarget.y + Time.deltaTime * 0.5f);
                }
            }


            if (InputReader.LeftKey)
            {
                if (InputReader.Ctrl)
                {
                    zoomYaw += Time.deltaTime * 40;
                }
                else
                {
                    // Horizontal panning is held within 0.6 units either side of the mannequin's
                    // x.
                    zoomFocusPointTarget.x = Mathf.Clamp(zoomFocusPointTarget.x - Time.deltaTime * 0.5f,
                    mannequin.transform.position.x - 0.6f, mannequin.transform.position.x + 0.6f);
                }
            }
            else if (InputReader.RightKey)
            {
                if (InputReader.Ctrl)
                {
                    zoomYaw -= Time.deltaTime * 40;
                }
                else
                {
                    zoomFocusPointTarget.x = Mathf.Clamp(zoomFocusPointTarget.x + Time.deltaTime * 0.5f,
                        mannequin.transform.position.x - 0.6f, mannequin.transform.position.x + 0.6f);
                }
            }
            

            // Holding the zoom button orbits the camera with mouse movement.
            if (InputReader.Zoom)
            {
                zoomPitch += InputReader.MouseDelta.y  * 7.5f * Time.deltaTime;
                zoomYaw += InputReader.MouseDelta.x * 7.5f * Time.deltaTime;
            }

            zoomPitch = Mathf.Clamp(zoomPitch, -ZoomPitchLimit, ZoomPitchLimit);
            zoomYaw = Mathf.Clamp(zoomYaw, zoomYawInitial - 60, zoomYawInitial + 60);

            var pitchRad = zoomPitch * Mathf.Deg2Rad;
            var yawRad = zoomYaw * Mathf.Deg2Rad;

            // Unit vector from focus to camera built from yaw and pitch; the camera aims for two
            // units along it.
            var direction = new Vector3(
                Mathf.Sin(yawRad) * Mathf.Cos(pitchRad),
                -Mathf.Sin(pitchRad),
                Mathf.Cos(yawRad) * Mathf.Cos(pitchRad)
            );

            // Each smoothed value uses Lerp for a fast exponential approach and then MoveTowards
            // for a small fixed step, so it reaches the target exactly instead of only approaching
            // it.
            zoomFocusPoint = Vector3.Lerp(zoomFocusPoint, zoomFocusPointTarget, Time.deltaTime * 5f);
            zoomFocusPoint = Vector3.MoveTowards(zoomFocusPoint, zoomFocusPointTarget, Time.deltaTime * 0.15f);

            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, superZoom ? 7f : 15f, Time.deltaTime * 5f);
            Camera.main.fieldOfView = Mathf.MoveTowards(Camera.main.fieldOfView, superZoom ? 7f : 15f, Time.deltaTime * 0.1f);
            
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,
                zoomFocusPoint + direction * 2, (InputReader.Zoom ? Time.deltaTime * 10 : Time.deltaTime * 2.50f));
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position,
                zoomFocusPoint + direction * 2, InputReader.Zoom ? Time.deltaTime * 0.75f : Time.deltaTime * 0.5f);

            var lookRot = Quaternion.LookRotation(zoomFocusPoint - Camera.main.transform.position);
            Camera.main.transform.rotation = lookRot;

            // If the camera dips below y = 0 it slides along its forward axis back to the ground
            // plane. Example: y = -0.2 with forward.y = 0.4 moves 0.5 along forward, raising y by
            // exactly 0.2.
            if (Camera.main.transform.position.y < 0)
            {
                var dif = -Camera.main.transform.position.y;
                var d = Camera.main.transform.forward;
                Camera.main.transform.position += Camera.main.transform.forward * (dif / d.y);
            }
        }
        else // ZOOM OUT
        {
            // Zoomed out, the field of view eases back to 30 degrees and the camera to the
            // cameraPos pose, using the same Lerp plus MoveTowards pairing.
            Camera.main.fieldOfView =
                Mathf.Lerp(Camera.main.fieldOfView, 30f, Time.deltaTime * 2f);
            Camera.main.fieldOfView = Mathf.MoveTowards(Camera.main.fieldOfView, 30f, Time.deltaTime);
            Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, CameraRestRotation, 2.5f * Time.deltaTime);
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, CameraRestPosition, Time.deltaTime);
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position,
                CameraRestPosition, Time.deltaTime * 0.2f);
        }

        _lastCameraPos = Camera.main.transform.position;
        _lastCameraRot = Camera.main.transform.rotation;
        _lastCameraFOV = Camera.main.fieldOfView;
    }

    /// <summary>
    /// Raycasts the mouse against the Mannequin layer. With usePlane, the ray is cut off at the
    /// plane through the mannequin's origin facing the camera, so only surfaces in front of that
    /// plane can be hit.
    /// </summary>
    public bool RayCastMouseToMannequin(bool usePlane, out RaycastHit hit)
    {
        // Create a plane at the mannequin's depth in the scene
        var planeDepth = float.PositiveInfinity;

        var ray = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);
        if (usePlane)
        {
            var plane = new Plane(-GameManager.Instance.mainCamera.transform.forward, mannequin.transform.position);
            plane.Raycast(ray, out planeDepth);
        }

        if (Physics.Raycast(ray, out hit, planeDepth, LayerMask.GetMask("Mannequin")))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns where the mouse ray meets the plane through the mannequin's origin that faces the
    /// camera; used for drag sampling and for zoom clicks that miss the mannequin.
    /// </summary>
    Vector3 GetMouseToMannequinPlanePoint()
    {
        var plane = new Plane(-GameManager.Instance.mainCamera.transform.forward, mannequin.transform.position);
        var ray = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);
        plane.Raycast(ray, out float depth);
        return ray.GetPoint(depth);
    }

    /// <summary>
    /// Panel and accessory interaction when the ripper is off. On the Accessory tab the accessory
    /// controller takes the whole frame. Otherwise mouse down picks a panel, mouse held drags it
    /// and swaps between 3D and mannequin-hover views, and mouse up commits it to the mannequin or
    /// drops it.
    /// </summary>
    private void MannequinDragAndSelect()
    {
        // Nothing can be picked or placed once the dress is finished.
        if (GameManager.Instance.activeDress == null || GameManager.Instance.activeDress.state.finished) return;

        if (Framework.SingletonBehaviour<SidebarInventory>.Instance.CurrentTab == SidebarInventory.Tab.Accessory)
        {
            HideSewButtons();
            _accessoryPlacementController.Tick();
            _wasEditingAccessories = true;
            return;
        }

        // First frame after leaving the Accessory tab: cancel any half-done placement and bring
        // the hidden sew buttons back, animated.
        if (_wasEditingAccessories)
        {
            _wasEditingAccessories = false;
            _accessoryPlacementController.CancelPlacement();
            UpdateSewButtons(animateNew: true);
        }

        if (Interactor.SelectedPanel != null)
        {
            HideSewButtons();
        }

        // A 2D overlap at the drag depth is checked first, so a lifted or loose panel in front
        // wins over panels already on the mannequin.
        var worldMousePos = SharedPanelInteractor.GetMouseWorldPosition3D(-(GameManager.Instance.mainCamera.transform.position.z) - dragLiftAmount);
        var hitCollider2D = Physics2D.OverlapPoint(worldMousePos, LayerMask.GetMask("Default"));

        if (InputReader.LeftMouseDown)
        {
            var hits = Physics.RaycastAll(GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition));
            if (!InputReader.PointerOverUI)
            {
                if (hitCollider2D)
                {
                    var piece = hitCollider2D.GetComponentInParent<PatternPanel>();
                    if (piece)
                    {
                        PointerOwner.TryClaim(PointerOwner.Owner.Panel);
                        Interactor.Select(piece);
                    }
                }
                else if (hits.Length > 0)
                {
                    var sorted = new List<RaycastHit>(hits);
                    sorted.Sort((r1, r2) => (int) (r1.distance * 100 - r2.distance * 100));
                    // The nearest visible, unstitched panel under the pointer is picked up; a
                    // panel with accessories on it only flashes them, and the method returns so no
                    // drag starts.
                    foreach (var raycastHit in sorted)
                    {
                        var piece = GetPatternFromMannequin(raycastHit.collider.gameObject);
                        if (piece && piece.VisibleOnMannequin && !piece.HasBeenStitched)
                        {
                            var accessoriesOnPanel = GameManager.Instance.activeDress.GetAccessoriesOnPanel(piece);
                            if (accessoriesOnPanel.Count > 0)
                            {
                                HighlightAccessoriesBriefly(accessoriesOnPanel);
                                return;
                            }

                            PointerOwner.TryClaim(PointerOwner.Owner.Panel);
                            Interactor.Select(piece);
                            // The panel's 2D renderer rotation is reset so it is carried
                            // unrotated.
                            piece.PatternRenderer.transform.rotation = Quaternion.identity;
                            // Runs after selection so the picked panel's joins lose their buttons.
                            UpdateSewButtons();
                            return;
                        }
                    }
                }
                else
                {
                    Interactor.ClearSelection();
                }
            }
            else
            {
                Interactor.HandleMouseDown();
            }
        }

        if (InputReader.LeftMouse)
        {
            var mannequinMoved = false;

            var _plane = new Plane(-GameManager.Instance.mainCamera.transform.forward, mannequin.transform.position);
            var _ray = GameManager.Instance.mainCamera.ScreenPointToRay(Input.mousePosition);
            _plane.Raycast(_ray, out float _depth);
            Interactor.RunDrag(
                dragLiftAmount,
                -(GameManager.Instance.mainCamera.transform.position.z) - dragLiftAmount);
            // A sphere of radius 0.08 is swept along the mouse ray up to the mannequin's plane, so
            // a panel counts as over the mannequin with a little tolerance.
            var hitsInPath = Physics.SphereCastAll(_ray, 0.08f, _depth, LayerMask.GetMask("Mannequin"));
            foreach (var hit in hitsInPath)
            {
                if (Interactor.SelectedPanel && Interactor.SelectedPanel.HasBeenCut)
                {
                    HideSewButtons();

                    PatternPanel piece = GetPatternFromMannequin(hit.collider.gameObject);
                    // If any hit is the selected panel's own mannequin mesh, it is shown hovering
                    // in place and the method returns, so that case wins over any other hit and
                    // skips the 3D fallback below.
                    if (Interactor.SelectedPanel == piece)
                    {
                        Interactor.SelectedPanel.ShowRepresentationMannequinHovering();
                        return;
                    }
                    else
                    {
                        if (Interactor.SelectedPanel.VisibleOnMannequin)
                        {
                            // The panel was on the mannequin and is being dragged away, so scores
                            // and buttons must be refreshed once the loop is done.
                            mannequinMoved = true; // mannequin changed

                            if (Interactor.SelectedPanel.PlacedOnMannequin)
                            {
                                SoundController.Instance.removeFabricFromMannequin.Play();
                            }
                        }

                        Interactor.SelectedPanel.ShowRepresentation3D();
                    }
                }
            }

            if (mannequinMoved)
            {
                UpdateScores();
                UpdateSewButtons();
            }

            if (!InputReader.PointerOverUI && Interactor.SelectedPanel)
            {
                // disable 2d panel and Show 3d when off of mannequin
                Interactor.SelectedPanel.ShowRepresentation3D();
            }
        }

        // Release: a panel visible on the mannequin is committed to it and completion is checked;
        // Show runs again only when this drop newly completed the sewing, so the finish prompt
        // appears.
        if (InputReader.LeftMouseUp)
        {
            // drop when on mannequin
            if (Interactor.SelectedPanel && Interactor.SelectedPanel.VisibleOnMannequin)
            {
                Interactor.SelectedPanel.ShowRepresentationMannequin();
                SoundController.Instance.placeFabricOnMannequin.Play();
                UpdateScores();
                if (!GameManager.Instance.activeDress.state.sewingComplete)
                {
                    GameManager.Instance.CheckDressCompletion();
                    if (GameManager.Instance.activeDress.state.sewingComplete)
                        Show();
                }
            }

            // pop back to the drag depth
            var mustUpdateSewButtons = false;
            // The selected panel is reset to lift depth before selection is cleared; buttons
            // update afterward because UpdateSewButtons excludes joins touching a selected panel.
            if (Interactor.SelectedPanel != null)
            {
                Interactor.SelectedPanel.PatternRenderer.transform.position =
                    Interactor.SelectedPanel.PatternRenderer.transform.position.WithZ(-dragLiftAmount);
                mustUpdateSewButtons = true;
            }

            Interactor.StopDrag();
            Interactor.ClearSelection();
            if (mustUpdateSewButtons) UpdateSewButtons();
        }
    }

    public bool HasSewButtons() => _joinUI.Count > 0;

    /// <summary>
    /// Only deactivates buttons; UpdateSewButtons later reactivates those whose animation has
    /// finished.
    /// </summary>
    public void HideSewButtons()
    {
        foreach (var ui in _joinUI.Values)
            if (ui.button != null) ui.button.gameObject.SetActive(false);
    }


    /// <summary>
    /// Among all non-null buttons, returns the one with the smallest world z, or null when there
    /// are none.
    /// </summary>
    public SewButton GetClosestVisibleSewButton() =>
        _joinUI.Values
               .Where(u => u.button != null)
               .Select(u => u.button)
               .OrderBy(b => b.transform.position.z)
               .FirstOrDefault();

    /// <summary>
    /// Rebuilds the button set to match the joins that are unstitched, have both panels visible on
    /// the mannequin and do not touch the selected panel: stale entries are destroyed, missing ones
    /// created, and finished buttons reactivated. With animateNew false, new buttons appear at once
    /// without the pin animation.
    /// </summary>
    public void UpdateSewButtons(bool animateNew = true)
    {
        if (!GameManager.Instance.activeDress) return;
        PatternPanel selectedPiece = Framework.SingletonBehaviour<SharedPanelInteractor>.Instance.SelectedPanel;
        var validJoins = new HashSet<PanelJoin>();
        foreach (var join in GameManager.Instance.activeDress.panelJoins)
        {
            if (!join.state.hasBeenStitched &&
                join.panel.VisibleOnMannequin &&
                join.connectedPanel.VisibleOnMannequin &&
                (selectedPiece == null || (join.panel != selectedPiece && join.connectedPanel != selectedPiece)))
                validJoins.Add(join);
        }

        // remove stale joins
        var toRemove = new List<PanelJoin>();
        foreach (var kvp in _joinUI)
            if (!validJoins.Contains(kvp.Key)) toRemove.Add(kvp.Key);
        foreach (var join in toRemove) DestroyJoinUI(join);

        // add new joins
        foreach (var join in validJoins)
        {
            if (!_joinUI.ContainsKey(join))
                CreateJoinUI(join, animateNew);
        }

        // add any missing buttons
        foreach (var ui in _joinUI.Values)
        {
            if (ui.animationDone && ui.button && !ui.button.gameObject.activeSelf)
                ui.button.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Places a button at the join's average point, converted from the panel's mannequin-object
    /// local space to world space, and parents it to the mannequin. Animated joins start hidden at
    /// scale zero and wait in the queue; others are marked done and get their pins after a 0.05
    /// second delay.
    /// </summary>
    private void CreateJoinUI(PanelJoin join, bool animate)
    {
        var sb = Instantiate(sewButtonPrefab, mannequin.transform);
        sb.join = join;

        sb.transform.position = join.panel.MannequinObj.transform.TransformPoint(join.GetAveragePoint());
        // A button closer than 0.1 to the mannequin's vertical axis is pushed out to radius 0.15
        // at the same height. Example: local (0.03, 1.2, 0.04) has horizontal length 0.05 and
        // becomes (0.09, 1.2, 0.12).
        if (sb.transform.localPosition.WithY(0).magnitude < ZoomFocusHeightMin)
        {
            var locP = sb.transform.localPosition;
            locP.y = 0;
            locP = locP.WithMagnitude(0.15f);
            locP.y = sb.transform.localPosition.y;
            sb.transform.localPosition = locP;
        }

        sb.onClick += SewButtonClicked;

        var ui = new JoinUI { button = sb };
        _joinUI[join] = ui;

        if (animate)
        {
            sb.gameObject.SetActive(false);
            sb.transform.localScale = Vector3.zero;
            _animateQueue.Enqueue(join);
        }
        else
        {
            ui.animationDone = true;
            Tween.Delay(0.05f, () =>
            {
                foreach (var j in join.joinedEdges)
                {
                    var pin = InstantiatePinForEdge(join, j);
                    ui.pins.Add(pin);
                    sb.RegisterPin(pin);
                }
            });
        }
    }

    /// <summary>
    /// Unsubscribes and destroys the button and every pin, then drops the entry; clearing
    /// _currentAnim lets TickPinAnimation move on to the next queued join.
    /// </summary>
    private void DestroyJoinUI(PanelJoin join)
    {
        if (!_joinUI.TryGetValue(join, out var ui)) return;

        if (ui.button != null)
        {
            ui.button.onClick -= SewButtonClicked;
            ui.button.gameObject.SmartDestroy();
        }
        foreach (var p in ui.pins)
            if (p != null) p.SmartDestroy();

        _joinUI.Remove(join);
        if (_currentAnim == join) _currentAnim = null;
    }

    /// <summary>
    /// Creates a pin at the world position of the edge's v1 vertex on the panel's mannequin mesh,
    /// pointing into the surface along the reversed vertex normal and parented to that panel's
    /// mannequin object.
    /// </summary>
    private GameObject InstantiatePinForEdge(PanelJoin join, JoinedEdge e)
    {
        var mesh = join.panel.MannequinMeshFilter.sharedMesh;
        var p1 = join.panel.MannequinObj.transform.TransformPoint(EdgeHelpers.GetVertexPositionFromIndex(mesh, e.panelEdge.v1));
        var n1 = join.panel.MannequinObj.transform.TransformDirection(EdgeHelpers.GetVertexNormalFromIndex(mesh, e.panelEdge.v1));
        var go = Instantiate(sewPinPrefab, p1, Quaternion.identity);
        go.transform.parent = join.panel.MannequinObj.transform;
        go.transform.forward = -n1;
        return go;
    }

    /// <summary>
    /// Acts as a toggle: an open picker closes, a closed one opens for the active dress.
    /// </summary>
    public void ToggleMannequinColorPicker()
    {
        if (mannequinColorPicker.IsOpen)
        {
            mannequinColorPicker.Hide();
            return;
        }

        mannequinColorPicker.Show(GameManager.Instance.activeDress);
    }

    /// <summary>
    /// Same hand-off to the photo scene as FinishDress, but without finishing the dress and with
    /// active-dress mode off.
    /// </summary>
    public void GoToPhotoScene()
    {
        PhotoScene.Instance.LoadDress(GameManager.Instance.activeDress.state);
        PhotoScene.Instance.SetActiveDressMode(false);
        GameManager.Instance.SetScene(GameManager.Scene.Photo);
    }

    /// <summary>
    /// Plays one join's animation at a time, one step per frame: each edge gets a pin that starts
    /// 0.1 units back along world -z and slides in, then the button grows from zero to full size.
    /// The whole sequence pauses while a panel is selected.
    /// </summary>
    private void TickPinAnimation()
    {
        if (Interactor.SelectedPanel != null) return; // don't animate while sewing

        if (_currentAnim != null && !_joinUI.ContainsKey(_currentAnim))
            _currentAnim = null;

        // Dequeues until a join that still has UI is found, skipping joins destroyed while
        // waiting.
        while (_currentAnim == null && _animateQueue.Count > 0)
        {
            var candidate = _animateQueue.Dequeue();
            if (_joinUI.ContainsKey(candidate)) _currentAnim = candidate;
        }

        if (_currentAnim == null) return;
        var ui = _joinUI[_currentAnim];

        if (!ui.pinsDone)
        {
            if (ui.animatingPin == null)
            {
                // After the last edge's pin, the button is activated while its scale is still
                // zero, ready to grow.
                if (ui.currentPinIndex >= _currentAnim.joinedEdges.Count)
                {
                    ui.pinsDone = true;
                    ui.button.gameObject.SetActive(true);
                    return;
                }

                var edge = _currentAnim.joinedEdges[ui.currentPinIndex];
                var pin = InstantiatePinForEdge(_currentAnim, edge);
                pin.transform.Translate(-Vector3.forward * 0.1f, Space.World);
                ui.pins.Add(pin);
                ui.button.RegisterPin(pin);
                ui.animatingPin = pin;
                ui.pinMoveRemaining = 0.1f;
            }
            else
            {
                // Speed grows with the backlog: with 5 joins queued, pins move 1.5 units per
                // second, so a 0.1 travel takes about 0.067 seconds.
                var move = Time.deltaTime * (1f + 0.1f * _animateQueue.Count);
                ui.animatingPin.transform.Translate(Vector3.forward * move, Space.World);
                ui.pinMoveRemaining -= move;
                if (ui.pinMoveRemaining <= 0f)
                {
                    SoundController.Instance.pinInsert.Play();
                    // pinMoveRemaining is zero or negative here, so this backs out the overshoot.
                    // Example: 0.02 left and a 0.05 step leave -0.03, and the pin moves back 0.03
                    // to land exactly at the vertex.
                    ui.animatingPin.transform.Translate(Vector3.forward * ui.pinMoveRemaining, Space.World);
                    ui.animatingPin = null;
                    ui.currentPinIndex++;
                }
            }
        }
        else
        {
            // The scale approaches 1 at rate 15 per second and snaps to 1 once it reaches 0.99,
            // which marks the join done and frees the slot.
            ui.buttonScale = Mathf.Lerp(ui.buttonScale, 1f, Time.deltaTime * 15f);
            ui.button.gameObject.SetActive(true);
            ui.button.transform.localScale = Vector3.one * ui.buttonScale;
            if (ui.buttonScale >= 0.99f)
            {
                ui.button.transform.localScale = Vector3.one;
                ui.animationDone = true;
                _currentAnim = null;
            }
        }
    }

    /// <summary>
    /// Hands the clicked join to the sewing controller, which takes over the stitching.
    /// </summary>
    void SewButtonClicked(SewButton sb)
    {
        sewingController.InitializeWith(sb.join);
    }

    /// <summary>
    /// Linear search of the dress's panels for one whose mannequin object is the collider's
    /// GameObject; returns null for anything else, including the mannequin body.
    /// </summary>
    PatternPanel GetPatternFromMannequin(GameObject colliderGameObject)
    {
        return GameManager.Instance.activeDress.PanelPieces.FirstOrDefault(piece => piece.MannequinObj == colliderGameObject);
    }
    
    
    void HighlightAccessoriesBriefly(List<AccessoryItem> accessories)
    {
        StartCoroutine(HighlightAccessoriesRoutine(accessories));
    }

    /// <summary>
    /// Flashes the GrainUnalignedOutline layer bit on every renderer of the given accessories five
    /// times, 0.1 seconds on and 0.1 off, one second in all. Items are unbatched first, so the
    /// per-renderer mask change is visible, and rebatched at the end.
    /// </summary>
    IEnumerator HighlightAccessoriesRoutine(List<AccessoryItem> accessories)
    {
        uint highlightBit = 1u << RenderingLayerMask.NameToRenderingLayer("GrainUnalignedOutline");

        var renderers = new System.Collections.Generic.List<MeshRenderer>();
        foreach (var acc in accessories)
        {
            this.AccessoryPlacementController.SetItemBatched(acc, false);
            renderers.AddRange(acc.GetComponentsInChildren<MeshRenderer>());
        }

        for (int i = 0; i < 5; i++)
        {
            foreach (var mr in renderers)
                mr.renderingLayerMask |= highlightBit;
            yield return new WaitForSeconds(0.1f);
            foreach (var mr in renderers)
                mr.renderingLayerMask &= ~highlightBit;
            yield return new WaitForSeconds(0.1f);
        }
        foreach (var acc in accessories)
            this.AccessoryPlacementController.SetItemBatched(acc, true);
    }


    private void ShowFanfare()
    {
        _completeRoutine = StartCoroutine(FanfareRoutine());
    }

    /// <summary>
    /// Three confetti bursts with sound at 0, 1 and 1.32 seconds; the second is pitched to 0.95 and
    /// the third played at 0.75 volume.
    /// </summary>
    IEnumerator FanfareRoutine()
    {
        confetti.Play();
        SoundController.Instance.confettiSound.Play();

        yield return new WaitForSeconds(1f);
        confetti.Play();
        var s = SoundController.Instance.confettiSound.Play();
        s.PitchMultiplier = 0.95f;

        yield return new WaitForSeconds(0.32f);

        confetti.Play();
        s = SoundController.Instance.confettiSound.Play();
        s.VolumeMultiplier = 0.75f;
    }

    /// <summary>
    /// Stops the particles and cancels any bursts still to come.
    /// </summary>
    private void StopFanfare()
    {
        confetti.Stop();
        if (_completeRoutine != null)
        {
            StopCoroutine(_completeRoutine);
        }
    }

    /// <summary>
    /// The color picker button is shown only while there is an active dress.
    /// </summary>
    private void UpdateMannequinPickerButtonVisiblility()
    {
        mannequinColorPickerButton.SetActive(GameManager.Instance.activeDress != null);
    }
}
