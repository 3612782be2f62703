/*
 * Runs the cutting-room scene. It shows one owned fabric piece on a roll that unrolls as the
 * camera pans, lets the player drag pattern panels onto it, cut them out along their outline, and
 * discard a slice from the fabric's start. GameManager scene changes turn the sidebar fabric click
 * on and off and rebuild cutouts when they are marked dirty. UpdateDisplayedFabric then resets the
 * roll, the camera target and which panels and cutouts are visible. Each frame, Update routes
 * mouse input to the shared panel interactor, eases the camera toward _camTargetPos and advances
 * the unroll. Cut and discard coroutines share piecesBeingCut and GameManager.allowSceneChange to
 * hold the scene until they finish.
 */
using Framework;
using Ookii.Dialogs;
using PrimeTween;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Class that handles everything that should happen in the cutting room.
/// Some functions are referred to throughout the rest of the codebase, so keep those in mind when refactoring.
/// </summary>
public class CuttingRoom : SingletonBehaviour<CuttingRoom>
{
    /// <summary>
    /// The maximum length that a piece of fabric can be
    /// </summary>
    public float maximumFabricLength = 2f;

    /// <summary>
    /// Height of a piece of fabric
    /// </summary>
    public float fabricHeight = 1.3f;

    /// <summary>
    /// Reset point for the camera: Awake, scene entry and UpdateDisplayedFabric all copy it into
    /// the camera or into _camTargetPos.
    /// </summary>
    [SerializeField]
    private Transform cameraPos;

    [SerializeField]
    private GameObject fabric;

    [SerializeField]
    private Material cutoutMaterial;

    [SerializeField]
    private Material cutLineMaterial;

    [SerializeField]
    private Color cutLineColour;

    /// <summary>
    /// World units per second of scissor travel, used by both the cut and the discard animation as
    /// time = distance / cutSpeed.
    /// </summary>
    [SerializeField]
    private float cutSpeed;

    [SerializeField]
    private FabricScissors fabricScissors;

    [SerializeField]
    private GameObject scissors3d;

    /// <summary>
    /// Its x marks the right edge of the unrolled fabric. UpdateFabricUnroll moves it to
    /// _unrollCurrentExtent, and OnPanelDropped reads it as the fabric's right bound.
    /// </summary>
    [SerializeField]
    private Transform fabricPieceLengthObscure;

    /// <summary>
    /// Active only during the discard slide, where it starts at the cut x and travels left with the
    /// fabric.
    /// </summary>
    [SerializeField]
    private GameObject fabricPieceLengthObscureLeft;

    [SerializeField]
    private FabricUsageCounter fabricUsageCounter;

    [SerializeField]
    private MeshRenderer fabricRenderer;

    [SerializeField]
    private MeshRenderer fabricRollRenderer;

    [SerializeField]
    private TextMeshProUGUI fabricTitleText;

    [SerializeField]
    private Transform fabricTagHolder;

    [SerializeField]
    private ShopTag fabricTagPrefab;

    [SerializeField]
    private GameObject changeFabricButton;

    [SerializeField]
    private GameObject discardFabricButton;

    [SerializeField]
    private GameObject bottomPanel;

    /// <summary>
    /// Passed to SmoothDamp as its smooth time, so a larger value makes the unroll slower, not
    /// faster.
    /// </summary>
    [SerializeField]
    private float unrollSpeed = 2f;

    /// <summary>
    /// World units per second that the fabric, cutouts and uncut panels slide left after a discard.
    /// </summary>
    [SerializeField]
    private float discardSlideSpeed = 3f;

    [SerializeField]
    private TextBox introTextBox;
    
    [SerializeField]
    private Image showSeamAllowanceImage;

    [SerializeField]
    private Image hideSeamAllowanceImage;

    /// <summary>
    /// Awake resizes the render texture and repositions this camera to match the maximum fabric
    /// area.
    /// </summary>
    [SerializeField]
    private Camera maskCamera;

    [SerializeField]
    private RenderTexture maskRenderTexture;

    /// <summary>
    /// Hidden while the intro is running.
    /// </summary>
    public GameObject switchFabricControl;

    // Fabric currently shown in the cutting room, and who we cut from. May be unowned!
    private FabricPiece _displayedFabricPiece;

    // Cutouts are always pieces of the dress, so this is shared for all fabrics
    private List<CutoutPatternPiece> _cutOutPieces;

    public FabricUsageCounter FabricUsageCounter => fabricUsageCounter;
    
    public FabricScissors FabricScissors => fabricScissors;

    /// <summary>
    /// Checks the owned list, not the displayed piece, so it is true whenever any fabric piece is
    /// owned.
    /// </summary>
    public bool HasFabricPiece => PlayerProgress.Current.ownedFabricPieces.Count > 0;

    public GameObject Fabric => fabric;
    
    private SharedPanelInteractor interactor => SharedPanelInteractor.Instance;

    public List<CutoutPatternPiece> CutOutPieces => _cutOutPieces;

    /// <summary>
    /// The roll's scene position captured in Awake; later placements keep its y and override x and
    /// z.
    /// </summary>
    private Vector3 _fabricRollEndPos;
    /// <summary>
    /// Visible unrolled length, in the fabric's local x; it positions the obscuring edge and the
    /// roll.
    /// </summary>
    private float _unrollCurrentExtent;
    /// <summary>
    /// UpdateFabricUnroll only raises this; UpdateDisplayedFabric resets it to 0 and a discard sets
    /// it to the current extent.
    /// </summary>
    private float _unrollTargetExtent;
    /// <summary>
    /// Length of the displayed piece, reduced by each discard.
    /// </summary>
    private float _fabricTotalLength;
    /// <summary>
    /// Gates UpdateFabricUnroll; cleared when leaving the scene and while a discard slide moves the
    /// roll by hand.
    /// </summary>
    private bool _unrolling;
    /// <summary>
    /// Roll thickness at full length: 0.1 + length * 0.05, clamped to 0.1–0.5, e.g. length 3 gives
    /// 0.25.
    /// </summary>
    private float _rollBaseScale;
    private bool _seamAllowanceVisible;
    /// <summary>
    /// SmoothDamp velocity carried between frames by ref; UpdateFabricUnroll caps it at 2.
    /// </summary>
    private float rollSpeed;
    /// <summary>
    /// Starts true so the first visit to the cutting room builds every cutout; MarkCutoutsDirty
    /// sets it again.
    /// </summary>
    private bool _cutoutsDirty = true;
    
    // World-X of the camera's target position. Updated by PanRight/PanLeft.
    private Vector3 _camTargetPos;

    // Design space is locked to this aspect; wider screens see more fabric, taller screens less.
    private const float DesignViewAspect = 1.4222223f;

    // If a pattern piece is dropped off the fabric, it is nudged back so that
    // at least this many world-units of it lie on the fabric.
    private const float ReachMargin = 0.15f;

