/*
 * Drives a knob (mover) between two clamp transforms by mouse drag and exposes its position as a
 * 0–1 setting. Call Select when the drag starts to record the offset between knob and cursor.
 * UpdatePosition then moves the knob each frame, projecting the mouse ray onto a camera-facing
 * plane through this object.
 */
using UnityEngine;
using Framework;

public class SewingSpeedControl : MonoBehaviour
{
    public Transform mover;
    public Transform leftClamp;
    public Transform rightClamp;
    private float selectOffset;

    public float SpeedSetting
    {
        // The right clamp maps to 0 and the left clamp to 1. For example, clamps at x -1 and 1
        // with the mover at 0.5 give InverseLerp 0.75, so the setting is 0.25.
        get => 1 - Mathf.InverseLerp(leftClamp.localPosition.x, rightClamp.localPosition.x, mover.localPosition.x);
        // Lerp clamps value to the range 0–1. It also sets y and z from the clamps, not just x.
        set => mover.transform.localPosition = Vector3.Lerp(rightClamp.localPosition, leftClamp.localPosition, value);
    }

    public void Select(Camera camera)
    {
        // Keeping this offset stops the knob from jumping to the cursor when it is grabbed.
        selectOffset = mover.localPosition.x - GetMouseXPoint(camera);
    }

    private float GetMouseXPoint(Camera mouseCam)
    {
        var ray = mouseCam.GetMouseRay();

        Plane plane = new Plane(-mouseCam.transform.forward, transform.position);
        if (plane.Raycast(ray, out var distance))
        {
            var mousePosWorld = ray.GetPoint(distance);
            var mouseLocal = transform.InverseTransformPoint(mousePosWorld);
            
            return mouseLocal.x;
        }

        // A ray parallel to the plane, or one that meets it only behind its origin, falls back to
        // x = 0.
        return 0;
    }

    public void UpdatePosition(Camera mouseCam)
    {
        var mouseX = GetMouseXPoint(mouseCam);
        var localPosition = mover.transform.localPosition;
        localPosition.x = Mathf.Clamp(mouseX + selectOffset, leftClamp.transform.localPosition.x,
            rightClamp.transform.localPosition.x);
        mover.transform.localPosition = localPosition;
    }
}
