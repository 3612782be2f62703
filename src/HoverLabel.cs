/*
 * Runs the single tooltip shared by hover triggers. ShowLabel sets the text, sizes the layout,
 * places the label 50 units above the cursor, clamps it inside the base canvas and pops it in with
 * a scale tween. HideLabel shrinks it and deactivates it. _target records which object owns the
 * label, so one object's exit does not hide a label shown for another, and _hiding lets a new show
 * interrupt a hide. Holding the left mouse button hides it.
 */
using Framework;
using PrimeTween;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HoverLabel : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI label;
    [SerializeField] private RectTransform rectTransform;

    private GameObject _target;
    private bool _hiding;

    private void Awake()
    {
        // Replaces the serialized reference with this object's own RectTransform.
        rectTransform = GetComponent<RectTransform>();
    }

    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // Passing the current owner always matches, so any held left button hides the label.
            HideLabel(_target);
        }
    }

    public void ShowLabel(GameObject target, string text)
    {
        // Repeated calls for the shown owner return early, so callers may call this every frame
        // without restarting the pop-in.
        if (_target == target && gameObject.activeSelf && !_hiding)
        {
            return;
        }

        _target = target;
        _hiding = false;
        // Stops running tweens, including a hide whose completion would otherwise deactivate the
        // new label.
        Tween.StopAll(transform);

        label.text = text;

        // Rebuilds the layout now so the size used for clamping fits the new text.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);

        RectTransform canvasRectTransform = (RectTransform)SingletonBehaviour<SharedPanelInteractor>.Instance.baseUICanvas.transform;

        // The null camera matches a Screen Space Overlay canvas; the result is measured from the
        // canvas centre.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTransform, Input.mousePosition, null, out Vector2 localMousePosition);

        Vector2 localPosition = localMousePosition + Vector2.up * 50.0f;

        // Half sizes, because the position is clamped as the label's centre; with a canvas height
        // of 1080 and a half height of 40, a target y of 570 gives 610 > 540, so y becomes 500.
        float localHeight = rectTransform.GetLocalHeight() * 0.5f;
        float localWidth = rectTransform.GetLocalWidth() * 0.5f;

        if (localPosition.y + localHeight > canvasRectTransform.rect.height * 0.5f)
        {
            localPosition.y = canvasRectTransform.rect.height * 0.5f - localHeight;
        }
        else if (localPosition.y - localHeight < -canvasRectTransform.rect.height * 0.5f)
        {
            localPosition.y = -canvasRectTransform.rect.height * 0.5f + localHeight;
        }
        if (localPosition.x + localWidth > canvasRectTransform.rect.width * 0.5f)
        {
            localPosition.x = canvasRectTransform.rect.width * 0.5f - localWidth;
        }
        else if (localPosition.x - localWidth < -canvasRectTransform.rect.width * 0.5)
        {
            localPosition.x = -canvasRectTransform.rect.width * 0.5f + localWidth;
        }

        ((RectTransform)transform).anchoredPosition = localPosition + new Vector2(canvasRectTransform.rect.width, canvasRectTransform.rect.height) * 0.5f;

        gameObject.SetActive(true);
        SingletonBehaviour<SoundController>.Instance.hoverDisplayPopup.Play();
        transform.localScale = Vector3.one * 0.01f;
        Tween.Scale(transform, Vector3.one, 0.3f, Ease.OutExpo);
    }

    public void HideLabel(GameObject checkedTarget)
    {
        // Ignores the call unless checkedTarget owns the label.
        if (_target == checkedTarget)
        {
            _hiding = true;
            Tween.Scale(transform, 0.01f * Vector3.one, 0.3f, Ease.OutExpo).OnComplete(transform, _ =>
            {
                gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Hides whatever is shown, whoever owns it.
    /// </summary>
    public void HideLabel()
    {
        _hiding = true;
        Tween.Scale(transform, 0.01f * Vector3.one, 0.3f, Ease.OutExpo).OnComplete(transform, _ =>
        {
            gameObject.SetActive(false);
        });
    }
}