    protected override void Awake()
    {
        base.Awake();
        _cutOutPieces = new List<CutoutPatternPiece>();
        // Subscribed once here; OnSceneChange then adds or removes the per-scene handlers itself.
        GameManager.Instance.OnSceneChange += OnSceneChange;

        // Captured before any unroll or discard slide moves the roll.
        _fabricRollEndPos = fabricRollRenderer.transform.position;

        // This position is wrong on purpose we need to convert it to world space, which we can only do after adjusting the mask camera resolution
        maskCamera.transform.position = maskCamera.transform.position.WithX(maximumFabricLength / 2 + fabricRenderer.transform.position.x);

        // The texture keeps the fabric's aspect: with defaults 1024 * (2 / 1.3) ≈ 1575.4, rounded
        // to 1575 wide.
        int height = 1024;
        int width = Mathf.RoundToInt(height * (maximumFabricLength / fabricHeight));

        // A created RenderTexture can't change size, so it is released, resized and created again.
        maskRenderTexture.Release();
        maskRenderTexture.width = width;
        maskRenderTexture.height = height;
        maskRenderTexture.Create();

        _camTargetPos = cameraPos.position;
    }

    private void Start()
    {
        // Drops are checked by OnPanelDropped, which nudges panels that landed off the fabric.
        interactor.OnDrop += OnPanelDropped;
        // Grabbing a panel stops any nudge tween still moving its renderer, so the drag and the
        // tween don't both set its position.
        interactor.OnStartDrag += p => Tween.StopAll(p.PatternRenderer.transform);
    }

    // Runs after the user releases a panel. If it was dropped entirely off
    // the fabric, it is tweened back so that it overlaps the fabric by
    // ReachMargin. Panels that already overlap the fabric are left alone.
    private void OnPanelDropped(PatternPanel panel)
    {
        // Drops are handled only while the cutting room is the current scene.
        if (GameManager.Instance.CurrentScene != GameManager.Scene.CuttingRoom)
        {
            return;
        }

        // Panels still in 2D form, or in the middle of a cut, are never nudged.
        if (panel == null|| !panel.IsWorld3D || panel.beingCut)
        {
            return;
        }
        
        // The fabric rectangle: left from the usage counter's start offset, right from the
        // unrolled edge, and vertically the fabric centre ± half its height (with y 0 and height
        // 1.3, -0.65 to 0.65).
        float fabricLeft = fabricUsageCounter.FabricStartOffset;
        float fabricRight = fabricPieceLengthObscure.position.x;
        float renderBottom = fabric.transform.position.y - fabricHeight / 2f;
        float renderTop = fabric.transform.position.y + fabricHeight / 2f;

        Bounds panelBounds = panel.PatternRenderer.bounds;
        // The comparisons are inclusive, so a panel that only touches an edge counts as on the
        // fabric.
        bool overlapsFabric =
            panelBounds.max.x >= fabricLeft &&
            panelBounds.min.x <= fabricRight &&
            panelBounds.max.y >= renderBottom &&
            panelBounds.min.y <= renderTop;
        if (overlapsFabric)
        {
            return;
        }

        // Each axis is corrected on its own. With fabricLeft 0 and the panel's max.x at -0.4, dx =
        // 0.15 - (-0.4) = 0.55, so its right edge ends 0.15 inside the fabric. An axis already in
        // range keeps 0.
        float dx = 0f, dy = 0f;
        if (panelBounds.max.x < fabricLeft + ReachMargin)
            dx = (fabricLeft + ReachMargin) - panelBounds.max.x;
        else if (panelBounds.min.x > fabricRight - ReachMargin)
            dx = (fabricRight - ReachMargin) - panelBounds.min.x;

        if (panelBounds.max.y < renderBottom + ReachMargin)
            dy = (renderBottom + ReachMargin) - panelBounds.max.y;
        else if (panelBounds.min.y > renderTop - ReachMargin)
            dy = (renderTop - ReachMargin) - panelBounds.min.y;

        Transform renderer = panel.PatternRenderer.transform;
        Vector3 target = renderer.position + new Vector3(dx, dy, 0f);
        // A short 0.2 s tween; grabbing the panel again stops it through the OnStartDrag handler.
        Tween.Position(renderer, target, 0.2f, Ease.OutCubic);
    }

    private void RegisterHints()
    {
        // The hint shows while nothing is dragged and a panel is hovered, the same case the
        // right-click return in HandleSelectionAndDrag acts on.
        ControlHintDisplay.Instance.Register(ControlHint.SendToInventory, () =>
        {
            return !interactor.IsDragging && interactor.TryGetHoveredPanel(out _);
        });
    }

    /// <summary>
    /// Reacts to scene changes and updates the display accordingly.
    /// If we move to the cutting room, we should also show any cutout pieces that now have enough fabric to be cut
    /// Only show pattern pieces that should now exist in 3d space
    /// If we move out of the cutting room - ensure workshop is the only scene visible
    /// </summary>
    private void OnSceneChange(GameManager.Scene newScene)
    {
        if (newScene == GameManager.Scene.CuttingRoom)
        {
            // Fabric clicks are handled only while in this scene; the else branch removes the
            // handler again.
            SidebarInventory.Instance.OnFabricClick += OnFabricSelected;
            RegisterHints();

            // During the intro, the sidebar and fabric switch are hidden and the intro text is
            // shown.
            if (GameManager.Instance.isInIntro)
            {
                SidebarInventory.Instance.Hide();
                introTextBox.gameObject.SetActive(true);
                switchFabricControl.SetActive(false);
            }
            else
            {
                introTextBox.gameObject.SetActive(false);
            }
            
            // Cutouts are rebuilt only when marked dirty, not on every visit.
            if (_cutoutsDirty)
            {
                RecreateAllCutouts();
                _cutoutsDirty = false;
            }

            // UpdateDisplayedFabric resets the camera target; the camera is then snapped to
            // cameraPos instead of easing there in Update.
            UpdateDisplayedFabric();
            // Seam allowance is forced visible on each entry and exit, whatever the toggle state
            // was.
            ShowHideSeamAllowance(true);
            Camera.main.transform.position = cameraPos.position;
            Camera.main.orthographic = true;
        }
        else
        {
            // Stops the roll animation while another scene is active.
            _unrolling = false;
            SidebarInventory.Instance.OnFabricClick -= OnFabricSelected;
            ShowHideSeamAllowance(true);
            if (GameManager.Instance.activeDress)
            {
                // Every panel's 3D object is hidden on leaving; UpdateDisplayedFabric shows the
                // right ones again on return.
                foreach (var p in GameManager.Instance.activeDress.PanelPieces)
                {
                    p.ShowWorldObj(false);
                }
            }
        }
    }

    public void OnFabricSelected(InventoryItem item)
    {
        // Switching is refused mid-cut, because the cut routine reads the displayed piece again
        // when it finishes.
        if (BusyCutting) return;

        // Re-selecting the displayed piece does not reset the roll or the camera.
        if (item.FabricPiece != _displayedFabricPiece)
        {
            _displayedFabricPiece = item.FabricPiece;
            UpdateDisplayedFabric();
        }

    }

