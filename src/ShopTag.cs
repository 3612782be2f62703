/*
 * A shop item's tag that pops in with a delayed scale tween and tints its background with a
 * default colour or one of three quality colours.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using PrimeTween;

public class ShopTag : MonoBehaviour
{
    public Image tagBackground;
    public TextMeshProUGUI text;
    public Color defaultColor;
    [SerializeField] private Color lowQualityColour;
    [SerializeField] private Color normalQualityColour;
    [SerializeField] private Color highQualityColour;

    public float popupDelay = 0f;
    public void Animate(float delay = 0.01f, float tweenDuration = 0.18f)
    {
        // Running tweens on this transform are finished first so a new pop does not fight an old
        // one.
        Tween.CompleteAll(transform);

        popupDelay = delay;

        // With a zero or negative duration, the scale is left unchanged and no tween starts.
        if (tweenDuration > 0f)
        {
            transform.localScale = Vector3.zero;
            Tween.Scale(transform, 1f, tweenDuration, Ease.OutExpo, startDelay: popupDelay);
        }
    }
    public void SetColour(Color colour)
    {
        tagBackground.color = colour;
    }
    public void SetColorDefault()
    {
        SetColour(defaultColor);
    }
    public void SetColorLow()
    {
        SetColour(lowQualityColour);
    }
    public void SetColorMedium()
    {
        SetColour(normalQualityColour);
    }
    public void SetColorHigh()
    {
        SetColour(highQualityColour);
    }
}
