/*
 * Edits the transform of one selected accessory while press-and-hold buttons are held. Show stores
 * the target and turns the panel on. Button events set per-axis input values of -1, 0 or 1, and
 * each LateUpdate turns the non-zero ones into a rotation, a uniform scale and an offset along the
 * surface normal, scaled by Time.deltaTime. Hide clears the target and every input before turning
 * the panel off, and LateUpdate calls Hide itself once the target becomes null. Hover handlers
 * place a shared, localized label next to the matching button.
 */
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectionWidget : MonoBehaviour
{
    [SerializeField] private AccessoryPlacementController controller;
    [SerializeField] private RectTransform cloneButton;
    [SerializeField] private RectTransform raiseButton;
    [SerializeField] private RectTransform lowerButton;
    [SerializeField] private RectTransform resetButton;
    [SerializeField] private RectTransform scaleUpButton;
    [SerializeField] private RectTransform scaleDownButton;
    [SerializeField] private RectTransform rotateCwButton;
    [SerializeField] private RectTransform rotateCcwButton;
    [SerializeField] private RectTransform rotateUpButton;
    [SerializeField] private RectTransform rotateDownButton;
    [SerializeField] private RectTransform rotateLeftButton;
    [SerializeField] private RectTransform rotateRightButton;
    
    /// <summary>
    /// Written only by PointerEnter, PointerExit and Hide in this class.
    /// </summary>
    public bool IsMouseOver { get; private set; }
    
    /// <summary>
    /// The accessory being edited; it is null while the panel is hidden.
    /// </summary>
    private AccessoryItem target;
    
    /// <summary>
    /// Degrees per second on each held rotation axis.
    /// </summary>
    [SerializeField] private float rotationSpeed = 90f;
    [SerializeField] private float scaleSpeed = 1f;
    [SerializeField] private float minScale = 0.3f;
    [SerializeField] private float maxScale = 2f;
    /// <summary>
    /// Offset per second along the surface normal; at 0.02, going from 0 to maxRaiseOffset 0.1
    /// takes 5 seconds of holding.
    /// </summary>
    [SerializeField] private float raiseSpeed = 0.02f;
    [SerializeField] private float minRaiseOffset = -0.01f;
    [SerializeField] private float maxRaiseOffset = 0.1f;

    /// <summary>
    /// One component per Euler axis, each held at -1, 0 or 1 until the matching Stop call.
    /// </summary>
    private Vector3 rotationInput;
    private float scaleInput;
    private float raiseInput;
 
    public void PointerEnter() => IsMouseOver = true;
    public void PointerExit() => IsMouseOver = false;
    
    /// <summary>
    /// The panel starts hidden; Show is what activates it.
    /// </summary>
    private void Start() => gameObject.SetActive(false);
    
    public void Show(AccessoryItem item)
    {
        target = item;
        gameObject.SetActive(true);
        // Clears input held over from a previous item, so a newly shown item does not start moving
        // on its own.
        StopAll();
    }
    public void Hide()
    {
        target = null;
        rotationInput = Vector3.zero;
        scaleInput = 0f;
        raiseInput = 0f;
        IsMouseOver = false;
        StopAll();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Zeroes every rotation axis, the scale input and the raise input.
    /// </summary>
    public void StopAll()
    {
        StopRotateX();
        StopRotateY();
        StopRotateZ();
        StopScale();
        StopRaise(); 
    }

    /// <summary>
    /// A Start call holds its input at full strength until the matching Stop or StopAll. A Pos and
    /// a Neg call on the same axis overwrite each other rather than cancelling out.
    /// </summary>
    public void StartRotateXPos() => rotationInput.x = 1f;
    public void StartRotateXNeg() => rotationInput.x = -1f;
    public void StopRotateX() => rotationInput.x = 0f;
    public void StartRotateYPos() => rotationInput.y = 1f;
    public void StartRotateYNeg() => rotationInput.y = -1f;
    public void StopRotateY() => rotationInput.y = 0f;
    public void StartRotateZPos() => rotationInput.z = 1f;
    public void StartRotateZNeg() => rotationInput.z = -1f;
    public void StopRotateZ() => rotationInput.z = 0f;
    public void StartScaleUp() => scaleInput = 1f;
    public void StartScaleDown() => scaleInput = -1f;
    public void StopScale() => scaleInput = 0f;

    public void StartRaise() => raiseInput = 1f;
    public void StartLower() => raiseInput = -1f;
    public void StopRaise() => raiseInput = 0;

    /// <summary>
    /// Moves the item back along the surface normal by the stored normalOffset, zeroes that offset,
    /// and records the result as placedPos. Rotation is set so the forward axis faces
    /// surfaceNormal. Example: placedPos (0,0.05,0), normal up and offset 0.05 give position
    /// (0,0,0). Scale is left unchanged.
    /// </summary>
    public void ResetTransform()
    {
        target.transform.localPosition = target.state.placedPos - target.state.surfaceNormal * target.state.normalOffset; 
        target.state.normalOffset = 0f;
        target.state.placedPos = target.transform.localPosition;
        target.transform.localRotation = Quaternion.LookRotation(target.state.surfaceNormal);
        target.state.placedRot = target.transform.localRotation;
    }

    public void CopyItem()
    {
        // Copying proceeds only when player progress reports owning the item's definition;
        // otherwise it prints a message and stops. The copy itself is made by the controller from
        // its own selected item.
        if (!PlayerProgress.Current.HasAccessoryItem(target.state.definition))
        {
            print("Do not have "+target.state.definition);
            return;
        }
        
        controller.CopySelectedItem();
    }
    
    private void LateUpdate()
    {

        // A lost target closes the panel, and the inactive object then receives no more LateUpdate
        // calls.
        if (target == null)
        {
            Hide();
            return;
        }

        float dt = Time.deltaTime;

        // This frame's step is built as Euler angles and applied in the item's surface frame.
        // Example: input (1,0,0), 90 degrees per second and dt 0.02 give 1.8 degrees about x.
        if (rotationInput != Vector3.zero)
        {
            target.RotateInSurfaceFrame(Quaternion.Euler(
                rotationInput * rotationSpeed * dt
            ));
        }

        if (scaleInput != 0f)
        {
            // Example: scale 1.99 plus 1 × 1 × 0.02 gives 2.01, which is clamped to 2.
            target.state.scale = Mathf.Clamp(target.state.scale + scaleInput * scaleSpeed * dt, minScale, maxScale);
            target.transform.localScale = Vector3.one * target.state.scale;
        }

        if (raiseInput != 0f)
        {
            // The position moves only by the clamped change. At the 0.1 limit with input 1,
            // newOffset stays 0.1, the difference is 0 and the item does not move. placedPos
            // follows the item so ResetTransform subtracts the right offset.
            float newOffset = Mathf.Clamp(target.state.normalOffset + raiseInput * raiseSpeed * dt, minRaiseOffset, maxRaiseOffset);
            target.transform.localPosition += target.state.surfaceNormal * (newOffset - target.state.normalOffset); 
            target.state.normalOffset = newOffset;
            target.state.placedPos = target.transform.localPosition;
        }
        
    }

    /// <summary>
    /// Each hover handler anchors the shared hover label on its own button and shows that button's
    /// localized text.
    /// </summary>
    public void ShowCloneLabel() => GameManager.Instance.hoverLabel.ShowLabel(cloneButton.gameObject, LocalizedContent.Format(UiTemplates.HoverDuplicate));
    public void ShowScaleUpLabel() => GameManager.Instance.hoverLabel.ShowLabel(scaleUpButton.gameObject, LocalizedContent.Format(UiTemplates.HoverIncreaseSize));
    public void ShowScaleDownLabel() => GameManager.Instance.hoverLabel.ShowLabel(scaleDownButton.gameObject, LocalizedContent.Format(UiTemplates.HoverDecreaseSize));
    public void ShowRotateClockwiseLabel() => GameManager.Instance.hoverLabel.ShowLabel(rotateCwButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRotateClockwise));
    public void ShowRotateCounterClockwiseLabel() => GameManager.Instance.hoverLabel.ShowLabel(rotateCcwButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRotateCounterClockwise));
    public void ShowRotateLeftLabel() => GameManager.Instance.hoverLabel.ShowLabel(rotateLeftButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRotateLeft));
    public void ShowRotateRightLabel() => GameManager.Instance.hoverLabel.ShowLabel(rotateRightButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRotateRight));
    public void ShowRotateUpLabel() => GameManager.Instance.hoverLabel.ShowLabel(rotateUpButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRotateUp));
    public void ShowRotateDownLabel() => GameManager.Instance.hoverLabel.ShowLabel(rotateDownButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRotateDown));
    public void ShowRaiseLabel() => GameManager.Instance.hoverLabel.ShowLabel(raiseButton.gameObject, LocalizedContent.Format(UiTemplates.HoverRaise));
    public void ShowLowerLabel() => GameManager.Instance.hoverLabel.ShowLabel(lowerButton.gameObject, LocalizedContent.Format(UiTemplates.HoverLower));
    public void ShowResetLabel() => GameManager.Instance.hoverLabel.ShowLabel(resetButton.gameObject, LocalizedContent.Format(UiTemplates.HoverResetPosition));

    public void HideHoverLabel() => GameManager.Instance.hoverLabel.HideLabel();
}
