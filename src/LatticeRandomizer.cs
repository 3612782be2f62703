using Deform;
using Deform.Masking;
using Unity.Mathematics;
using UnityEngine;

/// <summary>
/// Shapes a body (the mannequin, or a client being measured) through its Deform lattice. Bust,
/// waist and hips run 0..1 and widen the lattice rows at their heights from minScale to maxScale;
/// rows between them are blended, rows beyond them follow the nearest one.
/// </summary>
public class LatticeRandomizer : MonoBehaviour
{
    [SerializeField] private LatticeDeformer lattice;
    public ArmMask armMask;

    [Header("Row heights, as fractions of the lattice height")]
    [SerializeField] private float hipsHeight = 0.25f;
    [SerializeField] private float waistHeight = 0.5f;
    [SerializeField] private float bustHeight = 0.75f;

    [Header("Width scale at 0 and at 1")]
    [SerializeField] private float minScale = 0.8f;
    [SerializeField] private float maxScale = 1.2f;

    /// <summary>
    /// The control points as modelled, taken before the first change.
    /// </summary>
    private float3[] _rest;

    public LatticeDeformer LatticeDeformer => lattice;
    public float Bust { get; private set; } = 0.5f;
    public float Waist { get; private set; } = 0.5f;
    public float Hips { get; private set; } = 0.5f;

    public void SetBust(float value) { Bust = value; Apply(); }
    public void SetWaist(float value) { Waist = value; Apply(); }
    public void SetHips(float value) { Hips = value; Apply(); }

    public void ApplyMeasurements(Measurements measurements)
    {
        Bust = measurements.bust;
        Waist = measurements.waist;
        Hips = measurements.hips;
        Apply();
    }

    public Measurements GetMeasurements() => new Measurements { bust = Bust, waist = Waist, hips = Hips };

    /// <summary>
    /// The value at which a row keeps its modelled width (scale 1).
    /// </summary>
    public float GetNeutralBust() => Neutral;
    public float GetNeutralWaist() => Neutral;
    public float GetNeutralHips() => Neutral;

    private float Neutral => Mathf.InverseLerp(minScale, maxScale, 1f);

    private void Apply()
    {
        var points = lattice.ControlPoints;
        if (_rest == null || _rest.Length != points.Length)
        {
            _rest = (float3[])points.Clone();
        }
        var resolution = lattice.Resolution;
        for (var y = 0; y < resolution.y; y++)
        {
            var scale = RowScale(resolution.y > 1 ? (float)y / (resolution.y - 1) : 0.5f);
            for (var z = 0; z < resolution.z; z++)
            {
                for (var x = 0; x < resolution.x; x++)
                {
                    var i = lattice.GetIndex(x, y, z);
                    var p = _rest[i];
                    points[i] = new float3(p.x * scale, p.y, p.z * scale);
                }
            }
        }
    }

    private float RowScale(float height)
    {
        float t;
        if (height <= hipsHeight) t = Hips;
        else if (height <= waistHeight) t = Mathf.Lerp(Hips, Waist, Mathf.InverseLerp(hipsHeight, waistHeight, height));
        else if (height <= bustHeight) t = Mathf.Lerp(Waist, Bust, Mathf.InverseLerp(waistHeight, bustHeight, height));
        else t = Bust;
        return Mathf.LerpUnclamped(minScale, maxScale, t);
    }
}
