using System;
using Deform;
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static UnityEngine.Mathf;

public class Mannequin : MonoBehaviour
{
    /// <summary>
    /// Momentum is tuned as degrees per frame at this rate; multiplying by deltaTime times this
    /// value keeps the spin speed the same at any frame rate.
    /// </summary>
    const float ReferenceFrameRate = 60;
         
    [SerializeField]
    float rotateSpeed = 1f;
    
    public LatticeRandomizer lattice;

    [SerializeField] MeshRenderer bodyRenderer;
    
    /// <summary>
    /// Degrees per reference frame. Keys, the wheel and drag all feed it; it decays toward zero
    /// each frame.
    /// </summary>
    float rotationMomentum = 0;
    /// <summary>
    /// Rotation accumulated since the last spin sound; the remainder is carried over, so sounds
    /// keep a steady spacing.
    /// </summary>
    float rotationSinceSound;
    bool rotateToForward;
    Quaternion targetRotation;

    bool _redeformChildrenPending;
    public bool IsDragging { get; private set; }

    void OnEnable()
    {
        // A newly-reactivated Deformable can miss the most recent deformation that fell due while
        // it was inactive, so flag the children to be re-deformed on the next LateUpdate, after
        // the reactivation has flushed the held Transform changes.
        _redeformChildrenPending = true;
    }

    // Force the rebuild directly at the first LateUpdate after reactivation: that is after Unity
    // has applied the reactivation and after the held sleeve transforms have been flushed, so the
    // deformation carries that frame's updated transforms rather than the build-time ones.
    void LateUpdate()
    {
        if (!_redeformChildrenPending)
        {
            return;
        }
        _redeformChildrenPending = false;
        // Only Custom update mode deformables are forced here; any other mode is left to its own
        // update.
        foreach (var deformable in GetComponentsInChildren<Deformable>())
        {
            if (deformable.UpdateMode == UpdateMode.Custom)
            {
                deformable.ForceImmediateUpdate();
            }
        }
        // Commit any collider shift caused by the deform to the physics scene now, before the
        // next step's queries run.
        Physics.SyncTransforms();
    }

    public void ApplyMeasurements(Measurements measurements)
    {
        lattice.ApplyMeasurements(measurements);
    }

    public void ApplyDisplayColor(MannequinDisplayColor color)
    {
        bodyRenderer.sharedMaterial = color.material;
    }

    public void ProcessInput(bool allowScrollRotate = true, bool allowKeyboardRotate = true)
    {
        if (rotateToForward)
        {
            // While turning to face forward, keys, wheel and drag momentum are all ignored until
            // the turn is within 1 degree.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 5);
            if (Quaternion.Angle(transform.rotation, targetRotation) < 1)
            {
                rotateToForward = false;
            }

            return;
        }

        if (allowKeyboardRotate)
        {
            if (InputReader.LeftKey)
                rotationMomentum += Time.deltaTime * 20;
            else if (InputReader.RightKey)
                rotationMomentum += -Time.deltaTime * 20;
        }

        if (allowScrollRotate)
        {
            rotationMomentum += InputReader.MouseWheelDelta.y * rotateSpeed;
        }
        
        // Exponential decay; values under 0.005 are zeroed so the spin fully stops instead of
        // creeping on forever.
        rotationMomentum = Lerp(rotationMomentum, 0, Time.deltaTime * 5);
        if (Abs(rotationMomentum) < 0.005f)
            rotationMomentum = 0;

        var rotationAmount = rotationMomentum * Time.deltaTime * ReferenceFrameRate;

        // Returning on zero also skips the sound counter, so a still mannequin never plays the
        // spin sound.
        if (rotationAmount == 0)
            return;

        rotationSinceSound += Abs(rotationAmount);
        // Subtracting the threshold instead of resetting keeps the leftover amount, so a fast spin
        // plays one sound per threshold crossed.
        if (rotationSinceSound > SingletonBehaviour<SoundController>.Instance.mannequinSpinSoundFrequency)
        {
            SingletonBehaviour<SoundController>.Instance.mannequinSpin.Play();
            rotationSinceSound -= SingletonBehaviour<SoundController>.Instance.mannequinSpinSoundFrequency;
        }

        transform.Rotate(Vector3.up, rotationAmount);
    }

    public void ProcessDragInput(bool canBeginDrag = true)
    {
        if (InputReader.LeftMouseDown & canBeginDrag)
        {
            IsDragging = true;
        }
        // Uses the raw mouse button so that a release ends the drag even when the press could not
        // begin one.
        if (!Input.GetMouseButton(0))
        {
            IsDragging = false;
        }

        if (IsDragging && InputReader.LeftMouse)
        {
            // Dividing by the frame factor cancels the later multiply by deltaTime times 60, so
            // the turn follows the mouse delta whatever the frame rate.
            rotationMomentum = Input.mousePositionDelta.x * rotateSpeed * 0.25f / (Time.deltaTime * ReferenceFrameRate);
        }
    }

    public void RotateToForward(Vector3 worldPoint)
    {
        rotateToForward = true;
        // The height is dropped so the turn stays about the vertical axis only.
        var pointDirection = (worldPoint - transform.position).WithY(0);
        // Rotates the point's direction onto -Z, so the clicked side ends up facing -Z.
        targetRotation = Quaternion.FromToRotation(pointDirection, -Vector3.forward) * transform.rotation;

    }

    /// <summary>
    /// Bit flags: a piece can cover several zones at once, combined with |.
    /// </summary>
    [Flags]
    public enum Zones
    {
        None = 0,
        BodiceFront = 1 << 0,
        BodiceBack = 1 << 1,
        BodiceLeft = 1 << 2,
        BodiceRight = 1 << 3,
        SkirtFront = 1 << 4,
        SkirtBack = 1 << 5,
        SkirtLeft = 1 << 6,
        SkirtRight = 1 << 7,
        Collar = 1 << 8,
        ArmLeft = 1 << 9,
        ArmRight = 1 << 10,
        CuffLeft = 1 << 11,
        CuffRight = 1 << 12,
    }
}
