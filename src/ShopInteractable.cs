/*
 * Holds the shop state of one fabric or accessory. Initialize records the item and captures its
 * local position and scale as home. Select tweens it to a world position at three times home
 * scale, and Deselect tweens it back. Sequence is public so other components, such as ShopBolt,
 * can stop and replace the running movement. Each frame, Update chooses one of three behaviours:
 * it tilts the pivot while Highlighted, leaves rotation alone when ManagesOwnRotation is set, or
 * turns the item toward the mouse while selected and back to identity otherwise.
 */
using SoundManager;
using PrimeTween;
using UnityEngine;

public class ShopInteractable : MonoBehaviour
{
    public bool Highlighted;
    public Sequence Sequence;
    [SerializeField] private Transform pivot;
    private const float HighlightAngle = -10f;
    private const float TiltSpeed = 90f;
    private const float MouseRotateMaxY = 90f;
    private const float MouseRotateMaxX = 90f;
    private bool _selected;
    public string PrettyName { get; private set; }
    public Fabric Fabric { get; private set; }
    public AccessoryDefinition Accessory { get; private set; }
    public Vector3 HomePosition { get; private set; }
    public Vector3 HomeScale { get; private set; }
    public bool ManagesOwnRotation;

    public void Initialize(Fabric fabric, Transform pivot = null)
    {
        Fabric = fabric;
        PrettyName = fabric.PrettyName;
        // Leaving pivot null sends Update down the mouse-rotation path instead of the tilt path.
        this.pivot = pivot;
        // Home is read at Initialize time, so the item must already sit in its shelf place when
        // this is called.
        CaptureHome();
    }
        
    public void Initialize(AccessoryDefinition accessory)
    {
        Accessory = accessory;
        PrettyName = accessory.PrettyName;
        CaptureHome();
    }

    private void CaptureHome()
    {
        HomePosition = transform.localPosition;
        HomeScale = transform.localScale;
    }

    public void Select(Vector3 previewPos)
    {
        _selected = true;
        Sequence.Stop();
        Sequence = Sequence.Create()
            .Group(Tween.Position(transform, previewPos, 0.3f, Ease.OutCubic))
            .Group(Tween.Scale(transform, HomeScale * 3f, 0.5f, Ease.OutSine));
        // Only accessories other than lace and trim play a select sound; fabrics and those two
        // types are silent.
        if (Accessory != null && Accessory.accessoryType != AccessoryType.Lace && Accessory.accessoryType != AccessoryType.Trim)
        {
            if (Accessory.accessoryType.hard)
            {
                SoundController.Instance.accessorySelectHard.Play();
            }
            else
            {
                SoundController.Instance.accessorySelectSoft.Play();
            }
        }
    }

    public void Deselect()
    {
        _selected = false;
        Sequence.Stop();
        Sequence = Sequence.Create()
            .Group(Tween.LocalPosition(transform, HomePosition, 0.25f, Ease.OutCubic))
            .Group(Tween.Scale(transform, HomeScale, 0.25f, Ease.OutSine));
    }

    private void Update()
    {
        if (pivot != null)
        {
            var targetAngle = Highlighted ? HighlightAngle : 0.0f;
            // Turns at 90 degrees per second, so the full 10-degree tilt takes about 0.11 s.
            pivot.localRotation = Quaternion.RotateTowards(
                pivot.localRotation,
                Quaternion.Euler(targetAngle, 0f, 0f),
                Time.deltaTime * TiltSpeed);
            return;
        }

        if (ManagesOwnRotation)
        {
            return;
        }

        var targetRotation = Quaternion.identity;
        if (_selected)
        {
            var mousePosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);
            // Viewport coordinates are clamped to 0..1 and centred to -0.5..0.5, so each axis
            // turns at most 45 degrees. For example, the mouse at the right edge gives mouseX 0.5
            // and a yaw of -45.
            var mouseX = Mathf.Clamp01(mousePosition.x) - 0.5f;
            targetRotation = Quaternion.Euler(-(Mathf.Clamp01(mousePosition.y) - 0.5f) * MouseRotateMaxX, -mouseX * MouseRotateMaxY, 0f);
        }
        // Slerp clamps its factor at 1, so whenever deltaTime is at least 1/90 s the target is
        // reached in that frame.
        transform.localRotation = Quaternion.Slerp(transform.localRotation, targetRotation, Time.deltaTime * TiltSpeed);
    }
}
