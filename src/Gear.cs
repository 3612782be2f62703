/*
 * A draggable dial that sets one body measurement. `OnPointerDown` starts a drag, and releasing
 * the left mouse button in `Update` ends it. While dragging, the mouse's angle change around the
 * gear's centre becomes a change in a 0..1 value. That value rotates the gear through
 * `rotationRange`, goes to the lattice setter for `bodyPart`, and then the tape and paper are
 * refreshed. `SetGearPosition` sets the value and rotation only.
 */
using Framework;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;

public class Gear : MonoBehaviour, IPointerDownHandler
{
    public float gearRatio = 1;
    public FloatRange rotationRange;
    public BodyPart bodyPart;

    [SerializeField]
    private LatticeRandomizer targetLattice;

    [SerializeField]
    private Transform sampleHeight;

    [SerializeField]
    private TextMeshPro output;

    [SerializeField]
    private Camera cam;

    [SerializeField]
    private PersonMeasurer personMeasurer;

    [SerializeField]
    private MeasurePaper paper;

    public enum BodyPart
    {
        Bust,
        Waist,
        Hips,
    }

    private float _value;

    private bool _isDragging = false;
    private Vector3 _previousMousePos;

    void Start()
    {
        // The lattice starts at the midpoint, matching `_value`.
        SetBodyPart(0.5f);
        _value = 0.5f;
        paper.UpdateAccuracy();
    }

    void Update()
    {
        // Release is checked first, so no motion is applied on the release frame.
        if (Input.GetMouseButtonUp(0))
        {
            _isDragging = false;
        }

        if (_isDragging)
        {
            // The screen point is projected at depth 5, then flattened to the gear's z so both
            // vectors lie in its plane.
            var mousePos = cam.ScreenToWorldPoint(Input.mousePosition.WithZ(5)).WithZ(transform.position.z);

            var v1 = _previousMousePos - transform.position;
            var v2 = mousePos - transform.position;

            var deltaAngle = Vector3.SignedAngle(v1, v2, Vector3.back);
            var newValue = _value;
            // Degrees turned become a fraction of the range's span. Example: with `gearRatio` 1
            // and a range of -90..90, an 18 degree turn adds 0.1.
            newValue += deltaAngle * gearRatio / (rotationRange.Max - rotationRange.Min);
            // Turning past an end is discarded, so turning back moves the value at once.
            newValue = Mathf.Clamp01(newValue);

            transform.localRotation = Quaternion.Euler(0, 0, rotationRange.Lerp(newValue));

            SetBodyPart(newValue);
            _value = newValue;
            // Stored each frame so the next angle is measured from this frame's position.
            _previousMousePos = mousePos;
            personMeasurer.UpdateTape(true);
            paper.SetMannequinMeasurement(bodyPart);
        }
    }

    /// <summary>
    /// Leaves the lattice, tape and paper unchanged.
    /// </summary>
    public void SetGearPosition(float value)
    {
        _value = value;
        transform.localRotation = Quaternion.Euler(0, 0, rotationRange.Lerp(value));
    }
    
    private void SetBodyPart(float newValue)
    {
        switch (bodyPart)
        {
            case BodyPart.Bust:
                targetLattice.SetBust(newValue);
                break;
            case BodyPart.Waist:
                targetLattice.SetWaist(newValue);
                break;
            case BodyPart.Hips:
                targetLattice.SetHips(newValue);
                break;
            default:
                return;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isDragging = true;
        _previousMousePos = cam.ScreenToWorldPoint(Input.mousePosition.WithZ(5)).WithZ(transform.position.z);
    }
}
