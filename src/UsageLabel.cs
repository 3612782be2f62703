/*
 * Places a text label 150 units above the mouse on the base UI canvas and shows or hides it, using
 * showing to skip repeated SetActive calls.
 */
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;

public class UsageLabel : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI label;

    private GameObject _target;
    private bool showing;
    
    public void Show(string text)
    {
        var canvasRT = (RectTransform)SingletonBehaviour<SharedPanelInteractor>.Instance.baseUICanvas.transform;
        // The local point is relative to the canvas pivot; adding half the canvas size shifts it,
        // so on a 1920 by 1080 canvas the pivot point becomes (960, 540 + 150).
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            canvasRT,
            Input.mousePosition, null, out var localPoint);
        ((RectTransform)transform).anchoredPosition =
            localPoint + Vector2.up * 150f + new Vector2(canvasRT.rect.width, canvasRT.rect.height) * 0.5f;
        // Stops any tween running on this label before new text is set.
        Tween.StopAll(transform);
        label.text = text;
        if (!showing)
        {
            gameObject.SetActive(true);
            showing = true;
        }
    }

    public void Hide()
    {
        if (showing)
        {
            showing = false;
            gameObject.SetActive(false);
        }
    }
}