    public void CheatCutAllPieces()
    {
        // Editor cheat: each panel not on the mannequin is moved to the fabric centre and cut from
        // the displayed fabric at once. There is no animation and no cutout object, and the grain
        // quality that SetGrainQuality computes is overwritten with 100.
        foreach (var piece in GameManager.Instance.activeDress.PanelPieces)
        {
            if (!piece.VisibleOnMannequin)
            {
                piece.WorldObj.transform.position = fabric.transform.position;
                piece.state.fabric = GetCurrentDisplayedFabricPiece().fabric;
                piece.UpdateUVs(fabric.transform);
                
                piece.CutOutWithMaterial();

                piece.state.cutPos = piece.WorldObj.transform.position;
                piece.state.cutRotation = piece.WorldObj.transform.rotation;
                piece.SetGrainQuality();
                piece.state.grainQuality = 100f;
            }
        }
    }

    private void Update()
    {
        // F2 triggers the cheat only in the editor with cheats enabled.
        if (Application.isEditor && GameManager.CheatsEnabled && Input.GetKeyDown(KeyCode.F2))
        {
            CheatCutAllPieces();
        }

        // The selected panel's outline is redrawn every frame, so it follows drags and rotations.
        if (interactor.SelectedPanel)
        {
            interactor.SelectedPanel.ShowOutline();
            interactor.SelectedPanel.UpdateOutlines();
        }

        // Selection, dragging and the F5/F6 seam keys are paused while the scissors tool is
        // selected or the rotation knob is being dragged.
        if (!fabricScissors.Selected && !PatternRotationKnob.Instance.IsDragging)
        {
            HandleSelectionAndDrag();
            interactor.RunDrag();

            if (Input.GetKeyDown(KeyCode.F5))
            {
                ShowHideSeamAllowance(true);
            }
            else if (Input.GetKeyDown(KeyCode.F6))
            {
                ShowHideSeamAllowance(false);
            }
        }

        // Each key press moves the camera target by 0.5, clamped by ClampCamTargetX.
        if (InputReader.LeftKeyDown)
        {
            PanLeft();
        }
        else if (InputReader.RightKeyDown)
        {
            PanRight();
        }
        // The Lerp gives an ease-out. The MoveTowards adds a constant 0.1 units per second so the
        // camera actually arrives instead of creeping up forever.
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _camTargetPos, Time.deltaTime * 3f);
        Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, _camTargetPos, Time.deltaTime * 0.1f);

        // Runs after the camera target is final for the frame, because the unroll target reads
        // _camTargetPos.
        UpdateFabricUnroll();
    }

    private void HandleSelectionAndDrag()
    {
        if (InputReader.LeftMouseDown)
        {
            interactor.HandleMouseDown();
        }

        // Right-click sends the hovered panel back to the inventory unless the sidebar is not
        // interactable or the panel is being cut.
        if (InputReader.RightMouseDown
            && interactor.TryGetHoveredPanel(out var clickPanel)
            && SidebarInventory.Instance.Interactable && !clickPanel.beingCut)
        {
            StartCoroutine(ReturnToInventoryAnimation(clickPanel));
        }

        if (InputReader.LeftMouseUp)
        {
            // On release the panel is flattened to z 0 and tagged with the fabric it lies on.
            // UpdateDisplayedFabric and the discard slide use that tag to show and move panels
            // with their fabric. ReorderPanels then lifts it above the rest.
            if (interactor.SelectedPanel != null && interactor.SelectedPanel.IsWorld3D)
            {
                interactor.SelectedPanel.PatternRenderer.transform.position =
                    interactor.SelectedPanel.PatternRenderer.transform.position.WithZ(0);
                interactor.SelectedPanel.lastPlacedOn = GetCurrentDisplayedFabricPiece();

                ReorderPanels(interactor.SelectedPanel);
                PatternRotationKnob.Instance.Select(interactor.SelectedPanel);
            }

            // Stopped last, so the selected panel is still available to the steps above.
            interactor.StopDrag();
        }
    }

    // How much wider (in world units) the screen is than the design aspect,
    // measured at zero pan. Negative on wider-than-design aspect ratios.
    private float HalfWidthShortfall =>
        Camera.main.orthographicSize * (DesignViewAspect - Camera.main.aspect);

    // Keeps the camera target between a left bound and a right bound that
    // grows with the length of the fabric roll and the screen shortfall.
    private float ClampCamTargetX()
    {
        // HalfWidthShortfall is orthographic size * (design aspect - screen aspect), so it is
        // negative on wide screens. With size 1 at 16:9 it is about -0.356, minX stays 1, and for
        // a roll of length 3 with maximum 2, maxX = 2 - 0.356 = 1.644.
        float minX = Mathf.Min(1f, 1f - HalfWidthShortfall);
        float maxX = Mathf.Clamp(_fabricTotalLength - 1f, 1f, maximumFabricLength) + HalfWidthShortfall;
        // Taking Max keeps the range non-empty. With fabric length 1 at 16:9, maxX is 0.644, so
        // the target is pinned at minX 1.
        return Mathf.Clamp(_camTargetPos.x, minX, Mathf.Max(minX, maxX));
    }

    public void PanRight()
    {
        float prev = _camTargetPos.x;
        _camTargetPos.x += 0.5f;
        _camTargetPos.x = ClampCamTargetX();
        // The sound plays only if the clamp let the target move, so pressing at the right bound is
        // silent.
        if (!Mathf.Approximately(prev, _camTargetPos.x))
            SoundController.Instance.fabricRolloutExtraCuttingroom.Play();
    }

    public void PanLeft()
    {
        _camTargetPos.x -= 0.5f;
        _camTargetPos.x = ClampCamTargetX();
    }
    
    private void ReorderPanels(PatternPanel lastDroppedPanel)
    {
        // Sorts a copy, so the dress's own panel order is untouched.
        var panels = new List<PatternPanel>(GameManager.Instance.activeDress.PanelPieces);
        panels.Sort((x, y) =>
        {
            // Sorts by z ascending. The ×10000 and truncation to int make z differences below
            // 0.0001 compare as equal.
            return (int)(x.PatternRenderer.transform.position.z * 10000f - y.PatternRenderer.transform.position.z * 10000f);
        });

        // The index runs over the full list, including 2D panels, so skipped panels leave gaps in
        // the spacing.
        for (int i = 0; i < GameManager.Instance.activeDress.PanelPieces.Count; i++)
        {
            var panel = panels[i];
            
            if (!panel.IsWorld3D)
            {
                continue;
            }

            if (panel == lastDroppedPanel)
            {
                panel.PatternRenderer.transform.position = panel.PatternRenderer.transform.position.WithZ(-0.01f);
                continue;
            }
            
            // Panel i gets z = -lerp(0.009, 0, i / count). With 4 panels that gives -0.009,
            // -0.00675, -0.0045 and -0.00225, keeping the sorted order. The dropped panel's -0.01
            // is below them all.
            float amount = Mathf.Lerp(0.009f, 0.0f, i / (float)GameManager.Instance.activeDress.PanelPieces.Count);
            panel.PatternRenderer.transform.position = panel.PatternRenderer.transform.position.WithZ(-amount);
        }
    }

    /// <summary>
    /// Coroutine that animates a panel being returned to the inventory - moving it off the right side of the screen.
    /// </summary>
    private IEnumerator ReturnToInventoryAnimation(PatternPanel panel)
    {
        // A panel mid-cut stays where it is.
        if (panel.beingCut) yield break;
        SoundController.Instance.fabricGrab.Play();
        if (panel == interactor.SelectedPanel)
        {
            // Clears the selection so the outline and knob don't stay on a panel that is leaving.
            interactor.ClearSelection();
        }
        // Flies to a quarter of a screen beyond the right edge (viewport x 1.25). Only this x
        // tween is awaited; the y jitter and z lift share its 0.3 s duration.
        var tw = Tween.PositionX(panel.WorldObj.transform, Camera.main.ViewportToWorldPoint(new Vector3(1.25f, 0.5f, 0f)).x, 0.3f, Ease.InBack);

        Tween.PositionY(panel.WorldObj.transform, panel.WorldObj.transform.position.y + UnityEngine.Random.Range(-0.2f, 0.2f), 0.3f, Ease.InCubic);
        Tween.PositionZ(panel.WorldObj.transform, panel.WorldObj.transform.position.z - 0.2f, 0.3f, Ease.InQuad);

        while (tw.isAlive)
            yield return null;

        SoundController.Instance.fabricDrop.Play();

        // Once off screen it becomes a 2D item and forgets its fabric, so UpdateDisplayedFabric no
        // longer shows it.
        panel.ShowRepresentation2D();
        panel.lastPlacedOn = null;
    }

    /// <summary>
    /// Handles the cut splitting. Draw the cutting, create the new cut pieces and offset them to a good position
    /// </summary>
    private IEnumerator CutFabricRoutine(PatternPanel piece)
    {
        // Does nothing for 2D panels, overlapping panels or panels already being cut.
        if (piece.IsWorld3D && !piece.IsOverlapping && !piece.beingCut)
        {
            // Recutting a panel first removes its old cutout, so each panel has at most one.
            if (piece.HasBeenCut && piece.cutOutPiece != null)
            {
                CutOutPieces.Remove(piece.cutOutPiece);
                Destroy(piece.cutOutPiece.gameObject);
                piece.cutOutPiece = null;
            }

            // Scene changes stay blocked until the counter drops back to zero, so several cuts can
            // run at once.
            GameManager.Instance.allowSceneChange = false;
            piece.beingCut = true;
            piecesBeingCut++;

            // Each cut gets its own scissors clone, unlike the discard, which moves the shared
            // scissors3d object.
            GameObject scissors = Instantiate(scissors3d);
            scissors.gameObject.SetActive(true);
            GameObject cutout = new GameObject("Cutout");

            // The trail follows the moving "Cutout" object and draws the cut line behind the
            // scissors.
            TrailRenderer tr = cutout.AddComponent<TrailRenderer>();

            // The fabric is recorded when the cut starts.
            piece.state.fabric = GetCurrentDisplayedFabricPiece().fabric;
            piece.state.cutoutActive = true;

            tr.widthMultiplier = 0.015f;
            tr.minVertexDistance = 0.0012f;
            tr.startColor = tr.endColor = cutLineColour;
            tr.material = cutLineMaterial;
            tr.textureMode = LineTextureMode.Static;

            Vector2[] path = piece.ColliderPoints;

            // Starting at the last outline point makes the walk last → 0 → 1 → … → last, closing
            // the loop.
            cutout.transform.position = piece.PatternRenderer.transform.TransformPoint(path[path.Length - 1]);

            for (int i = 0; i < path.Length; i++)
            {
                SoundController.Instance.scissorsSound.Play();
                Vector3 prevPos = cutout.transform.position;
                Vector3 newPos = piece.PatternRenderer.transform.TransformPoint(path[i]);

                Vector3 moveVector = newPos - prevPos;
                // Segment duration is distance / cutSpeed, e.g. 0.3 units at speed 0.6 take 0.5 s.
                float time = moveVector.magnitude / cutSpeed;
                float t = 0;

                while (t < time)
                {
                    cutout.transform.position = Vector3.Lerp(prevPos, newPos, t / time);

                    scissors.transform.position = cutout.transform.position;

                    Quaternion targetRot = Quaternion.LookRotation(moveVector, -Vector3.forward);
                    scissors.transform.rotation = Quaternion.RotateTowards(scissors.transform.rotation, Quaternion.LookRotation(moveVector, -Vector3.forward), 720 * Time.deltaTime);

                    // While the scissors are more than 10° off their heading, t loses and then
                    // gains one frame's time, so progress halts at corners until the scissors turn
                    // at 720°/s.
                    if (Quaternion.Angle(targetRot, scissors.transform.rotation) > 10)
                    {
                        // fewer sharp angles = faster
                        t -= Time.deltaTime * 1f;
                    }

                    t += Time.deltaTime;

                    yield return null;
                }

                // Snaps to the exact point so rounding in the loop doesn't build up over segments.
                cutout.transform.position = newPos;
            }

            scissors.gameObject.SetActive(false);
            // The short wait leaves the finished trail visible before it is destroyed.
            yield return new WaitForSeconds(0.25f);
            Destroy(cutout);

            // UVs are taken against the fabric transform before the panel is cut out. The cut pose
            // is then stored, and CreateCutoutFromState uses it to rebuild cutouts later.
            piece.UpdateUVs(fabric.transform);

            piece.CutOutWithMaterial();

            piece.state.cutPos = piece.WorldObj.transform.position;
            piece.state.cutRotation = piece.WorldObj.transform.rotation;

            // The clone joins _cutOutPieces inside SetupCutout.
            piece.cutOutPiece = CreateCutoutFromPanel(piece, GetCurrentDisplayedFabricPiece());
            
            piece.SetGrainQuality();

            Destroy(scissors.gameObject);

            piece.beingCut = false;
            piecesBeingCut--;

            // Only the last cut to finish allows scene changes again.
            if (piecesBeingCut <= 0)
            {
                GameManager.Instance.allowSceneChange = true;
            }

            // Shows the grain quality that SetGrainQuality just computed, as a 2 s popup on the
            // cutout.
            GameManager.Instance.ShowPopupLabel(piece.cutOutPiece.gameObject,
                LocalizedContent.Format(UiTemplates.GrainQuality, piece.state.grainQuality), 2f);

            SidebarPanel.Instance.UpdateScores();
        }
    }

    /// <summary>
    /// Public 'external call' to cut out a colliding region given by the piece given
    /// </summary>
    /// <param name="piece"></param>
    public void CutOutFabric(PatternPanel piece)
    {
        // Checks ownership of any fabric, not the displayed piece.
        if (!HasFabricPiece)
        {
            Debug.Log("No fabric piece, so early out fabric cutting");
            return;
        }

        // The knob is hidden before the cut starts.
        PatternRotationKnob.Instance.Hide();
        StartCoroutine(CutFabricRoutine(piece));
    }

    /// <summary>
    /// Number of CutFabricRoutine runs in progress; discards don't change it.
    /// </summary>
    private int piecesBeingCut = 0;

    private bool BusyCutting => piecesBeingCut > 0;

    public void DiscardFabricSlice(float cutWorldX, bool fromBottom)
    {
        // A discard is refused while any cut runs. fromBottom picks the scissors' direction.
        if (BusyCutting)
        {
            return;
        }

        StartCoroutine(DiscardFabricSliceAnim(cutWorldX, fromBottom));
    }

    // Cuts the fabric at cutWorldX and slides the remaining fabric left over
    // the discarded part. Cut pieces still sitting on the fabric play the
    // usual "return to inventory" animation first.
    // fromBottom sets the direction in which the scissors cut.
    private IEnumerator DiscardFabricSliceAnim(float cutWorldX, bool fromBottom)
    {
        // Scene changes are blocked for the whole animation, and each exit path sets them back.
        GameManager.Instance.allowSceneChange = false;

        // Length from the fabric's start to the cut, e.g. start 0 and cut at 0.8 give 0.8. Zero or
        // negative aborts.
        float discardLength = cutWorldX - fabricUsageCounter.FabricStartOffset;
        if (discardLength <= 0f)
        {
            GameManager.Instance.allowSceneChange = true;
            yield break;
        }

        // Hides the player's scissors tool during the animation.
        fabricScissors.HideForCut(true);
        if (GameManager.Instance.activeDress != null)
        {
            bool sent = false;
            // Cut panels still on the fabric fly back one at a time; each return is awaited, about
            // 0.3 s each.
            foreach (var piece in GameManager.Instance.activeDress.PanelPieces)
            {
                if (piece.HasBeenCut && piece.IsWorld3D && piece.PatternRenderer.gameObject.activeSelf)
                {
                    yield return StartCoroutine(ReturnToInventoryAnimation(piece));
                    sent = true;
                }
            }

            if (sent)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }

        scissors3d.gameObject.SetActive(true);

        SoundController.Instance.discardStartSound.Play();

        // At the cut x, the scissors go from the bottom edge to the top edge, or the reverse when
        // fromBottom is false.
        Vector3 prevPos = fabric.transform.position.WithY(-fabricHeight / 2f).WithX(cutWorldX);
        Vector3 newPos = fabric.transform.position.WithY(fabricHeight / 2f).WithX(cutWorldX);

        if (!fromBottom)
        {
            (prevPos, newPos) = (newPos, prevPos);
        }

        Vector3 moveVector = newPos - prevPos;
        float time = moveVector.magnitude / cutSpeed;
        float t = 0;

        while (t < time)
        {
            scissors3d.transform.position = Vector3.Lerp(prevPos, newPos, t / time);

            // Shouldn't be required, but it makes the scissor rotation smoother for some reason
            Quaternion targetRot = Quaternion.LookRotation(moveVector, -Vector3.forward);
            // While more than 3° off the heading, the scissors turn at 1080°/s and progress runs
            // at half speed.
            if (Quaternion.Angle(targetRot, scissors3d.transform.rotation) > 3)
            {
                scissors3d.transform.rotation = Quaternion.RotateTowards(
                    scissors3d.transform.rotation, targetRot, 1080 * Time.deltaTime);
                t -= Time.deltaTime * 0.5f;
            }

            t += Time.deltaTime;
            yield return null;
        }

        scissors3d.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.15f);

        fabricUsageCounter.HideCutPreview();

        // The camera target moves left by the same amount the fabric slides, so the view follows,
        // and is then clamped.
        _camTargetPos.x -= discardLength;
        _camTargetPos.x = ClampCamTargetX();

        yield return SlideFabricAfterDiscard(cutWorldX, discardLength);

        SoundController.Instance.discardEndSound.Play();

        fabricScissors.HideForCut(false);
        fabricScissors.ActivateScissors(false);
        GameManager.Instance.allowSceneChange = true;
    }

    // Slides fabric roll, remaining cutouts and remaining panels left, drops cutouts that slid off the fabric and rebuilds the roll sizes.
    // If cuts are discarded to the point where fabric length is 0, we remove the fabric from the inventory
    private IEnumerator SlideFabricAfterDiscard(float cutWorldX, float discardLength)
    {
        // Unrolling is paused so UpdateFabricUnroll does not move the edge marker while the slide
        // moves it by hand.
        _unrolling = false;
        FabricPiece discarded = GetCurrentDisplayedFabricPiece();

        // Cutouts from this piece, and uncut panels placed on it, move with the fabric. Cut panels
        // were already sent back.
        var slidingCutouts = _cutOutPieces.FindAll(p => p.cutOutFrom == discarded);

        var uncutPanels = new List<PatternPanel>();
        if (GameManager.Instance.activeDress != null && GameManager.Instance.activeDress)
        {
            foreach (var panel in GameManager.Instance.activeDress.PanelPieces)
            {
                if (panel.lastPlacedOn != null && panel.lastPlacedOn == discarded && !panel.HasBeenCut)
                {
                    uncutPanels.Add(panel);
                }
            }
        }

        fabricPieceLengthObscureLeft.SetActive(true);
        fabricPieceLengthObscureLeft.transform.position =
            fabricPieceLengthObscureLeft.transform.position.WithX(cutWorldX);

        float moved = 0f;
        while (moved < discardLength)
        {
            // Each step is capped so the total moved equals discardLength exactly. At speed 3 and
            // 60 fps that is 0.05 per frame, about 16 frames for 0.8.
            float step = Mathf.Min(discardSlideSpeed * Time.deltaTime, discardLength - moved);
            Vector3 dx = new Vector3(-step, 0f, 0f);

            foreach (var c in slidingCutouts)
            {
                c.transform.position += dx;
            }

            foreach (var p in uncutPanels)
            {
                p.PatternRenderer.transform.position += dx;
            }

            fabricPieceLengthObscureLeft.transform.position += dx;
            fabricPieceLengthObscure.position += dx;
            fabricRollRenderer.transform.position += dx;

            moved += step;
            yield return null;
        }

        // Cutouts whose right edge ended left of the fabric start are removed. Their state is
        // marked inactive so RecreateAllCutouts won't rebuild them, and the owning panel's link is
        // cleared. Cutouts that remain store their new position as the cut position.
        float fabricLeft = fabricUsageCounter.FabricStartOffset;
        foreach (var cutout in slidingCutouts)
        {
            if (cutout.PieceRenderer.bounds.max.x < fabricLeft)
            {
                cutout.sourceState.cutoutActive = false;
                if (GameManager.Instance.activeDress != null)
                {
                    foreach (var panel in GameManager.Instance.activeDress.PanelPieces)
                    {
                        if (panel.cutOutPiece == cutout)
                        {
                            panel.cutOutPiece = null;
                            break;
                        }
                    }
                }

                _cutOutPieces.Remove(cutout);
                Destroy(cutout.gameObject);
            }
            else
            {
                cutout.sourceState.cutPos = cutout.transform.position;
            }
        }

        fabricPieceLengthObscureLeft.SetActive(false);

        discarded.length -= discardLength;

        // Below 0.05 the piece counts as used up: its uncut panels go back to 2D, it leaves the
        // owned list, and UpdateDisplayedFabric falls back to another owned piece or the empty
        // state.
        if (discarded.length < 0.05f)
        {
            foreach (var panel in uncutPanels)
            {
                panel.ShowRepresentation2D();
            }
            
            PlayerProgress.Current.ownedFabricPieces.Remove(discarded);
            UpdateDisplayedFabric();
            yield break;
        }

        fabricTitleText.text = LocalizedContent.Format(UiTemplates.FabricTitle, discarded.fabric.PrettyName, discarded.length);
        // The extents shrink by the same amount. Setting the target to the current extent lets the
        // unroll resume from there and grow again.
        _fabricTotalLength = _fabricTotalLength - discardLength;
        _unrollCurrentExtent = Mathf.Max(0f, _unrollCurrentExtent - discardLength);
        _unrollTargetExtent = _unrollCurrentExtent;
        // Same base-scale formula as in UpdateDisplayedFabric.
        _rollBaseScale = Mathf.Clamp(0.1f + _fabricTotalLength * 0.05f, 0.1f, 0.5f);
        _unrolling = true;

        SidebarInventory.Instance.RefreshFabrics();
    }

    /// <summary>
    /// Called by a CutoutPatternPiece when it's no longer needed (parent pattern piece was deleted).
    /// </summary>
    public void RemoveCutout(CutoutPatternPiece piece)
    {
        // Drops the cutout from the shared list before destroying it, so the list holds no
        // destroyed entries.
        _cutOutPieces.Remove(piece);
        Destroy(piece.gameObject);
    }

    /// <summary>
    /// Returns the fabric piece currently displayed in the cutting room, for outside use
    /// </summary>
    public FabricPiece GetCurrentDisplayedFabricPiece()
    {
        var owned = PlayerProgress.Current.ownedFabricPieces;

        if (owned.Count == 0)
        {
            return null;
        }

        // Falls back to the first owned piece when the displayed one is null or no longer owned,
        // and stores that choice.
        if (!owned.Contains(_displayedFabricPiece))
        {
            _displayedFabricPiece = owned[0];
        }

        return _displayedFabricPiece;
    }
    
    /// <summary>
    /// Amount displayed in the fabric roll
    /// </summary>
    public float GetCurrentDisplayedFabricPieceRolloutLength()
    {
        return _unrollCurrentExtent;
    }
    
    /// <summary>
    /// Sets the pattern piece 'seam allowance' visible/invisible
    /// </summary>
    /// <param name="show"></param>
    public void ShowHideSeamAllowance(bool show)
    {
        // Stores the state so the next toggle flips from it.
        _seamAllowanceVisible = show;

        if (GameManager.Instance.activeDress != null)
        {
            foreach (var panelPiece in GameManager.Instance.activeDress.PanelPieces)
            {
                panelPiece.ShowSeamAllowance(show);
            }
        }
        
        // The two icons are always set opposite to each other.
        showSeamAllowanceImage.enabled = _seamAllowanceVisible;
        hideSeamAllowanceImage.enabled = !_seamAllowanceVisible;
    }
    
    public void ToggleSeamAllowance()
    {
        _seamAllowanceVisible = !_seamAllowanceVisible;
        ShowHideSeamAllowance(_seamAllowanceVisible);
    }

    /// <summary>
    /// Button press callback for UI button. Selects sidebar inventory and moves to fabric page.
    /// </summary>
    public void ChangeFabricPieceClicked()
    {
        SidebarInventory.Instance.SetTab(SidebarInventory.Tab.Fabric);
    }

    public void RefreshBottomPanel()
    {
        // The bottom panel hides while the scissors tool is selected; the discard button appears
        // only when some fabric is owned.
        bottomPanel.SetActive(!fabricScissors.Selected);

        discardFabricButton.SetActive(PlayerProgress.Current.ownedFabricPieces.Count > 0);
    }

    /// <summary>
    /// Refreshes displayed fabric text and material, account for any structural changes
    /// </summary>
    public void UpdateDisplayedFabric()
    {
        // With nothing owned, the fabric and roll are hidden and the method stops before reading
        // any piece.
        if (PlayerProgress.Current.ownedFabricPieces.Count == 0)
        {
            fabricRenderer.gameObject.SetActive(false);
            fabricRollRenderer.gameObject.SetActive(false);
            fabricTitleText.text = "No Owned Fabrics!";
            RefreshBottomPanel();
            return;
        }

        fabricPieceLengthObscureLeft.SetActive(false);
        // Changing fabric is offered only with more than one owned piece.
        changeFabricButton.gameObject.SetActive(PlayerProgress.Current.ownedFabricPieces.Count > 1);
        RefreshBottomPanel();
        fabricRenderer.gameObject.SetActive(true);
        fabricRollRenderer.gameObject.SetActive(true);

        FabricPiece currentFabricPiece = GetCurrentDisplayedFabricPiece();
        
        fabricTitleText.text = LocalizedContent.Format(UiTemplates.FabricTitle, currentFabricPiece.fabric.PrettyName, currentFabricPiece.length);
        RefreshTags(currentFabricPiece.fabric);

        // The quad is always built at the maximum length; shorter fabric is covered by the
        // obscuring edge.
        fabricRenderer.GetComponent<MeshFilter>().mesh = MeshHelpers.BuildFabricQuad(maximumFabricLength, fabricHeight);

        fabricRenderer.material.CopyMatchingPropertiesFromMaterial(currentFabricPiece.fabric.material);
        // The mask's texture scale is the inverse of the quad size, with defaults (0.5, about
        // 0.77).
        fabricRenderer.material.SetTextureScale("_PatternMask", new Vector2((1.0f / maximumFabricLength), 1.0f / fabricHeight));
        fabricRollRenderer.material.CopyMatchingPropertiesFromMaterial(currentFabricPiece.fabric.material);

        // Cutouts from other pieces are hidden, not destroyed, so switching back shows them again.
        foreach (var c in _cutOutPieces)
        {
            c.gameObject.SetActive(c.cutOutFrom == currentFabricPiece);
        }

        SoundController.Instance.fabricRolloutCuttingroom.Play();

        // A default Bounds sits at the origin with zero size, so encapsulating keeps x 0 inside.
        // Panels at x 0.5–1.2 give centre 0.6 and extents 0.6, so the unroll starts at 1.2.
        Bounds startBounds = new Bounds();
        if (GameManager.Instance.activeDress)
        {
            foreach (var panel in GameManager.Instance.activeDress.PanelPieces)
            {
                // Panels placed on another piece are hidden, and panels on this piece are shown
                // unless already on the mannequin. Panels never placed are left as they are.
                if (panel.lastPlacedOn != null && panel.lastPlacedOn != currentFabricPiece)
                {
                    panel.ShowWorldObj(false);
                }
                else if (panel.lastPlacedOn != null && panel.lastPlacedOn == currentFabricPiece)
                {
                    if (!panel.VisibleOnMannequin)
                    {
                        panel.ShowWorldObj(true);
                        startBounds.Encapsulate(panel.PatternRenderer.bounds);
                    }
                }
            }
        }

        // Stops leftover tweens so they don't override the reset below.
        Tween.StopAll(fabricRollRenderer.transform);
        Tween.StopAll(fabricPieceLengthObscure.transform);

        _fabricTotalLength = currentFabricPiece.length;
        _rollBaseScale = Mathf.Clamp(0.1f + _fabricTotalLength * 0.05f, 0.1f, 0.5f);
        fabricRollRenderer.gameObject.SetActive(_fabricTotalLength > 0);

        // The roll's albedo and normal x scale are multiplied by half the base scale, both based
        // on the albedo's current scale.
        var rollAlbedo = fabricRollRenderer.material.GetTextureScale("_Albedo");
        fabricRollRenderer.material.SetTextureScale("_Albedo", new Vector2(rollAlbedo.x * _rollBaseScale * 0.5f, rollAlbedo.y));
        fabricRollRenderer.material.SetTextureScale("_Normal", new Vector2(rollAlbedo.x * _rollBaseScale * 0.5f, rollAlbedo.y));

        _unrollCurrentExtent = startBounds.extents.x + startBounds.center.x;
        // A target of 0 lets UpdateFabricUnroll raise it to the settled edge from the next frame.
        _unrollTargetExtent = 0;
        _unrolling = true;
        
        fabricPieceLengthObscure.transform.localPosition = Vector3.zero;
        // The roll restarts at x 0 at full thickness; UpdateRollVisual takes over once unrolling
        // runs.
        fabricRollRenderer.transform.position = _fabricRollEndPos.WithX(0).WithZ(-_rollBaseScale * 0.5f + 0.1f);
        fabricRollRenderer.transform.localScale = new Vector3(_rollBaseScale, 1, _rollBaseScale);
        fabricRollRenderer.transform.rotation = Quaternion.identity;

        // Each fabric change recentres the camera target.
        _camTargetPos = cameraPos.position;

        SidebarInventory.Instance.RefreshFabrics();
    }

    // Each frame: figure out how far the unroll needs to go (based on the
    // camera target and cutout layout), smoothly drive the visible extent
    // toward that target, then sync the roll visual to it.
    // Extent only ever grows here - shrinking is reserved for the discard
    // animation.
    private void UpdateFabricUnroll()
    {
        if (!_unrolling)
        {
            return;
        }

        // The target is the largest of the camera's view edge, the cutout extent and min(2,
        // length), capped at min(length, maximum). For length 3, maximum 2, target x 1 and
        // shortfall -0.356, cameraEdge is 2.556, so the settled edge is 2.
        float cameraEdge = _camTargetPos.x + 1.2f - HalfWidthShortfall;
        float cutoutEdge = Mathf.Max(0f, fabricUsageCounter.GetCutoutBoundsLength());
        float minimumEdge = Mathf.Min(2f, _fabricTotalLength);
        float maximumEdge = Mathf.Min(_fabricTotalLength, maximumFabricLength);
        float settledEdge = Mathf.Min(Mathf.Max(cameraEdge, cutoutEdge, minimumEdge), maximumEdge);
        _unrollTargetExtent = Mathf.Max(_unrollTargetExtent, settledEdge);

        // Eases the visible extent toward the target using rollSpeed as the carried velocity.
        _unrollCurrentExtent = Mathf.SmoothDamp(
            _unrollCurrentExtent, _unrollTargetExtent, ref rollSpeed, unrollSpeed);

        // Only the upward speed is capped.
        if (rollSpeed > 2f)
        {
            rollSpeed = 2f;
        }

        // The obscuring edge follows the visible extent, which also moves the right bound
        // OnPanelDropped uses.
        fabricPieceLengthObscure.transform.localPosition = new Vector3(_unrollCurrentExtent, 0f, 0f);
        UpdateRollVisual();
    }

    private void UpdateRollVisual()
    {
        float remaining = _fabricTotalLength - _unrollCurrentExtent;
        // With 0.01 or less left on the roll, the roll is hidden.
        if (remaining <= 0.01f)
        {
            fabricRollRenderer.gameObject.SetActive(false);
            return;
        }

        fabricRollRenderer.gameObject.SetActive(true);

        // Roll shrinks as fabric is used up and turns as it unrolls.
        float t = remaining / _fabricTotalLength;
        // t is the fraction still rolled up. Length 3, extent 2 and base 0.25 give t ≈ 0.333 and
        // scale 0.1 + 0.15 × 0.333 = 0.15.
        float scale = Mathf.Lerp(0.1f, _rollBaseScale, t);

        // The z offset moves with half the current scale, like the initial placement in
        // UpdateDisplayedFabric.
        float zOffset = -scale * 0.5f + 0.1f;

        fabricRollRenderer.transform.position =
            _fabricRollEndPos.WithX(_unrollCurrentExtent + fabric.transform.position.x).WithZ(zOffset);
        fabricRollRenderer.transform.localScale = new Vector3(scale, 1f, scale);

        // Turns 480° per π·scale of unrolled length; the 0.01 floor keeps the division away from
        // zero.
        float circumference = Mathf.Max(Mathf.PI * scale, 0.01f);
        float rotY = (_unrollCurrentExtent / circumference) * 480f;
        fabricRollRenderer.transform.localRotation = Quaternion.Euler(0f, -rotY, 0f);
    }

    private CutoutPatternPiece CreateCutoutFromPanel(PatternPanel panel, FabricPiece fabricPiece)
    {
        // Clones the panel's renderer object under the fabric, keeping its world pose. The mesh is
        // instantiated so the cutout has its own copy.
        GameObject go = Instantiate(panel.PatternRenderer.gameObject, fabric.transform, true);
        return SetupCutout(go, Instantiate(panel.PatternMesh), fabricPiece, panel.state);
    }

    private CutoutPatternPiece CreateCutoutFromState(PanelState state, PatternPanelDefinition definition,
        FabricPiece fabricPiece, Measurements measurements, GarmentComponent.Type garmentType)
    {
        // Used for dresses other than the active one. The mesh is rebuilt from the panel
        // definition and measurements and placed at the stored cut pose.
        GameObject go = new GameObject("Cutout");
        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>();
        // Parented without keeping world pose; the stored world position and rotation are applied
        // right after.
        go.transform.SetParent(fabric.transform, false);
        go.transform.position = state.cutPos;
        go.transform.rotation = state.cutRotation;

        if (definition.mannequinMesh == null)
        {
            print(definition.LocalizedPrettyName);
        }
        
        Mesh cutMesh = MeshHelpers.GeneratePatternMesh(definition.mannequinMesh, measurements, garmentType);
        cutMesh.name = definition.mannequinMesh.name + " pattern";
        // Seam allowance is added to the generated mesh before it becomes the cutout shape.
        MeshHelpers.ExtendMeshWithSeamAllowance(cutMesh);
        

        return SetupCutout(go, cutMesh, fabricPiece, state);
    }

    private CutoutPatternPiece SetupCutout(GameObject go, Mesh mesh, FabricPiece fabricPiece, PanelState sourceState)
    {
        // Puts every cutout on the "Cutout" layer.
        go.layer = LayerMask.NameToLayer("Cutout");

        MeshRenderer pieceRenderer = go.GetComponent<MeshRenderer>();
        // Each cutout shares the one cutout material.
        pieceRenderer.sharedMaterial = cutoutMaterial;

        MeshFilter pieceFilter = go.GetComponent<MeshFilter>();
        pieceFilter.sharedMesh = mesh;

        // Copies of a pattern renderer may already carry a collider.
        if (!go.GetComponent<PolygonCollider2D>())
        {
            go.AddComponent<PolygonCollider2D>();
        }
        // Rebuilds the 2D collider from the mesh now assigned to the filter.
        SetPolygonCollider3D.UpdatePolygonCollider2D(pieceFilter);

        CutoutPatternPiece piece = go.AddComponent<CutoutPatternPiece>();
        piece.cutOutFrom = fabricPiece;
        piece.PieceRenderer = pieceRenderer;
        piece.sourceState = sourceState;
        // Every cutout, from either creation path, is registered here.
        _cutOutPieces.Add(piece);

        return piece;
    }

    private void ClearAllCutouts()
    {
        foreach (var c in _cutOutPieces)
        {
            // Entries that Unity has already destroyed compare as null and are skipped.
            if (c != null)
            {
                Destroy(c.gameObject);
            }
        }

        _cutOutPieces.Clear();
        // Panel links are cleared so no panel points at a destroyed cutout.
        if (GameManager.Instance.activeDress != null)
        {
            foreach (var piece in GameManager.Instance.activeDress.PanelPieces)
            {
                piece.cutOutPiece = null;
            }
        }
    }

    /// <summary>
    /// The next entry to the cutting room then rebuilds all cutouts.
    /// </summary>
    public void MarkCutoutsDirty() { _cutoutsDirty = true; }

    /// <summary>
    /// Recreates all cutout pieces for all loaded designs (active, active commissions, and completed quests).
    /// Old pieces are cleared first, then rebuilt.
    /// </summary>
    private void RecreateAllCutouts()
    {
        ClearAllCutouts();

        if (GameManager.Instance.activeDress != null)
        {
            foreach (var piece in GameManager.Instance.activeDress.PanelPieces)
            {
                // Active-dress panels are cloned from their live renderers, and only when the
                // recorded fabric is still owned.
                if (piece.HasBeenCut && piece.state.cutoutActive)
                {
                    var fp = FindFabricPiece(piece.state.fabric);
                    if (fp != null)
                        piece.cutOutPiece = CreateCutoutFromPanel(piece, fp);
                }
            }
        }

        var pp = PlayerProgress.Current;
        var currentQuest = pp.currentQuestState;

        foreach (var qa in pp.activeCommissions)
        {
            // The current quest's commission is skipped in this loop.
            if (qa == currentQuest) continue;
            RecreateCutoutsForDressState(qa.dress);
        }

        foreach (var qf in pp.completedQuests)
        {
            RecreateCutoutsForDressState(qf.dress);
        }
    }

    private void RecreateCutoutsForDressState(DressState dress)
    {
        // Dresses with no panel states are skipped.
        if (dress == null || dress.panelStates == null) return;

        ForEachPanelState(dress, (panelState, definition, garmentType) =>
        {
            if (!panelState.hasBeenCut || !panelState.cutoutActive) return;
            var fp = FindFabricPiece(panelState.fabric);
            if (fp == null) return;
            CreateCutoutFromState(panelState, definition, fp, dress.measurements, garmentType);
        });
    }

    /// <summary>
    /// Returns the first owned piece made of this fabric, or null for a null fabric or none owned.
    /// </summary>
    private static FabricPiece FindFabricPiece(Fabric fabric)
    {
        if (fabric == null) return null;
        return PlayerProgress.Current.ownedFabricPieces.Find(fp => fp.fabric == fabric);
    }
    
    // Walks the panel states of a dress in component order, pairing each with its panel definition and garment type
    private static void ForEachPanelState(DressState dress, Action<PanelState, PatternPanelDefinition, GarmentComponent.Type> callback)
    {
        // One index runs across components in the order bodice, skirt, collar, sleeve; collar and
        // sleeve are optional. With 3 bodice and 2 skirt panels, states 0–2 go to the bodice and
        // 3–4 to the skirt. Definitions past the end of the state list are skipped.
        int stateIndex = 0;
        foreach (var def in dress.bodiceDefinition.GetVariant(dress.bodiceVariant).panels)
        {
            if (stateIndex < dress.panelStates.Count) callback(dress.panelStates[stateIndex], def, GarmentComponent.Type.Bodice);
            stateIndex++;
        }

        foreach (var def in dress.skirtDefinition.GetVariant(dress.skirtVariant).panels)
        {
            if (stateIndex < dress.panelStates.Count) callback(dress.panelStates[stateIndex], def, GarmentComponent.Type.Skirt);
            stateIndex++;
        }

        if (dress.collarDefinition != null)
        {
            foreach (var def in dress.collarDefinition.GetVariant(dress.collarVariant).panels)
            {
                if (stateIndex < dress.panelStates.Count) callback(dress.panelStates[stateIndex], def, GarmentComponent.Type.Collar);
                stateIndex++;
            }
        }

        if (dress.sleeveDefinition != null)
        {
            foreach (var def in dress.sleeveDefinition.GetVariant(dress.sleeveVariant).panels)
            {
                if (stateIndex < dress.panelStates.Count) callback(dress.panelStates[stateIndex], def, GarmentComponent.Type.Sleeve);
                stateIndex++;
            }
        }
    }
    

    private void RefreshTags(Fabric fabric)
    {
        // Old tags are removed before the new set is built.
        foreach (var child in fabricTagHolder.transform.GetChildren())
        {
            child.gameObject.SmartDestroy();
        }

        List<RectTransform> createdTransforms = new List<RectTransform>();

        ShopTag mainTag = Instantiate(fabricTagPrefab, fabricTagHolder.transform);
        // The first tag always shows the fabric type, even when it has no name.
        mainTag.text.text = (fabric.fabricType.PrettyName ?? "");
        mainTag.tagBackground.color = mainTag.defaultColor;
        mainTag.gameObject.SetActive(true);

        createdTransforms.Add((RectTransform)mainTag.transform);

        foreach (var tag in fabric.tagWeights)
        {
            // Only tags with positive weight are shown, with the weight printed without decimals.
            if (tag.weight > 0)
            {
                ShopTag newTag = Instantiate(fabricTagPrefab, fabricTagHolder.transform);
                newTag.text.text = $"{tag.tag.PrettyName} {tag.weight:0}";
                newTag.tagBackground.color = mainTag.defaultColor;
                newTag.gameObject.SetActive(true);

                createdTransforms.Add((RectTransform)newTag.transform);
            }
        }

        // Forces the layout so GetLocalWidth returns the new tags' real widths.
        LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)fabricTagHolder);

        FlowLayoutGroup flowLayout = fabricTagHolder.GetComponent<FlowLayoutGroup>();

        LayoutElement targetElement = fabricTagHolder.GetComponent<LayoutElement>();

        // finalWidth starts as the width of all tags in one row, widths plus gaps.
        float finalWidth = (createdTransforms.Count - 1) * flowLayout.SpacingX;
        float currentWidth = 0f;

        foreach (var transform in createdTransforms)
        {
            finalWidth += transform.GetLocalWidth();
        }
        
        // Tags move from the end into a second row while it stays narrower than the first. Widths
        // 100, 60, 50, 40 with spacing 10 start at 280; moving 40 and 50 leaves 170, and 60 would
        // not fit, so preferredWidth becomes 171. With one tag the loop doesn't run and
        // preferredWidth keeps its old value.
        for (int i = createdTransforms.Count - 1; i > 0; i--)
        {
            float replacementWidth = createdTransforms[i].GetLocalWidth();

            if (currentWidth + replacementWidth < finalWidth - replacementWidth - flowLayout.SpacingX)
            {
                currentWidth += replacementWidth + flowLayout.SpacingX;
                finalWidth -= replacementWidth + flowLayout.SpacingX;
            }
            else
            {
                targetElement.preferredWidth = finalWidth + 1f;
                break;
            }
        }
    }
}
