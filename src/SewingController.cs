/*
 * Runs a sewing minigame in which the needle stays at the world origin and the fabric object moves
 * and turns beneath it. InitializeWith builds a vertex chain from the unstitched panel joins and
 * turns it into a 2D pattern line. It then builds the strip mesh for that line and places the
 * fabric so the line's first point sits under the needle. Each frame, Update reads input, rotates
 * the fabric about the origin, and feeds it along world +Z. It also drops a stitch every
 * stitchDistance of travel and scores that stitch by its distance to the pattern line. A stitch
 * past maxError calls Finish(false), whose coroutine rewinds to the last good stitch; reaching the
 * last pattern point calls Finish(true). The finished flag gates all per-frame work, and a
 * non-null currentJoins is what lets the sewing scene load.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Febucci.UI;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Yarn.Unity;

// holds the state of the currently sewn segment, when something is only non-null about
// sewing, it goes here instead of on GameManager

public class SewingController : Framework.SingletonBehaviour<SewingController>
{
    /// <summary>
    /// Hooks OnSceneChange so that each switch to the Sewing scene reconfigures the visible
    /// objects; base.Awake runs before the subscription.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        GameManager.Instance.OnSceneChange += OnSceneChange;
    }

    /// <summary>
    /// Scales how fast _movedDistance grows with fabric speed, and so how quickly the stitch click
    /// volume swings up and down.
    /// </summary>
    [UnityEngine.SerializeField]
    private float stitchVolumeFrequency = 1f;
    
    /// <summary>
    /// Lookup from ColorType to pattern-line colour, searched with First, so every colour a fabric
    /// uses needs an entry or InitializeWith throws.
    /// </summary>
    public System.Collections.Generic.List<ChevronColour> chevronColours = new System.Collections.Generic.List<ChevronColour>();

    /// <summary>
    /// Fabric-local distance the needle must travel between two stitch click sounds.
    /// </summary>
    [SerializeField]
    private float stitchSoundDistance;

    [SerializeField]
    private Transform accuracyDial;

    /// <summary>
    /// Dial angle in degrees when the normalized offset in UpdateAccuracyDial reaches plus or minus
    /// one.
    /// </summary>
    [SerializeField] private float accuracyFailAngle;
    /// <summary>
    /// Error beyond tolerance at which a stitch fails; it also scales the score. With tolerance
    /// 0.002 and maxError 0.01, a stitch 0.007 off has error 0.005 and scores (1 - 0.5)^2 = 0.25.
    /// </summary>
    public float maxError;
    /// <summary>
    /// Percentage points taken off AverageAccuracy for each failed stitch in the current attempt.
    /// </summary>
    [SerializeField] private float mistakePenalty = 10f;
    
    [SerializeField]
    private MeshRenderer accuracyLight;

    /// <summary>
    /// Distance from the line that counts as error-free; it is also half the strip mesh width, and
    /// the dead zone for the assist and the green light.
    /// </summary>
    public float tolerance;
    public SewingHand hand;
    public Animator machineAnimator;
    [SerializeField] private SewingSpeedControl speedControl;
    [SerializeField] private TextMeshPro envelopeText;
    public SewingSceneFabric fabric;
    
    // looking ahead this many edge segments when trying to choose which segment the
    // needle is on, to reduce the chances of it cutting corners
    [SerializeField] private int progressLookaheadSegments = 6;

    /// <summary>
    /// Fabric-local position where the last stitch check fired, stored with Y zeroed;
    /// ProcessStitching compares the needle against it.
    /// </summary>
    private Vector3 lastStitchPosition = -Vector3.one;

    // smooth needle progress: how far along the pattern line we've sewn, for the
    // stitched-line colour. computed per frame (and nearest-point projection) rather
    // than accumulated per physics step, so it stays fluid.
    private int patternProgressSeg;
    private float patternProgressT; // 0..1 within patternProgressSeg
    /// <summary>
    /// Total 2D length of patternLine, recomputed by SetupPatternLine; a value of zero makes
    /// UpdatePatternProgress do nothing.
    /// </summary>
    private float seamLength;

    /// <summary>
    /// World units per second at a speed setting of one; it also normalizes the machine animation
    /// speed and the FOV blend.
    /// </summary>
    public float fabricSpeedMax = 0.05f;

    /// <summary>
    /// Stitch spacing in fabric-local units; the same distance to the last pattern point ends the
    /// segment successfully.
    /// </summary>
    public float
        stitchDistance;

    [Header("Polar Control Settings")]
    [SerializeField]
    private float rotationSensitivity = 1;

    /// <summary>
    /// Degrees per second applied per unit of keyboard rotation momentum.
    /// </summary>
    public float kbSensRotation;

    [Header("Sewing Assist")]
    [SerializeField] private float assistRotationGain = 400;
    [SerializeField] private float assistRotationMaxSpeed = 60;
    [SerializeField] private int assistSampleCount = 3;

    /// <summary>
    /// Queried by GetHandCenterPoint for the fabric point nearest the front-left corner.
    /// </summary>
    public MeshCollider fabricCollider;
    public Camera sewCamera;

    public MeshFilter patternLineMeshFilter;
    public MeshRenderer patternLineMeshRenderer;
    public LineRenderer StitchLineRenderer;
    
    /// <summary>
    /// Seam points in pattern space, in sewing order; x maps to fabric-local x and y maps to
    /// fabric-local z.
    /// </summary>
    private List<Vector2> patternLine = new();
    /// <summary>
    /// Fabric-local XZ of each accepted stitch, also fed to StitchLineRenderer as (x, y, 0).
    /// </summary>
    private List<Vector2> stitchLine = new();
    /// <summary>
    /// Ever-growing phase for the click volume sine, advanced by fabric speed rather than by time.
    /// </summary>
    private float _movedDistance;
    private Vector3 _lastStitchSoundPos;

    /// <summary>
    /// Mean per-stitch score as a percentage, minus the mistake penalty, floored at zero. Scores
    /// [1, 0.64] average 82; one mistake at penalty 10 gives 72. An empty list counts as 100.
    /// </summary>
    public float AverageAccuracy =>
        Mathf.Max(0, (accuracy.Count > 0 ? 100f * accuracy.Average() : 100f) - mistakePenalty * mistakes);

    /// <summary>
    /// Per-stitch scores in 0..1, cleared on each restart.
    /// </summary>
    private List<float> accuracy = new();

    /// <summary>
    /// Smoothed feed speed in world units per second; translation, animation, FOV and sound all
    /// read it.
    /// </summary>
    private float currentFabricSpeed;

    public TextMeshProUGUI accuracyText;

    /// <summary>
    /// Camera offset radius, step interval and total duration used by FailSequence.
    /// </summary>
    public float shakePower = 0.1f;
    public float shakeInterval = 0.1f;
    public float shakeTime = 0.5f;

    /// <summary>
    /// When true, Update does nothing but the note click; Finish sets it and FailSequence clears it
    /// after a failure.
    /// </summary>
    private bool finished;
    /// <summary>
    /// Joins credited on success; null means there is nothing to sew, and a successful finish sets
    /// it back to null.
    /// </summary>
    private List<PanelJoin> currentJoins;

    /// <summary>
    /// While true, Update only drags the speed control and skips rotation, feeding and stitching.
    /// </summary>
    private bool adjustingSpeed;
    /// <summary>
    /// Hysteresis flag: while set, the hand stops riding with the fabric and is walked back toward
    /// its centre point.
    /// </summary>
    private bool handReturning;

    /// <summary>
    /// Fabric local transform captured after the last accepted stitch and restored by FailSequence.
    /// </summary>
    private Vector3 lastSuccessfulStitchPos;
    private Quaternion lastSuccessfulStitchRotation;

    /// <summary>
    /// Camera FOV when idle; fovEngaged and fovMaxSpeed are blended by the feed speed while sewing.
    /// </summary>
    public float fovRest;

    public float fovEngaged;
    public float fovMaxSpeed;

    [SerializeField] private RectTransform note;
    [SerializeField] private GameObject onScreenInstructions;
    [SerializeField] private TextBox introTextBox;
    [SerializeField] private GameObject[] noteObjects;

    private int mistakes;

    /// <summary>
    /// Shader property IDs are cached once so that per-frame material writes avoid string lookups.
    /// </summary>
    private static readonly int EmissionColor = Shader.PropertyToID("_EmissionColor");
    private static readonly int ProgressID = Shader.PropertyToID("_Progress");
    
    private static readonly int LengthID = Shader.PropertyToID("_LineLength");
    
    private static readonly int Colour1ID = Shader.PropertyToID("_Colour1");
    private static readonly int Colour2ID = Shader.PropertyToID("_Colour2");
    // mouse raycast camera intersection

    private Vector3 _lastMousePos;
    /// <summary>
    /// Change of the mouse point on the y=0 plane since the previous sample, used by the drag
    /// rotation.
    /// </summary>
    private Vector3 _mouseDeltaWorld;

    // -- momentums (per-frame EMA state) ---------------------------------------
    private float _keyboardRotationMomentum;
    /// <summary>
    /// Scroll-driven feed reserve in 0..0.2 that decays by one per second.
    /// </summary>
    private float _mouseWheelMomentum;
    /// <summary>
    /// Eases from zero toward one while the assist is correcting, so assist turns ramp in instead
    /// of snapping.
    /// </summary>
    private float _assistMomentum;
    // --------------------------------------------------------------------------

    private float zoomOutSpeed;

    public bool debug;

    /// <summary>
    /// Only entering the Sewing scene triggers setup; other scene changes are ignored.
    /// </summary>
    private void OnSceneChange(GameManager.Scene newScene)
    {
        if (newScene == GameManager.Scene.Sewing)
        {
            SetupSewingScene();
        }
    }

    /// <summary>
    /// True outside the intro once InitializeWith has assigned joins, and false again after a
    /// successful finish clears them.
    /// </summary>
    public bool CanSew => !GameManager.Instance.isInIntro && currentJoins != null;
    
    /// <summary>
    /// Each predicate returns true, so all four sewing hints show for as long as they stay
    /// registered.
    /// </summary>
    private void RegisterHints()
    {
        var cont = ControlHintDisplay.Instance;
        cont.Register(ControlHint.Sew, () => true);
        cont.Register(ControlHint.RotateSew, () => true);
        cont.Register(ControlHint.ChangeSpeedSew, () => true);
        cont.Register(ControlHint.Reset, () => true);
    }

    /// <summary>
    /// Picks between three layouts: the intro with the note objects shown; no joins, with
    /// everything hidden and sewing blocked by finished; or an active segment, where only the
    /// overlays are hidden and the hints are registered.
    /// </summary>
    private void SetupSewingScene()
    {
        if (GameManager.Instance.isInIntro)
        {
            finished = true;
            hand.gameObject.SetActive(false);
            patternLineMeshRenderer.enabled = false;
            StitchLineRenderer.enabled = false;
            fabric.gameObject.SetActive(false);
            onScreenInstructions.SetActive(false);
            introTextBox.gameObject.SetActive(true);
            foreach (var obj in noteObjects) obj.SetActive(true);
        }
        else
        {
            if (currentJoins == null) // when it doesn't exist, don't load sewing
            {
                finished = true;
                hand.gameObject.SetActive(false);
                patternLineMeshRenderer.enabled = false;
                StitchLineRenderer.enabled = false;
                fabric.gameObject.SetActive(false);
                onScreenInstructions.SetActive(false);
                introTextBox.gameObject.SetActive(false);
                foreach (var obj in noteObjects) obj.SetActive(false);
            }
            else
            {
                // The fabric, hand and pattern line were already enabled by InitializeWith, so
                // this branch only hides the overlays.
                onScreenInstructions.SetActive(false);
                introTextBox.gameObject.SetActive(false);
                foreach (var obj in noteObjects) obj.SetActive(false);
                RegisterHints();
            }
        }
    }

    private bool _isShowingNote;
    
    private void Update()
    {
        // Checked before the finished gate so that a click can dismiss the note even while no
        // segment is running.
        if (_isShowingNote && Input.GetMouseButtonDown(0))
            HideNote();
        
        if (finished) return;

        // A restart consumes the frame, so movement that frame starts from the reset state.
        if (InputReader.RestartDown)
        {
            RestartSegment();
            return;
        }

        HandleDebugInput();
        // The mouse delta must be current before engagement and drag rotation read it.
        UpdateMouseWorldPosition();
        
        UpdateEngagementState();
        // While the speed knob is being dragged, fabric and hand freeze at their current
        // transform.
        if (adjustingSpeed)
        {
            speedControl.UpdatePosition(sewCamera);
            return;
        }
        
        UpdateSpeedSetting();
        ApplyRotation();
        ApplyTranslation();
        UpdateMachineAnimation();
        UpdateAccuracyDial();
        UpdateFov();
    }

    /// <summary>
    /// Drag rotation wins over the assist; then a held arrow key replaces either value entirely.
    /// </summary>
    private void ApplyRotation()
    {
        var rotationSpeed = 0f;
        if (InputReader.LeftMouse)
        {
            // drag modifier: rotate the fabric with the mouse, as if it were
            // held at the previous mouse position, so you pivot the cloth
            // about that point and swing the next batch of stitches round
            rotationSpeed = ComputeMouseDragRotation();
        }
        else if (PlayerOptions.Current.sewingAssist)
        {
            // with the drag modifier up, correct toward the next stitches
            rotationSpeed = ComputeAssistRotation();
        }

        ApplyKeyboardRotationOverride(ref rotationSpeed);
        ApplyFabricRotation(rotationSpeed);
    }


    /// <summary>
    /// Scroll momentum can feed the fabric without the hand engaged. Stitching, sounds and progress
    /// only run while feeding; otherwise the hand drifts home.
    /// </summary>
    private void ApplyTranslation()
    {
        UpdateKnobMomentum();

        UpdateHandReturningState();

        if (hand.engaged || _mouseWheelMomentum > 0f)
        {
            ApplyFabricTranslation(ComputeFeedSpeed());
            UpdateHandPosition();
            ProcessStitching();
            ProcessStitchingSounds();
            UpdatePatternProgress();
        }
        else
        {
            // Speed drops to zero at once here, unlike the smoothed decay in
            // ApplyFabricTranslation.
            ReturnHandToCenter();
        }
    }
    
    /// <summary>
    /// The sew button uses the knob setting; otherwise any scroll momentum feeds at 60% of max, so
    /// 0.05 gives 0.03. Holding only the left mouse engages the hand but returns zero, which lets
    /// the speed decay.
    /// </summary>
    private float ComputeFeedSpeed()
    {
        if (InputReader.SewButton) return fabricSpeedMax * speedControl.SpeedSetting;;
        if (_mouseWheelMomentum == 0f) return 0f;
        return fabricSpeedMax * (_mouseWheelMomentum > 0f ? 0.6f : 0f); // 60% of max speed to match knob momentum
    }

    /// <summary>
    /// Each scrolling frame adds 0.15, capped at 0.2, and the value then decays by one per second;
    /// a single tick therefore feeds for about 0.15 s.
    /// </summary>
    private void UpdateKnobMomentum()
    {
        if (InputReader.MouseWheelDelta.y != 0f)
            _mouseWheelMomentum = Mathf.Clamp(_mouseWheelMomentum + 0.15f, 0f, 0.2f);
        _mouseWheelMomentum = Mathf.MoveTowards(_mouseWheelMomentum, 0f, Time.deltaTime);
    }

    /// <summary>
    /// Projects the mouse onto the y=0 plane. A zero previous point acts as no sample, so the delta
    /// is not recomputed then; OnApplicationFocus uses this to avoid a jump.
    /// </summary>
    private void UpdateMouseWorldPosition()
    {
        var ray = sewCamera.GetMouseRay();
        var plane = new Plane(Vector3.up, Vector3.zero);
        if (ray.IntersectsPlane(plane, out var worldPos))
        {
            if (_lastMousePos != Vector3.zero)
                _mouseDeltaWorld = worldPos - _lastMousePos;
            _lastMousePos = worldPos;
        }
        else
        {
            _mouseDeltaWorld = Vector3.zero;
        }
    }

    /// <summary>
    /// A left click that lands on the speed control starts adjusting it and returns before
    /// engagement is set for that frame; releasing the button ends the adjustment.
    /// </summary>
    private void UpdateEngagementState()
    {
        if (InputReader.LeftMouseDown && TrySelectSpeedControl())
        {
            adjustingSpeed = true;
            speedControl.Select(sewCamera);
            SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.adjustSewingSpeed);
            return;
        }   
        else if (InputReader.LeftMouseUp)
        {
            adjustingSpeed = false;
        }
        
        hand.engaged = InputReader.LeftMouse || InputReader.SewButton;
    }

    /// <summary>
    /// Momentum grows toward 2.5 at a rate of momentum squared per second, so holding a key
    /// accelerates the turn. Left and right differ only in sign.
    /// </summary>
    private void ApplyKeyboardRotationOverride(ref float rotationSpeed)
    {
        if (InputReader.LeftKey)
        {
            _keyboardRotationMomentum = Mathf.MoveTowards(
                _keyboardRotationMomentum, 
                2.5f, 
                Time.deltaTime * _keyboardRotationMomentum * _keyboardRotationMomentum
            );
            rotationSpeed = kbSensRotation * _keyboardRotationMomentum * Time.deltaTime;
        }
        else if (InputReader.RightKey)
        {
            _keyboardRotationMomentum = Mathf.MoveTowards(
                _keyboardRotationMomentum, 
                2.5f, 
                Time.deltaTime * _keyboardRotationMomentum * _keyboardRotationMomentum
            );
            rotationSpeed = -kbSensRotation * _keyboardRotationMomentum * Time.deltaTime;
        }
        else
        {
            // Resetting to 0.9 rather than zero matters: at zero, the squared step would also be
            // zero and the momentum could never grow.
            _keyboardRotationMomentum = 0.9f;
        }
    }
    
    /// <summary>
    /// The setting changes by one unit per second held; the sound plays only on the frame the key
    /// goes down.
    /// </summary>
    private void UpdateSpeedSetting()
    {
        if (InputReader.UpKey)
        {
            speedControl.SpeedSetting += Time.deltaTime;
            if (InputReader.UpKeyDown)
                SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.adjustSewingSpeed);
        }
        else if (InputReader.DownKey)
        {
            speedControl.SpeedSetting -= Time.deltaTime;
            if (InputReader.DownKeyDown)
                SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.adjustSewingSpeed);
        }
    }


    /// <summary>
    /// While returning, ApplyFabricTranslation and ApplyFabricRotation stop carrying the hand with
    /// the fabric, so the hand can walk back.
    /// </summary>
    private void UpdateHandReturningState()
    {
        var handCenter = GetHandCenterPoint();

        // The hand begins returning once an engaged hand drifts beyond moveExtents from its
        // centre. It stops returning within 1 cm.
        if (Vector3.Distance(hand.transform.position, handCenter) > hand.moveExtents && hand.engaged)
        {
            handReturning = true;
        }

        if (handReturning && Vector3.Distance(hand.transform.position, handCenter) < 0.01f)
        {
            handReturning = false;
        }
    }
    
    /// <summary>
    /// Lerps toward the target at 5 × deltaTime. For a zero target it also steps linearly, so the
    /// speed reaches exactly zero instead of approaching it forever. The fabric moves along world
    /// +Z, and the hand moves with it unless it is returning.
    /// </summary>
    private void ApplyFabricTranslation(float translationSpeed)
    {
        currentFabricSpeed = Mathf.Lerp(
            currentFabricSpeed, 
            translationSpeed, 
            Time.deltaTime * 5f
        );
        
        if (translationSpeed == 0)
        {
            currentFabricSpeed = Mathf.MoveTowards(currentFabricSpeed, 0, Time.deltaTime * 5f);
        }
        
        fabric.transform.Translate(Vector3.forward * currentFabricSpeed * Time.deltaTime, Space.World);
        if (!handReturning) hand.transform.Translate(Vector3.forward * currentFabricSpeed * Time.deltaTime, Space.World);
    }

    /// <summary>
    /// Rotates the fabric about the needle at the origin. The grip point's fabric-space position is
    /// recorded first, so the hand can be shifted to stay on the same spot of cloth.
    /// </summary>
    private void ApplyFabricRotation(float rotationDegrees)
    {
        if (Mathf.Abs(rotationDegrees) < 0.001f) return;
        
        var currLocalPos = fabric.transform.InverseTransformPoint(hand.gripPoint.position);
        fabric.transform.RotateAround(Vector3.zero, Vector3.up, rotationDegrees);
        var handShouldBe = fabric.transform.TransformPoint(currLocalPos);

        if (!handReturning)
        {
            hand.transform.Translate(handShouldBe - hand.gripPoint.transform.position, Space.World);
        }
    }

    /// <summary>
    /// Turns toward the x component of the normalized assist target. At x = 0.5 with gain 400, -200
    /// is clamped to -60, so the method returns 60 × deltaTime × momentum. A zero target has x = 0
    /// and falls inside the dead zone.
    /// </summary>
    private float ComputeAssistRotation()
    {
        var assistTarget = GetAssistTarget();
        var direction = assistTarget.normalized;
        var xTarget = direction.x;
        
        if (Mathf.Abs(xTarget) < tolerance)
        {
            _assistMomentum = 0f;
            return 0f; // Within tolerance, no correction needed
        }

        
        _assistMomentum = Mathf.Lerp(
            _assistMomentum, 
            1f, 
            Time.deltaTime * 10f
        );

        var rotationAmount = Mathf.Clamp(
            -xTarget * assistRotationGain,
            -assistRotationMaxSpeed,
            assistRotationMaxSpeed
        );
        
        return -rotationAmount * Time.deltaTime * _assistMomentum;
    }

    /// <summary>
    /// Moves the hand toward its centre point at moveSpeed only while the return flag is set.
    /// </summary>
    private void UpdateHandPosition()
    {
        if (handReturning)
        {
            hand.transform.position = Vector3.MoveTowards(
                hand.transform.position,
                GetHandCenterPoint(),
                hand.moveSpeed * Time.deltaTime
            );
        }
    }

    /// <summary>
    /// Runs whenever nothing is feeding; the hand always walks toward its centre here, whatever the
    /// return flag says.
    /// </summary>
    private void ReturnHandToCenter()
    {
        currentFabricSpeed = 0f;
        hand.transform.position = Vector3.MoveTowards(
            hand.transform.position,
            GetHandCenterPoint(),
            hand.moveSpeed * Time.deltaTime
        );
    }
    
    // Project the needle onto the nearby pattern-line segments (forwards only, so the
    // marker can't jump back) and drive the shader's _Progress with distance sewn along
    // the whole line.
    private void UpdatePatternProgress()
    {
        // Needs at least one segment and a positive length, since the result is divided by
        // seamLength.
        if (patternLine.Count < 2 || seamLength <= 0) return;

        // keep the marker moving smoothly between sparse control points by projecting the
        // needle onto the segment within a small window ahead of the last one we reached
        var bestSeg = patternProgressSeg;
        var bestT = patternProgressT;
        var bestDistance = float.MaxValue;
        
        // Searches from the current segment to lookahead segments ahead, capped at the last
        // segment index; with 10 points, segment 7 and lookahead 6, that is min(8, 13) = 8.
        var maxSeg = Mathf.Min(patternLine.Count - 2, patternProgressSeg + progressLookaheadSegments);
        for (var seg = patternProgressSeg; seg <= maxSeg; seg++)
        {
            var a = fabric.transform.TransformPoint(new Vector3(patternLine[seg].x, 0f, patternLine[seg].y));
            var b = fabric.transform.TransformPoint(new Vector3(patternLine[seg + 1].x, 0f, patternLine[seg + 1].y));
            var a2 = new Vector2(a.x, a.z);
            var b2 = new Vector2(b.x, b.z);
            // The needle sits at the world origin, so the origin is projected onto each
            // world-space segment.
            var t = ProjectParam(Vector2.zero, a2, b2);
            if (seg == patternProgressSeg && t < patternProgressT) t = patternProgressT; // no backwards movement
            var p = a2 + (b2 - a2) * t;
            // A distance in world XZ from the needle at the origin.
            var distance = Vector2.Distance(Vector2.zero, p); // distance from the needle to the projected point

            // A strict comparison means ties keep the earlier segment.
            if (distance < bestDistance)
            {
                bestDistance = distance;
                bestSeg = seg;
                bestT = t;
            }
        }

        patternProgressSeg = bestSeg;
        patternProgressT = bestT;

        // Measured in pattern space, the same space as seamLength. With segments of 2, 3 and 5,
        // segment 1 at t = 0.5 gives 3.5 / 10 = 0.35.
        var lengthToCurrentPoint = 0f;
        for (var i = 0; i < patternProgressSeg; i++)
        {
            lengthToCurrentPoint += Vector2.Distance(patternLine[i], patternLine[i + 1]);
        }
        lengthToCurrentPoint += Vector2.Distance(patternLine[patternProgressSeg], patternLine[patternProgressSeg + 1]) * patternProgressT;
        patternLineMeshRenderer.material.SetFloat(ProgressID, Mathf.Clamp01(lengthToCurrentPoint / seamLength));
    }

    /// <summary>
    /// Returns the clamped 0..1 parameter of p's projection onto ab, or 0 for a near-zero segment.
    /// For p (1,1) and ab from (0,0) to (2,0), the result is 2 / 4 = 0.5.
    /// </summary>
    private static float ProjectParam(Vector2 p, Vector2 a, Vector2 b)
    {
        var ab = b - a;
        var len2 = ab.sqrMagnitude;
        if (len2 < 1e-9f) return 0f;
        return Mathf.Clamp01(Vector2.Dot(p - a, ab) / len2);
    }
    
    /// <summary>
    /// The last check position advances even when the needle is off the fabric, so travel off the
    /// cloth leaves gaps instead of stitches being added late.
    /// </summary>
    private void ProcessStitching()
    {
        var lPos = fabric.transform.InverseTransformPoint(Vector3.zero);
        if (Vector3.Distance(lPos, lastStitchPosition) > stitchDistance)
        {
            if (IsNeedleOverFabric())
            {
                AddStitch(lPos);
            }

            lastStitchPosition = lPos.WithY(0);
        }
    }

    /// <summary>
    /// The click volume stays within 0.65..0.85. The warning sound is scaled by one minus the cube
    /// of the last score: score 1 is silent, and 0.5 gives 0.875 × vol.
    /// </summary>
    private void ProcessStitchingSounds()
    {
        var lPos = fabric.transform.InverseTransformPoint(Vector3.zero);
        
        _movedDistance += currentFabricSpeed * Time.deltaTime * stitchVolumeFrequency;
        if (Vector3.Distance(lPos, _lastStitchSoundPos) > stitchSoundDistance)
        {
            var vol = Mathf.Sin(_movedDistance + Mathf.Sin(_movedDistance) / 1.4f) * 0.1f + 0.75f;
            SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.stitchClickSound).VolumeMultiplier =
                vol;
            
            if (accuracy.Count > 0 && SoundController.Instance.stickClickWarningSound != null)
                SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.stickClickWarningSound).VolumeMultiplier =
                    vol * (1f - Mathf.Pow(accuracy.Last(), 3f));

            _lastStitchSoundPos = lPos;
        }
    }

    /// <summary>
    /// Animation speed is the feed speed as a fraction of max, and zero when the needle is not over
    /// cloth.
    /// </summary>
    private void UpdateMachineAnimation()
    {
        var isOverFabric = IsNeedleOverFabric();
        machineAnimator.SetFloat("Speed", isOverFabric 
            ? Mathf.Clamp01(currentFabricSpeed / fabricSpeedMax) 
            : 0f);
    }

    /// <summary>
    /// Editor only: F2 adds three perfect scores and finishes the segment successfully.
    /// </summary>
    private void HandleDebugInput()
    {
        if (!Application.isEditor) return;
        
        if (Input.GetKeyDown(KeyCode.F2))
        {
            accuracy.Add(1f);
            accuracy.Add(1f);
            accuracy.Add(1f);
            Finish(true);
        }
    }

    /// <summary>
    /// Takes the fabric point nearest (-0.3, 0, -0.3), pulls x and z to at most -0.15, then offsets
    /// by the grip's local position so the grip lands there.
    /// </summary>
    private Vector3 GetHandCenterPoint()
    {
        var p = fabricCollider.ClosestPoint(new Vector3(-0.3f, 0, -0.3f)).WithY(0); // front left point
        if (p.x > -0.15f) p.x = -0.15f;
        if (p.z > -0.15f) p.z = -0.15f;
        return p - hand.gripPoint.localPosition; // we will need to move the hand point here
    }

    /// <summary>
    /// Only a SewingSpeedControl on the hit collider's own object counts; parents are not searched.
    /// </summary>
    private bool TrySelectSpeedControl()
    {
        var ray = sewCamera.GetMouseRay();
        return Physics.Raycast(ray, out var hit)
               && hit.collider.gameObject.GetComponent<SewingSpeedControl>() != null;
    }

    private void OnApplicationFocus(bool focus)
    {
        _lastMousePos = Vector3.zero; // kill velocity to avoid "too fast" error
        _mouseDeltaWorld = Vector3.zero;
    }

    private float ComputeMouseDragRotation()
    {
        // ship the fabric round rigidly about the last world mouse point by the
        // tangential component of the gesture. dragging around the pivot is a true
        // rigid rotation (linear + angular velocity); dragging along the pivot's
        // radius cancels out, so no correction is sent.
        var pivot = new Vector2(_lastMousePos.x, _lastMousePos.z);
        if (pivot.magnitude < 1e-5f) return 0f;
        var delta = new Vector2(_mouseDeltaWorld.x, _mouseDeltaWorld.z);
        var radial = pivot.normalized;
        var tangential = new Vector2(-radial.y, radial.x);
        // Rotation equals tangential displacement divided by radius. With pivot (0.1, 0) and delta
        // (0, 0.01), that is 0.1 rad, about 5.73° times sensitivity, with the sign flipped.
        return -(Vector2.Dot(delta, tangential) / pivot.magnitude) * Mathf.Rad2Deg * rotationSensitivity;
    }

    /// <summary>
    /// While feeding, the FOV lerps at 2 × deltaTime toward a speed blend. After a stop,
    /// zoomOutSpeed restarts at -0.5 and climbs at 0.65 per second, so the lerp factor is clamped
    /// to zero for about 0.77 s before the FOV eases back to rest.
    /// </summary>
    private void UpdateFov()
    {
        var speedDelta = currentFabricSpeed / fabricSpeedMax;
        var isSewing = currentFabricSpeed > 0.0001f;

        float newFov;
        if (isSewing)
        {
            newFov = Mathf.Lerp(fovEngaged, fovMaxSpeed, speedDelta);
            zoomOutSpeed = -0.5f;
        }
        else
        {
            newFov = fovRest;
            zoomOutSpeed = Mathf.MoveTowards(zoomOutSpeed, 1.5f, Time.deltaTime * 0.65f);
        }

        sewCamera.fieldOfView = Mathf.Lerp(
            sewCamera.fieldOfView, 
            newFov, 
            isSewing ? Time.deltaTime * 2f : Mathf.Clamp01(zoomOutSpeed * Time.deltaTime)
        );
    }

    /// <summary>
    /// Builds a chain on each of the two panels and keeps the longer one, each measured in its own
    /// mesh; a tie goes to seed.panel.
    /// </summary>
    public List<int> ConstructSewingLine(PanelJoin seed, out List<PanelJoin> usedJoins, out PatternPanel pathPanel)
    {
        var path = ConstructSewingLineForPanel(seed, seed.panel, out var p1);
        var l1 = PathLength(path, seed.panel.PatternMesh);
        
        var path2 = ConstructSewingLineForPanel(seed, seed.connectedPanel, out var p2);
        if (PathLength(path2, seed.connectedPanel.PatternMesh) > l1)
        {
            usedJoins = p2;
            pathPanel = seed.connectedPanel;
            return path2;
        }
        
        usedJoins = p1;
        pathPanel = seed.panel;
        return path;
    }

    /// <summary>
    /// Clamps the projection to the segment ends; for a zero-length segment the normalized
    /// direction is zero, so the distance to lineStart is returned.
    /// </summary>
    public static float DistancePointLineSegment(Vector2 point, Vector2 lineStart, Vector2 lineEnd)
    {
        var d = point - lineStart;
        var l = lineEnd - lineStart;
        var n = l.normalized;
        var dot = Vector2.Dot(d, n);
        Vector2 np;
        if (dot <= 0) np = lineStart;
        else if (dot >= l.magnitude) np = lineEnd;
        else np = lineStart + n * dot;

        return Vector2.Distance(point, np);
    }

    /// <summary>
    /// Same clamping as DistancePointLineSegment, but it returns the point itself, widened to
    /// Vector3 with z = 0; callers read x and y.
    /// </summary>
    public static Vector3 ClosestPointLineSegment(Vector2 point, Vector2 lineStart, Vector2 lineEnd)
    {
        var d = point - lineStart;
        var l = lineEnd - lineStart;
        var n = l.normalized;
        var dot = Vector2.Dot(d, n);
        Vector2 np;
        if (dot <= 0) np = lineStart;
        else if (dot >= l.magnitude) np = lineEnd;
        else np = lineStart + n * dot;

        return np;
    }

    /// <summary>
    /// Removes every earlier copy of a repeated index, keeping the last one: [3, 5, 3, 7] becomes
    /// [5, 3, 7]. The i-- makes the loop recheck the element shifted into slot i.
    /// </summary>
    private void PerformNuclearOption(List<int> vertices)
    {
        for (var i = 0; i < vertices.Count; i++)
        {
            for (var j = i + 1; j < vertices.Count; j++)
            {
                if (vertices[i] == vertices[j])
                {
                    vertices.RemoveAt(i);
                    i--;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The chain must hold at least two vertices, because the start placement reads patternLine[1].
    /// The fabric colours list needs at least one entry.
    /// </summary>
    public void InitializeWith(PanelJoin join)
    {
        var vertices = ConstructSewingLine(join, out var usedJoins, out var pathPanel);
        PerformNuclearOption(vertices);
        
        lastSuccessfulStitchPos = Vector3.zero;

        if (debug && Application.isEditor)
        {
            foreach (var j in usedJoins)
            {
                Debug.Log(j.panel.name + "/" + j.connectedPanel.name + " ; ");
                if (pathPanel == j.panel)
                {
                    foreach (var joinedEdge in j.joinedEdges)
                    {
                        Debug.Log(joinedEdge.panelEdge.v1 + " " + joinedEdge.panelEdge.v2);
                    }
                }
                else
                {
                    foreach (var joinedEdge in j.joinedEdges)
                    {
                        Debug.Log(joinedEdge.connectedPanelEdge.v1 + " " + joinedEdge.connectedPanelEdge.v2);
                    }
                }
            }
            print("used " + usedJoins.Count + " joins to construct sewing line, in panel space " + pathPanel.name);
            var s = "";
            foreach (var v in vertices)
            {
                s += v + " - ";
            }
            Debug.Log(s);
        }

        fabric.CreateSewingFabricPair(pathPanel);

        patternLine.Clear();
        hand.gameObject.SetActive(true);
        fabric.gameObject.SetActive(true);
        patternLineMeshRenderer.enabled = true;

        var fabricColors = pathPanel.state.fabric.colors;

        // The second chevron colour falls back to black when the fabric has a single colour.
        patternLineMeshRenderer.material.SetColor(Colour1ID, GetChevronColour(fabricColors[0]));
        patternLineMeshRenderer.material.SetColor(Colour2ID, fabricColors.Count > 1 ? GetChevronColour(fabricColors[1]) : Color.black);
        
        var vPos = pathPanel.PatternMesh.GetVertexPositionFromIndex(vertices[0]);
        patternLine.Add(vPos);

        for (var i = 1; i < vertices.Count; i++)
        {
            vPos = pathPanel.PatternMesh.GetVertexPositionFromIndex(vertices[i]);
            patternLine.Add(vPos);
        }

        // Joins are assigned before SetScene, so CanSew and SetupSewingScene's active branch see
        // them during the scene change.
        currentJoins = usedJoins;
        SetupPatternLine();
        SetFabricStartPositionAndRotation();

        // for some reason fabric starts from max x +x direction i.e. away, as opposed
        // to starting towards us from -x direction as it was previously, so we flip it
        // here
        if (fabric.transform.position.x > 0)
        {
            // Reversing changes the sewing order, so the strip mesh is rebuilt; RestartSegment
            // then re-places the fabric from the new first point.
            patternLine.Reverse();
            SetupPatternLine();
        }

        RestartSegment();
        finished = false;
        GameManager.Instance.SetScene(GameManager.Scene.Sewing);
    }

    /// <summary>
    /// Clears the attempt's stitches, scores, mistakes and progress, then rebuilds the strip (which
    /// zeroes _Progress) and re-places the fabric at the start.
    /// </summary>
    private void RestartSegment()
    {
        stitchLine.Clear();
        StitchLineRenderer.positionCount = 0;
        StitchLineRenderer.enabled = false;
        accuracy.Clear();

        mistakes = 0;

        patternProgressSeg = 0;
        patternProgressT = 0f;

        lastSuccessfulStitchPos = Vector3.zero;
        currentFabricSpeed = 0;
        hand.engaged = false;

        sewCamera.fieldOfView = fovRest;

        SetupPatternLine();
        SetFabricStartPositionAndRotation();

        UpdateAccuracyText();
    }

    private void UpdateAccuracyText()
    {
        // The format rounds to a whole number with at least two digits, so 7.4 shows as 07.
        accuracyText.text = string.Format("{0:00}<size=50%>%</size>", AverageAccuracy);
    }

    private Color GetChevronColour(ColorType colorType)
    {
        return chevronColours.First(c => c.colorType == colorType).colour;
    }
    
    /// <summary>
    /// Puts the first pattern point under the needle, then turns the fabric about the origin by 180
    /// minus the first segment's heading, so the segment points to -Z. For a heading of 30°, the
    /// turn is 150°. Feeding along +Z then carries the seam onto the needle.
    /// </summary>
    private void SetFabricStartPositionAndRotation()
    {
        fabric.transform.localPosition = new Vector3(-patternLine[0].x, 0, -patternLine[0].y);
        fabric.transform.localRotation = Quaternion.identity;
        
        var vec2Pos = fabric.transform.TransformPoint(new Vector3(patternLine[0].x, 0, patternLine[0].y));
        var vec2Dir = fabric.transform.TransformPoint(new Vector3(patternLine[1].x, 0, patternLine[1].y)) - vec2Pos;;
        float angle = Vector3.SignedAngle(Vector3.forward, vec2Dir, Vector3.up);
        fabric.transform.RotateAround(Vector3.zero, Vector3.up, 180 - angle);
    }

    /// <summary>
    /// Every shakeInterval the camera jumps to a random offset on a sphere of radius shakePower;
    /// 0.5 s at 0.1 s gives five jumps. The fabric then returns to the last good stitch, and
    /// clearing finished resumes Update.
    /// </summary>
    IEnumerator FailSequence()
    {
        var camBasePos = sewCamera.transform.position;
        
        var shakeTimeLeft = shakeTime;
        // shake & transition picture
        machineAnimator.SetFloat("Speed", 0f);
        while (shakeTimeLeft > 0)
        {
            sewCamera.transform.position = camBasePos + Random.onUnitSphere * shakePower;
            yield return new WaitForSeconds(shakeInterval);
            shakeTimeLeft -= shakeInterval;
        }
        sewCamera.transform.position = camBasePos;

        currentFabricSpeed = 0f;
        fabric.transform.localPosition = lastSuccessfulStitchPos;
        fabric.transform.localRotation = lastSuccessfulStitchRotation;
        fabric.transform.position -= ClosestPointOnPatternLine(); // want them to be "clamped" to the pattern line
        hand.engaged = false;
        finished = false;
    }

    /// <summary>
    /// Minimum distance from the needle to any world-space segment; with fewer than two points it
    /// returns float.MaxValue.
    /// </summary>
    private float DistanceToPatternLine()
    {
        var bestDist = float.MaxValue;

        for (var i = 0; i < patternLine.Count - 1; i++)
        {
            var a = fabric.transform.TransformPoint(new Vector3(patternLine[i].x, 0, patternLine[i].y));
            var b = fabric.transform.TransformPoint(new Vector3(patternLine[i + 1].x, 0, patternLine[i + 1].y));
            
            var cP = new Vector2(a.x, a.z);
            var cN = new Vector2(b.x, b.z);

            var d = DistancePointLineSegment(Vector2.zero, cP, cN);
            if (d < bestDist)
            {
                bestDist = d;
            }
        }

        return bestDist;
    }
    
    /// <summary>
    /// Reads the points as (x, y, 0) through the strip's own transform, matching the mesh layout.
    /// It returns the nearest line point as an XZ offset from the needle.
    /// </summary>
    private Vector3 ClosestPointOnPatternLine()
    {
        var bestDist = float.MaxValue;
        var bestPos = Vector3.zero;

        for (var i = 0; i < patternLine.Count - 1; i++)
        {
            var a = patternLineMeshFilter.transform.TransformPoint(new Vector3(patternLine[i].x, patternLine[i].y, 0));
            var b = patternLineMeshFilter.transform.TransformPoint(new Vector3(patternLine[i + 1].x, patternLine[i + 1].y, 0));
            
            var cP = new Vector2(a.x, a.z);
            var cN = new Vector2(b.x, b.z);

            var d = DistancePointLineSegment(Vector2.zero, cP, cN);
            if (d < bestDist)
            {
                bestDist = d;
                bestPos = ClosestPointLineSegment(Vector2.zero, cP, cN);
            }
        }

        return new Vector3(bestPos.x, 0, bestPos.y);
    }

    private Vector3 GetAssistTarget()
    {
        // aim at the pattern points just ahead of the needle, skipping the one
        // already reached. after the end of the line there is nothing to aim at.
        int count = patternLine.Count, start = patternProgressSeg + 1;
        // At most two points are sampled; past the final point the target is zero.
        var n = Mathf.Min(2, count - start);
        if (n <= 0) return Vector3.zero;

        var target = Vector3.zero;
        for (var i = 0; i < n; i++)
        {
            var localPos = new Vector3(patternLine[start + i].x, 0, patternLine[start + i].y);
            var r = fabric.transform.TransformPoint(localPos);
            // clamp so a far point can't dominate, then weight nearer
            // points more
            var clamped = Vector3.ClampMagnitude(r, 0.025f);
            // Weights are 1.5 for the nearer point and 0.5 for the next, each clamped to 0.025
            // length; only the resulting direction is used by the assist.
            target += clamped * (1.5f - i);
        }
        target /= n;
        
        return new Vector3(target.x, 0, target.z);
    }

    /// <summary>
    /// Zeroes progress and recomputes seamLength before the count check, so a line of fewer than
    /// two points leaves no mesh and a zero length.
    /// </summary>
    private void SetupPatternLine()
    {
        // clear progress
        patternProgressSeg = 0;
        patternProgressT = 0;
        
        seamLength = 0;
        for (var i = 0; i < patternLine.Count - 1; i++)
        {
            seamLength += Vector2.Distance(patternLine[i], patternLine[i + 1]);
        }
        
        if (patternLine.Count < 2)
        {
            patternLineMeshFilter.sharedMesh = null;
            return;
        }

        var thickness = tolerance * 2f;

        // Convert 2D pattern points to 3D
        var pathPoints = new List<(Vector3 position, Vector3 forward)>(patternLine.Count);
        // Points are fed to the mesh builder from last to first, in the XY plane.
        for (var i = patternLine.Count - 1; i >= 0; i--)
        {
            var p = patternLine[i];
            pathPoints.Add((new Vector3(p.x, p.y, 0f), Vector3.forward));
        }

        // Generate mesh with 45-degree sharp corner rejection
        var stripMesh = MeshHelpers.GeneratePathMesh(
            pathPoints,
            thickness,
            out var actualLength,
            pivot: 0.5f,
            disconnectAngle: 45f
        );

        // Assign mesh to filter and set shader progress uniform
        var uvScale = actualLength / thickness;
        // Divides each U by length over thickness; a length of 0.5 and a thickness of 0.01 give a
        // divisor of 50.
        if (uvScale > 0)
        {
            var uvs = stripMesh.uv;
            for (var i = 0; i < uvs.Length; i++)
            {
                uvs[i].x /= uvScale;
            }
            stripMesh.SetUVs(0, uvs);
        }
        
        patternLineMeshFilter.sharedMesh = stripMesh;
        patternLineMeshRenderer.material.SetFloat(ProgressID, 0f);
        patternLineMeshRenderer.material.SetFloat(LengthID, actualLength * 10f);
    }
    
    /// <summary>
    /// Collects the eligible joins touching viewPanel and builds a vertex graph of their edges. The
    /// chain grows from the seed's edges by greedy longest-edge steps. Every join whose edges all
    /// end up on the chain is credited.
    /// </summary>
    private List<int> ConstructSewingLineForPanel(PanelJoin seed, PatternPanel viewPanel, out List<PanelJoin> usedJoins)
    {
        // Key orders an undirected edge's endpoints so both directions share one dictionary key;
        // Other returns the far endpoint.
        static (int, int) Key(EdgeHelpers.Edge e) => e.v1 < e.v2 ? (e.v1, e.v2) : (e.v2, e.v1);
        static int Other((int a, int b) k, int v) => k.a == v ? k.b : k.a;

        // select joins to construct sewing line
        var joins = new List<PanelJoin>();
        // Skips joins already stitched, joins not on this panel, and joins with either panel
        // hidden on the mannequin.
        foreach (var j in GameManager.Instance.activeDress.panelJoins)
        {
            if (j.state.hasBeenStitched) continue;
            if (j.panel != viewPanel && j.connectedPanel != viewPanel) continue;
            if (!j.panel.VisibleOnMannequin || !j.connectedPanel.VisibleOnMannequin) continue;
            joins.Add(j);
        }

        usedJoins = new List<PanelJoin>();
        // Returns an empty chain, with no joins used, when there is no seed, no eligible join, or
        // the seed has no edges.
        if (seed == null || joins.Count == 0 || seed.joinedEdges.Count == 0)
            return new List<int>();

        // each join's edge, expressed in this panel's pattern-vertex space
        static EdgeHelpers.Edge JoinEdge(PanelJoin j, JoinedEdge je, PatternPanel vp)
            => j.panel == vp ? je.panelEdge : je.connectedPanelEdge;

        // lengths holds each join's summed edge length; owners maps each edge to the joins that
        // share it. adjacency lists each edge once under both endpoints, added when the edge is
        // first seen.
        var lengths = new Dictionary<PanelJoin, float>(joins.Count);
        var owners = new Dictionary<(int, int), List<PanelJoin>>();
        var adjacency = new Dictionary<int, List<(int, int)>>();
        foreach (var j in joins)
        {
            lengths[j] = GetJoinLengthInView(j, viewPanel);
            foreach (var je in j.joinedEdges)
            {
                var k = Key(JoinEdge(j, je, viewPanel));
                if (!owners.TryGetValue(k, out var list)) { owners[k] = list = new List<PanelJoin>(2);
                    if (!adjacency.TryGetValue(k.Item1, out var l1)) adjacency[k.Item1] = l1 = new List<(int, int)>(2);
                    if (!adjacency.TryGetValue(k.Item2, out var l2)) adjacency[k.Item2] = l2 = new List<(int, int)>(2);
                    l1.Add(k); l2.Add(k); }
                list.Add(j);
            }
        }

        var usedEdges = new HashSet<(int, int)>();
        // The seed's edges are laid down in listed order, as a run where each edge's v2 follows
        // the previous one.
        var chain = new List<int> { JoinEdge(seed, seed.joinedEdges[0], viewPanel).v1 };
        foreach (var je in seed.joinedEdges)
        {
            var e = JoinEdge(seed, je, viewPanel);
            usedEdges.Add(Key(e));
            chain.Add(e.v2);
        }

        // greedily extend the chain off its tail: take the longest remaining edge at
        // each node, so between draws we stay on the panel's longest seam instead of
        // swinging across the shared face
        bool Pick(int v, out (int, int) picked)
        {
            // Scores an edge by the longest of its owning joins. Starting best at -1 lets any
            // unused edge win, and ties keep adjacency order. From vertex 2, an edge of 0.9 beats
            // one of 0.4.
            picked = default;
            var best = -1f;
            if (!adjacency.TryGetValue(v, out var list)) return false;
            foreach (var k in list)
            {
                if (usedEdges.Contains(k)) continue;
                var len = 0f;
                foreach (var j in owners[k]) len = Mathf.Max(len, lengths[j]);
                if (len > best) { best = len; picked = k; }
            }
            return best >= 0f;
        }

        var closed = false;
        while (true)
        {
            // Extends from the tail; returning to the first vertex closes the loop without
            // repeating that vertex.
            if (!Pick(chain[chain.Count - 1], out var k)) break;
            usedEdges.Add(k);
            var next = Other(k, chain[chain.Count - 1]);
            if (next == chain[0]) { closed = true; break; }
            chain.Add(next);
        }

        // An open chain is then grown backwards from its head until no unused edge remains there.
        if (!closed)
        {
            while (true)
            {
                if (!Pick(chain[0], out var k)) break;
                usedEdges.Add(k);
                chain.Insert(0, Other(k, chain[0]));
            }
        }

        // credit each join with the chain only when every one of its own edges is on it
        usedJoins.Add(seed);
        foreach (var j in joins)
        {
            if (j == seed) continue;
            var all = true;
            foreach (var je in j.joinedEdges)
                if (!usedEdges.Contains(Key(JoinEdge(j, je, viewPanel)))) { all = false; break; }
            if (all) usedJoins.Add(j);
        }
        return chain;
    }

    // summed 2D length of a join's shared edges, in this panel's pattern-vertex space
    private static float GetJoinLengthInView(PanelJoin j, PatternPanel viewPanel)
    {
        // Indexes the view panel's mesh vertices with the edge's endpoints from whichever side of
        // the join matches the panel.
        var verts = viewPanel.PatternMesh.vertices;
        var total = 0f;
        if (j.panel == viewPanel)
            foreach (var je in j.joinedEdges)
                total += Vector3.Distance(verts[je.panelEdge.v1], verts[je.panelEdge.v2]);
        else
            foreach (var je in j.joinedEdges)
                total += Vector3.Distance(verts[je.connectedPanelEdge.v1], verts[je.connectedPanelEdge.v2]);
        return total;
    }

    private static float PathLength(List<int> path, Mesh mesh)
    {
        // Fewer than two vertices means no length; the vertex array is read once, outside the
        // loop.
        if (path.Count < 2) return 0;
        var verts = mesh.vertices;
        var total = 0f;
        for (var i = 0; i < path.Count - 1; i++)
            total += Vector3.Distance(verts[path[i]], verts[path[i + 1]]);
        return total;
    }

    private void UpdateAccuracyDial()
    {
        // The x of the nearest line point is the sideways offset of the seam from the needle.
        var cX = ClosestPointOnPatternLine().x;

        // Green within tolerance, red past maxError, orange in between; the stitch failure test
        // instead uses the distance minus tolerance.
        if (Mathf.Abs(cX) < tolerance)
        {
            accuracyLight.material.SetColor(EmissionColor, Color.green * 3f);
        }
        else if (Mathf.Abs(cX) > maxError)
        {
            accuracyLight.material.SetColor(EmissionColor, Color.red * 3f);
        }
        else
        {
            accuracyLight.material.SetColor(EmissionColor, new Color(1, 0.4f, 0) * 3f);
        }

        // Dividing by maxError plus tolerance maps the fail distance to ±1. With 0.002 and 0.01,
        // an offset of 0.006 gives 0.5, which is half of accuracyFailAngle; the value is not
        // clamped.
        cX /= maxError + tolerance; // -1 to 1
        
        accuracyDial.localRotation = Quaternion.Euler(0, 0, cX * accuracyFailAngle);
    }

    private void Finish(bool success)
    {
        // Success credits every used join with the same average before clearing the joins, and
        // checks for dress completion before switching to the mannequin.
        if (success)
        {
            hand.gameObject.SetActive(false);
            finished = true;

            foreach (var join in currentJoins)
            {
                join.GetStitched(AverageAccuracy);
            }
            GameManager.Instance.CheckDressCompletion();
            GameManager.Instance.SetScene(GameManager.Scene.Mannequin);
            currentJoins = null;
            SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.sewSectionComplete);
        }
        else
        {
            // Failure sets finished so Update stays idle until FailSequence ends; the mistake
            // lowers the shown average by mistakePenalty.
            finished = true;
            SoundManager.EffectSoundBankExtenstions.Play(SoundController.Instance.sewSectionFailed);
            StartCoroutine(FailSequence());
            mistakes++;
            UpdateAccuracyText();
        }
    }
    
    private bool IsNeedleOverFabric()
    {
        // Casts from one unit above the needle straight down; only a hit under a SewingSceneFabric
        // counts.
        if (Physics.Raycast(Vector3.up, Vector3.down * 2f, out var hit))
        {
            if (hit.collider.GetComponentInParent<SewingSceneFabric>() != null) return true;
        }

        return false;
    }

    /// <summary>
    /// The first stitch is only recorded. From the second on, the renderer is rewritten and the
    /// stitch is scored. A failed stitch is dropped from stitchLine; an accepted stitch saves the
    /// rewind transform and may complete the segment.
    /// </summary>
    private void AddStitch(Vector3 needleLocalPos)
    {
        stitchLine.Add(new Vector2(needleLocalPos.x, needleLocalPos.z));
        if (stitchLine.Count > 1)
        {
            StitchLineRenderer.enabled = true;
            StitchLineRenderer.positionCount = stitchLine.Count;
            for (var i = 0; i < stitchLine.Count; i++)
            {
                var p = stitchLine[i];
                StitchLineRenderer.SetPosition(i, new Vector3(p.x, p.y, 0));
            }

            // subtract tolerance for both 
            var stitchError = Mathf.Max(0, DistanceToPatternLine() - tolerance);
            if (stitchError > maxError)
            {
                stitchLine.RemoveAt(stitchLine.Count - 1);
                Finish(false);
            }
            else
            {
                accuracy.Add(Mathf.Pow(1f - stitchError / maxError, 2f));
                UpdateAccuracyText();
                lastSuccessfulStitchPos = fabric.transform.localPosition;
                lastSuccessfulStitchRotation = fabric.transform.localRotation;
                
                // The segment completes when the final pattern point lies within one stitch
                // spacing of the needle.
                var clPositionOfLast = fabric.transform.TransformPoint(new Vector3(patternLine[^1].x, 0, patternLine[^1].y));
                if (Vector3.Distance(Vector3.zero, clPositionOfLast) <= stitchDistance)
                {
                    Finish(true);
                }
            }
        }
    }
    
    /// <summary>
    /// Hides the note objects, then scales the note up from zero and slides it to anchored Y 40
    /// over 0.5 s. The click flag is set only when the slide ends, so earlier clicks are ignored.
    /// </summary>
    public void ShowNote()
    {
        foreach (var obj in noteObjects)
            obj.SetActive(false);
        
        note.gameObject.SetActive(true);
        
        note.localScale = Vector3.zero;
        PrimeTween.Tween.Scale(note, Vector3.one, 0.5f, Ease.OutExpo);
        PrimeTween.Tween.UIAnchoredPositionY(note, 40, 0.5f, Ease.OutQuad).OnComplete(() => { _isShowingNote = true; });
    }
    
    /// <summary>
    /// Fades the note's CanvasGroup to zero alpha and clears the click flag once the fade
    /// completes; the note object itself stays active.
    /// </summary>
    public void HideNote()
    {
        PrimeTween.Tween.Alpha(note.GetComponent<CanvasGroup>(), 0, 0.5f, Ease.Default).OnComplete(() => { _isShowingNote = false; });
    }
    
    /// <summary>
    /// Serializable pairing so the inspector can map each ColorType to a chevron colour; the colour
    /// defaults to white.
    /// </summary>
    [System.Serializable]
    public class ChevronColour
    {
        public ColorType colorType;
        public Color colour = Color.white;
    }
}
