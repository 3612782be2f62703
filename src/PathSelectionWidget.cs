/*
 * Floating control panel that edits one selected path accessory while its buttons are held. Show
 * binds a target and activates the panel, and Hide clears the target and deactivates it. Press
 * handlers set an axis input to +1 or -1 and release handlers set it back to 0. LateUpdate turns
 * each nonzero input, scaled by its speed and frame time, into offsets on the target's state, then
 * asks for a single mesh rebuild. Hover handlers show localized labels anchored on their buttons.
 */
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;

public class PathSelectionWidget : MonoBehaviour
{
    [SerializeField]
    private RectTransform raiseTrimButton;

    [SerializeField]
    private RectTransform lowerTrimButton;

    [SerializeField]
    private RectTransform rotateUpButton;

    [SerializeField]
    private RectTransform rotateDownButton;

    [SerializeField]
    private RectTransform scaleUpButton;

    [SerializeField]
    private RectTransform scaleDownButton;

    [SerializeField]
    private RectTransform removeItemButton;

    /// <summary>
    /// The accessory being edited. When it compares equal to null, LateUpdate hides the panel.
    /// </summary>
    private AccessoryItemPath target;

    /// <summary>
    /// Set by the pointer enter and exit handlers. Hide resets it so a hidden panel doesn't report
    /// the pointer as over it.
    /// </summary>
    public bool IsMouseOver { get; private set; }

    public void PointerEnter()
    {
        IsMouseOver = true;
    }

    public void PointerExit()
    {
        IsMouseOver = false;
    }

    private void Start()
    {
        // The panel starts hidden until Show is called.
        gameObject.SetActive(false);
    }

    public void Show(AccessoryItemPath item)
    {
        target = item;
        gameObject.SetActive(true);

        // Clears inputs left over from the previous target so a held button doesn't carry over and
        // move the new item.
        StopAll();
    }

    public void Hide()
    {
        target       = null;
        IsMouseOver = false;

        StopAll();

        gameObject.SetActive(false);
    }

    public void StopAll()
    {
        StopTilt();
        StopHeight();
        StopWidth();
        StopPivot();
    }

    /// <summary>
    /// Direction multipliers for each axis: -1, 0 or +1. Each stays set from press until release or
    /// StopAll.
    /// </summary>
    private float tiltInput;
    private float heightInput;
    private float widthInput;
    private float pivotInput;

    /// <summary>
    /// Rates per second of held input. For example, holding tilt for 0.5 s at 90 adds 45 to
    /// tiltAngleOffset, whatever the frame rate.
    /// </summary>
    [SerializeField] private float tiltSpeed   = 90f;
    [SerializeField] private float heightSpeed = 0.01f;
    [SerializeField] private float widthSpeed  = 0.01f;
    [SerializeField] private float pivotSpeed  = 0.5f;

    public void StartTiltPos()
    {
        tiltInput = 1f;
    }

    public void StartTiltNeg()
    {
        tiltInput = -1f;
    }

    public void StopTilt()
    {
        tiltInput = 0f;
    }

    public void StartHeightPos()
    {
        heightInput = 1f;
    }

    public void StartHeightNeg()
    {
        heightInput = -1f;
    }

    public void StopHeight()
    {
        heightInput = 0f;
    }

    public void StartWidthPos()
    {
        widthInput = 1f;
    }

    public void StartWidthNeg()
    {
        widthInput = -1f;
    }

    public void StopWidth()
    {
        widthInput = 0f;
    }

    public void StartPivotPos()
    {
        pivotInput = 1f;
    }

    public void StartPivotNeg()
    {
        pivotInput = -1f;
    }

    public void StopPivot()
    {
        pivotInput = 0f;
    }

    public void RemoveItem()
    {
        // The panel isn't hidden here. LateUpdate hides it once the target compares equal to null.
        MannequinScene.Instance.AccessoryPlacementController.DeletePathItem(target);
    }

    private void LateUpdate()
    {
        // Hide also zeroes every input and deactivates the panel, so LateUpdate stops running
        // until the next Show.
        if (target == null)
        {
            Hide();
            return;
        }

        // Scaling by frame time keeps the edit rate independent of frame rate. At 60 fps, a held
        // height input adds about 0.000167 per frame.
        float dt      = Time.deltaTime;
        bool  changed = false;

        // apply each held button every frame
        if (tiltInput != 0)
        {
            target.state.tiltAngleOffset += tiltInput * tiltSpeed * dt;
            changed                      =  true;
        }

        if (heightInput != 0)
        {
            target.state.heightOffset += heightInput * heightSpeed * dt;
            changed                   =  true;
        }

        if (widthInput != 0)
        {
            target.state.widthOffset += widthInput * widthSpeed * dt;
            changed                  =  true;
        }

        if (pivotInput != 0)
        {
            target.state.pivotOffset += pivotInput * pivotSpeed * dt;
            changed                  =  true;
        }

        // single mesh rebuild for all changed handles this frame
        if (changed)
        {
            target.MarkMeshDirty();
        }
    }

    public void ShowRaiseTrimLabel()
    {
        // Each label is anchored to its own button's GameObject, and its text comes from a
        // localized template.
        GameManager.Instance.hoverLabel.ShowLabel(raiseTrimButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRaiseTrim));
    }

    public void ShowLowerTrimLabel()
    {
        GameManager.Instance.hoverLabel.ShowLabel(lowerTrimButton.gameObject, LocalizedContent.Format(UiTemplates.HoverLowerTrim));
    }

    public void ShowRotateUpLabel()
    {
        GameManager.Instance.hoverLabel.ShowLabel(rotateUpButton.gameObject, LocalizedContent.Format(UiTemplates.HoverTiltUp));
    }

    public void ShowRotateDownLabel()
    {
        GameManager.Instance.hoverLabel.ShowLabel(rotateDownButton.gameObject, LocalizedContent.Format(UiTemplates.HoverTiltDown));
    }

    public void ShowScaleUpButton()
    {
        GameManager.Instance.hoverLabel.ShowLabel(scaleUpButton.gameObject, LocalizedContent.Format(UiTemplates.HoverIncreaseSize));
    }

    public void ShowScaleDownButton()
    {
        GameManager.Instance.hoverLabel.ShowLabel(scaleDownButton.gameObject, LocalizedContent.Format(UiTemplates.HoverDecreaseSize));
    }

    public void ShowRemoveItemLabel()
    {
        GameManager.Instance.hoverLabel.ShowLabel(removeItemButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRemoveItem));
    }

    public void HideLabel()
    {
        // A single hide call serves every button's label.
        GameManager.Instance.hoverLabel.HideLabel();
    }
}
