/*
 * Lets the player drag a measuring tape across a mannequin and reads a circumference where it
 * rests. While enabled, each frame Update shows the marker for the bust, waist or hips hitbox
 * under the start tape, moves the tape with the pointer during a drag, and writes the end tape's
 * value to the paper once the tape has stayed still over a hitbox for more than half a second. The
 * circumference comes from four physics casts on the "Mannequin" layer: side box casts and
 * front/back rays give the half-widths of an ellipse, which is converted to centimetres and
 * rescaled. ShowTape puts the tape on the body, Enable gates all per-frame work and tweens the
 * paper, and SetPerson reshapes the lattice.
 */
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PersonMeasurer : MonoBehaviour
{
    [SerializeField]
    private MeasuringTape measuringTapeStart;
    [SerializeField]
    private MeasuringTape measuringTapeEnd;
    public Transform body;
    public MeshFilter silhouette;

    [SerializeField]
    private RectTransform bustHitbox;
    [SerializeField]
    private RectTransform waistHitbox;
    [SerializeField]
    private RectTransform hipsHitbox;
    [SerializeField]
    public MeasurePaper paper;
    [SerializeField]
    private Transform armpitHeight;


    [SerializeField]
    private RectTransform bustMarker;
    [SerializeField]
    private RectTransform waistMarker;
    [SerializeField]
    private RectTransform hipsMarker;

    /// <summary>
    /// The side box casts start this far left and right of the sample point and travel up to 3
    /// units back toward it.
    /// </summary>
    [SerializeField]
    private float startRaycastOffset;
    [SerializeField]
    private float raycastDistance;
    [SerializeField]
    private TextMeshProUGUI output;
    [SerializeField]
    private float measureScaleFactor;
    [SerializeField]
    private float zoomSpeed;
    /// <summary>
    /// Vertical offset of the end tape above the sampled point, in world units.
    /// </summary>
    [SerializeField]
    private float secondTapeOffset;
    [SerializeField]
    private RectTransform canvasRectTransform;
    [SerializeField]
    private MeasuringTapeIcon tapeIcon;
    /// <summary>
    /// Multiplies the horizontal shift of the end tape computed in UpdateTape from the fraction
    /// left to the next whole centimetre.
    /// </summary>
    [SerializeField]
    private float magicNumber;
    [SerializeField]
    private MeasurerCameraControl measurerCamControl;
    [SerializeField]
    private LatticeRandomizer lattice;
    [SerializeField]
    private Camera cam;
    
    /// <summary>
    /// Added to each tape's computed width after conversion to canvas units.
    /// </summary>
    [SerializeField]
    private float extraTapeWidth = 3;
    
    /// <summary>
    /// Set only by Enable; while false, Update does nothing beyond ending a drag on mouse-up.
    /// </summary>
    private bool _isEnabled;
    /// <summary>
    /// Chosen in Show and used by Enable to pick the paper's target height.
    /// </summary>
    private bool _isMannequin;
    
    private Vector2 _mouseDownPos;
    private Vector3 _camStartPos;
    
    public bool IsDraggingTape { get; private set; }

    public bool IsTweeningPaper { get; private set; }
    
    /// <summary>
    /// Set true by ShowTape and false by Show or when the pointer ray misses the mannequin;
    /// RecordMeasurements does nothing while it is false.
    /// </summary>
    private bool _isTapeOnBody;

    public bool IsTapeOnBody => _isTapeOnBody;
    
    private Vector3 _measurePosition;
    /// <summary>
    /// Last start-tape position seen by RecordMeasurements; any change restarts the rest timer.
    /// </summary>
    private Vector3 _previousTapePosition;
    /// <summary>
    /// Seconds the start tape has stayed at one position.
    /// </summary>
    private float _measureTime;
    /// <summary>
    /// Each flag is set once its measurement is written and cleared when the tape moves within that
    /// hitbox, so one rest writes one value.
    /// </summary>
    private bool _bustChanged;
    private bool _waistChanged;
    private bool _hipsChanged;

    public MeasuringTape MeasuringTapeStart => measuringTapeStart;
    public MeasuringTape MeasuringTapeEnd => measuringTapeEnd;

    public MeasuringTapeIcon TapeIcon => tapeIcon;

    /// <summary>
    /// Only bustMarker is null-checked, so the waist and hips markers must be assigned whenever it
    /// is.
    /// </summary>
    public void Show(bool isMannequin = false)
    {
        IsDraggingTape = false;
        measurerCamControl.LeaveMode(true);
        _isMannequin = isMannequin;
        _isTapeOnBody = false;
        if (bustMarker != null)
        {
            bustMarker.gameObject.SetActive(false);
            waistMarker.gameObject.SetActive(false);
            hipsMarker.gameObject.SetActive(false);
        }
    }

    public void SetPerson(CharacterDefinition def)
    {
        SetSilhouette(def.silhouette);
        SetPersonSize(def.measurements);
    }

    public void SetSilhouette(Mesh mesh)
    {
        this.silhouette.sharedMesh = mesh;
    }
    
    public void SetPersonSize(Measurements measurements)
    {
        SetPersonSize(measurements.bust, measurements.waist, measurements.hips);
    }

    public void SetPersonSize(float bust, float waist, float hips)
    {
        lattice.SetBust(bust);
        lattice.SetWaist(waist);
        lattice.SetHips(hips);
    }

    /// <summary>
    /// Mouse-up is checked before the enabled test, so a drag ends even while measuring is
    /// disabled. Markers are updated before the tape moves, and recording reads the position this
    /// frame's move produced.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            IsDraggingTape = false;
        }

        if (!_isEnabled)
        {
            return;
        }

        UpdateMarkerVisibility();
        MeasureUpdate();
        RecordMeasurements();
    }

    /// <summary>
    /// A pointer ray that misses the mannequin takes the tape off the body and hides both tapes. A
    /// hit still hides them unless ShowTape has put the tape on the body, so only that case moves
    /// the tape.
    /// </summary>
    private void MeasureUpdate()
    {
        if (!IsDraggingTape)
        {
            return;
        }

        if (!Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, Mathf.Infinity, LayerMask.GetMask("Mannequin")))
        {
            _isTapeOnBody = false;
            tapeIcon.EnableDuringDrag();

            if (!_isTapeOnBody)
            {
                measuringTapeStart.gameObject.SetActive(false);
                measuringTapeEnd.gameObject.SetActive(false);
            }
            return;
        }

        if (!_isTapeOnBody)
        {
            measuringTapeStart.gameObject.SetActive(false);
            measuringTapeEnd.gameObject.SetActive(false);
            return;
        }

        UpdateTape();
    }

    public void RemoveTape()
    {
        measuringTapeStart.gameObject.SetActive(false);
        measuringTapeEnd.gameObject.SetActive(false);
        tapeIcon.gameObject.SetActive(true);
        tapeIcon.CancelDrag(true);
    }
    
    /// <summary>
    /// If the sample fails, the tapes and the output text keep their previous state.
    /// </summary>
    public void UpdateTape(bool stayInPlace = false)
    {
        Vector3 pos;
        if (stayInPlace)
        {
            // Reuses the start tape's position at the body's depth, so the tape is resampled
            // without following the pointer.
            pos = measuringTapeStart.transform.position.WithZ(body.transform.position.z);
        }
        else
        {
            pos = cam.ScreenToWorldPoint(Input.mousePosition.WithZ(5));
        }
        
        // Clamps the sample height so the tape is never measured above armpitHeight.
        if (armpitHeight && pos.y > armpitHeight.position.y)
            pos.y = armpitHeight.position.y;

        if (TrySampleCircumferenceAt(pos, out float rawCm, out var leftHit, out var rightHit))
        {
            if (output)
            {
                output.text = $"{rawCm:0.0}cm";
            }

            // The fraction left to the next whole centimetre, e.g. rawCm 63.4 gives 0.6 and rawCm
            // 63.0 gives 0.
            float roundValue = Mathf.Ceil(rawCm) - rawCm;
            Vector3 desiredPos = pos + Vector3.right * (roundValue * measuringTapeEnd.UnitLength * magicNumber) + Vector3.up * secondTapeOffset;
            
            measuringTapeEnd.transform.position = new Vector3(desiredPos.x, desiredPos.y, measuringTapeEnd.transform.position.z);;
            
            // The world distance in the XY plane from the left hit to the end tape is divided by
            // the canvas scale to get canvas units.
            measuringTapeEnd.tapeImage.rectTransform.SetLocalWidth(Vector3.Distance(leftHit.point.WithZ(0), desiredPos.WithZ(0)) / canvasRectTransform.localScale.x + extraTapeWidth);
            measuringTapeEnd.SetOffsetFromTotal(rawCm);
            measuringTapeEnd.value = rawCm;

            // With stayInPlace the start tape keeps its position; only its width is recomputed.
            if (!stayInPlace)
            {
                measuringTapeStart.transform.position = new Vector3(pos.x, pos.y, measuringTapeStart.transform.position.z);
            }
            measuringTapeStart.tapeImage.rectTransform.SetLocalWidth(Vector3.Distance(pos.WithZ(0), rightHit.point.WithZ(0)) / canvasRectTransform.localScale.x + extraTapeWidth);
        }
    }


    /// <summary>
    /// Flags are set before MeasureUpdate so that first call positions the tape this frame instead
    /// of hiding it.
    /// </summary>
    public void ShowTape()
    {
        IsDraggingTape = true;
        _isTapeOnBody = true;
        measuringTapeStart.gameObject.SetActive(true);
        measuringTapeEnd.gameObject.SetActive(true);
        measurerCamControl.EnterMode();
        MeasureUpdate();
    }
    
    /// <summary>
    /// Heights are relative to the lattice's y, e.g. lattice at 0.2 and bustHeight 1.3 puts the
    /// bust marker at y 1.5; x and z are kept.
    /// </summary>
    public void PlaceMarkers(float bustHeight, float waistHeight, float hipsHeight)
    {
        float minHeight = lattice.transform.position.y;
        bustMarker.position = bustMarker.position.WithY(minHeight + bustHeight);
        waistMarker.position = waistMarker.position.WithY(minHeight + waistHeight);
        hipsMarker.position = hipsMarker.position.WithY(minHeight + hipsHeight);
    }

    /// <summary>
    /// Hides all three markers, then shows at most one; where hitboxes overlap, bust wins over
    /// waist and waist over hips. A null camera makes WorldToScreenPoint use the position's x and y
    /// as screen coordinates.
    /// </summary>
    public void UpdateMarkerVisibility()
    {
        if (bustMarker != null)
        {
            bustMarker.gameObject.SetActive(false);
            waistMarker.gameObject.SetActive(false);
            hipsMarker.gameObject.SetActive(false);

            if (!_isEnabled)
            {
                return;
            }
            
            if (RectTransformUtility.RectangleContainsScreenPoint(bustHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.transform.position)))
            {
                bustMarker.gameObject.SetActive(true);
            }
            else if (RectTransformUtility.RectangleContainsScreenPoint(waistHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.rectTransform.position)))
            {
                waistMarker.gameObject.SetActive(true);
            }
            else if (RectTransformUtility.RectangleContainsScreenPoint(hipsHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.rectTransform.position)))
            {
                hipsMarker.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Example: the tape moves into the waist hitbox, which clears _waistChanged and resets the
    /// timer; after more than 0.5 s without moving, the paper gets the waist value and the flag is
    /// set, so further stillness writes nothing until the tape moves again.
    /// </summary>
    private void RecordMeasurements()
    {
        if (!_isTapeOnBody)
        {
            return;
        }

        if (measuringTapeStart.transform.position != _previousTapePosition)
        {
            _measureTime = 0;
            _previousTapePosition = measuringTapeStart.transform.position;
            if (RectTransformUtility.RectangleContainsScreenPoint(bustHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.transform.position)))
            {
                _bustChanged = false;
            }
            else if (RectTransformUtility.RectangleContainsScreenPoint(waistHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.rectTransform.position)))
            {
                _waistChanged = false;
            }
            else if (RectTransformUtility.RectangleContainsScreenPoint(hipsHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.rectTransform.position)))
            {
                _hipsChanged = false;
            }
        }
        else
        {
            _measureTime += Time.deltaTime;
        }
        
        if (_measureTime <= 0.5f)
        {
            return;
        }

        if (!_bustChanged && RectTransformUtility.RectangleContainsScreenPoint(bustHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.transform.position)))
        {
            paper.SetBustMeasurement(measuringTapeEnd.value);
            _bustChanged = true;
        }
        else if (!_waistChanged && RectTransformUtility.RectangleContainsScreenPoint(waistHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.rectTransform.position)))
        {
            paper.SetWaistMeasurement(measuringTapeEnd.value);
            _waistChanged = true;
        }
        else if (!_hipsChanged && RectTransformUtility.RectangleContainsScreenPoint(hipsHitbox, RectTransformUtility.WorldToScreenPoint(null, measuringTapeStart.rectTransform.position)))
        {
            paper.SetHipsMeasurement(measuringTapeEnd.value);
            _hipsChanged = true;
        }
    }

    #region Physics

    /// <summary>
    /// Returns false when any of the four casts misses; circumferenceCm is then 0 and the hits
    /// should not be used.
    /// </summary>
    public bool TrySampleCircumferenceAt(
        Vector3 worldPos,
        out float circumferenceCm,
        out RaycastHit leftHit,
        out RaycastHit rightHit)
    {
        circumferenceCm = 0f;

        int layerMask = LayerMask.GetMask("Mannequin");

        // The box is 0.01 wide, flat in y and 1 deep in z, so it catches the nearest surface at
        // any depth within that slab.
        bool gotLeft  = Physics.BoxCast(
            worldPos - Vector3.right * startRaycastOffset, new Vector3(
                0.01f, 
                0,
                1), Vector3.right, out leftHit, Quaternion.identity, 3f, layerMask);
        bool gotRight = Physics.BoxCast(
            worldPos + Vector3.right * startRaycastOffset, new Vector3(
                0.01f, 
            0,
            1), 
            -Vector3.right, 
            out rightHit, Quaternion.identity, 3, layerMask);
        if (!gotLeft || !gotRight) return false;

        // If either of these front or back rays misses, no sample is taken, just as for the left
        // and right hits.
        bool gotFront = Physics.Raycast(worldPos.WithX(body.position.x).WithZ(-0.5f), Vector3.forward, out RaycastHit frontHit, 3, layerMask);
        bool gotBack = Physics.Raycast(worldPos.WithX(body.position.x).WithZ(0.5f), Vector3.back, out RaycastHit backHit, 3, layerMask);
        if (!gotFront || !gotBack) return false;
        
        // Since the ellipse formula is symmetric, the result does not depend on which axis is
        // longer. Example: half-widths 0.15 and 0.10 give about 79.33 before rescaling.
        float semiMajorAxis  = Vector3.Distance(leftHit.point,  rightHit.point) * 0.5f;
        float semiMinorAxis = Vector3.Distance(frontHit.point, backHit.point) * 0.5f;
        
        circumferenceCm = RescalePlausibleMeasurements(GuessCircumference(semiMajorAxis, semiMinorAxis));
        return true;
    }

    /// <summary>
    /// Starts a drag only when the pointer lies inside either tape's image, tested through cam.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (RectTransformUtility.RectangleContainsScreenPoint(measuringTapeStart.tapeImage.rectTransform, Input.mousePosition, cam) ||
            RectTransformUtility.RectangleContainsScreenPoint(measuringTapeEnd.tapeImage.rectTransform, Input.mousePosition, cam))
        {
            IsDraggingTape = true;
        }
    }

    #endregion

    /// <summary>
    /// Both tweens last 0.3 s, and IsTweeningPaper clears when the scale tween completes.
    /// </summary>
    public void Enable(bool setEnabled)
    {
        _isEnabled = setEnabled;

        if (setEnabled)
        {
            IsTweeningPaper = true;
            PrimeTween.Tween.Scale(paper.rectTransform, 1f, 0.3f, Ease.OutExpo).OnComplete(() => IsTweeningPaper = false);
            
            // The right-edge, mid-height screen point in canvas coordinates gives x; e.g. a local
            // x of 960 becomes 960 × 0.25 − 8 = 232.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTransform, new Vector2(Screen.width, Screen.height * 0.5f), cam, out Vector2 halfScreenInCanvas);
            halfScreenInCanvas.x *= 0.25f;
            halfScreenInCanvas.x -= 8;
            if (_isMannequin)
                PrimeTween.Tween.UIAnchoredPosition(paper.rectTransform, new Vector2(halfScreenInCanvas.x, 170.1f), 0.3f, Ease.OutExpo);
            else
                PrimeTween.Tween.UIAnchoredPosition(paper.rectTransform, new Vector2(halfScreenInCanvas.x, 105.3f), 0.3f, Ease.OutExpo);
        }
        else
        {
            IsTweeningPaper = true;
            PrimeTween.Tween.UIAnchoredPosition(paper.rectTransform, new Vector2(488, 200), 0.3f, Ease.OutExpo);
            PrimeTween.Tween.Scale(paper.rectTransform, 2f, 0.3f, Ease.OutExpo).OnComplete(() => IsTweeningPaper = false);
        }
    }
    
    #region Static
    
    /// <summary>
    /// The factor 100 puts the result on the centimetre scale callers display.
    /// </summary>
    public static float GuessCircumference(float semiMajorAxis, float semiMinorAxis)
    {
        const float pi = Mathf.PI;
        //Ramanujan's approximation of the circumference of an ellipse ...
        return pi * (3 * (semiMajorAxis+semiMinorAxis) - Mathf.Sqrt( (3*semiMajorAxis+semiMinorAxis) * (semiMajorAxis+3*semiMinorAxis) )) * 100;
    }
    
    /// <summary>
    /// A linear map. For example, 80 becomes 80 × 1.155388 − 10.675156 ≈ 81.76; inputs above about
    /// 68.7 grow and inputs below it shrink.
    /// </summary>
    public static float RescalePlausibleMeasurements(float oldValue)
    {
        //[19.08, 16.5, 55.5];[99.75, 102, 102.88], new: new = old * a + b
        //18.68, [18.68, 16.5];[99.0, 102],99.94
        // (18.68 - old) * a + 99.0  = 55.5 a = 1.15742
        // (16.5 - old) * a + 102 = 102.88 a = 0.372 
        //[21.5, 20];[102.75, 108], 107.6
        //19.68, [19.68, 21.5];[103.875, 102.75],102.92
        // (19.68 - old) * a + 103.875  = 102.92 a = 0.956587
        // (21.5 - old) * a + 102.75 = 108 a = 1.15694
        // rough estimate a = 1.155388, b = (-10.675156)
        return oldValue * 1.155388f - 10.675156f;
    }

    #endregion

}
