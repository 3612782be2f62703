/*
 * Pops a text label up over a world object on the shared base UI canvas and shrinks it away after
 * a given time; calling ShowLabel again cancels the pending hide and restarts the pop-in.
 */
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;

public class PopupLabel : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI label;
    public void ShowLabel(GameObject target, string text, float time)
    {
        var canvas = SharedPanelInteractor.Instance.baseUICanvas.transform as RectTransform;

        var screenPoint = Camera.main.WorldToScreenPoint(target.transform.position);
        var v = new Vector2(screenPoint.x, screenPoint.y);
        // A null camera maps the point as for a screen-space overlay canvas, and adding half the
        // canvas size moves it from a centred origin to the lower-left corner.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, v, null, out var pos);
        (transform as RectTransform).anchoredPosition = pos + new Vector2(canvas.rect.width, canvas.rect.height) * 0.5f;

        Tween.StopAll(transform);
        CancelInvoke(nameof(HideLabel));

        label.text = text;
        gameObject.SetActive(true);
        transform.localScale = Vector3.one * 0.01f;
        Tween.Scale(transform, Vector3.one, 0.3f, Ease.OutExpo);
        Invoke(nameof(HideLabel), time);
    }

    public void HideLabel()
    {
        // Once the shrink completes, SmartDestroy is called on the label's GameObject.
        Tween.Scale(transform, 0.01f * Vector3.one, 0.3f, Ease.OutExpo).OnComplete(transform, t => gameObject.SmartDestroy());
    }
}
