using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class TagBar : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private RectTransform rectTransform;
    [FormerlySerializedAs("positive")][SerializeField] private Image designContribution;
    [SerializeField] private Image fabricContribution;
    [SerializeField] private Image barHighlight;
    [SerializeField] private Image pip;
    [SerializeField] private TextMeshProUGUI labelText;
    [SerializeField] private TextMeshProUGUI valueText;
    [SerializeField] private Image background;
    [SerializeField] private Color highlightColour;
    [SerializeField] private Color plainColour;
    [SerializeField] private Color valuePlainColour;
    [SerializeField] private Color valueHighlightColour;
    [SerializeField] private GameObject highlightStar;
    [SerializeField] private Image targetPip;
    [SerializeField] private Image designPip;
    [SerializeField] private Image negativeBar;
    [FormerlySerializedAs("successColour")][SerializeField] private Color designSuccessColour;
    [FormerlySerializedAs("failColour")][SerializeField] private Color designFailColour;
    [SerializeField] private Color fabricSuccessColour;
    [SerializeField] private Color fabricFailColour;
    [SerializeField] private Color pipSuccessColour;
    [SerializeField] private Color pipFailColour;
    [SerializeField] private RectTransform numberHover;
    [SerializeField] private bool isGarmentBar;
    [SerializeField] private Color positiveBackgroundColour;
    [SerializeField] private Color negativeBackgroundColour;
    [SerializeField] private Color plainBackgroundColour;

    /// <summary>
    /// What the bar is currently displaying
    /// </summary>
    private FloatRange _displayRange;

    /// <summary>
    /// The range the bar is starting with
    /// </summary>
    private FloatRange _startRange;

    /// <summary>
    /// Maximum value being shown by the bars
    /// </summary>
    private float _maximum;

    /// <summary>
    /// Index of the bar being shown. Used by design bar for popup dim positioning
    /// </summary>
    private int _index;

    /// <summary>
    /// Target value for the given tag
    /// </summary>
    private float _target;

    /// <summary>
    /// The start point of the efficiency bar
    /// </summary>
    private float _displayGarmentContribution;

    /// <summary>
    /// The point where the design value started
    /// </summary>
    private float _startingGarmentContribution;

    private bool _hasFabricRange;

    /// <summary>
    /// Whether the bar is being hovered over by the mouse
    /// </summary>
    private bool _hovered;

    private float _garmentValue;
    private float _fabricMinValue;
    private float _fabricMaxValue;
    public bool isGarmentPositiveColour;

    /// <summary>
    /// Initialise the bar with an item tag
    /// </summary>
    /// <param name="itemTag">The item tag to display</param>
    /// <param name="index">The index of the tag being shown. Used by design table for popup positioning</param>
    /// <param name="startingValue">The value we are starting with</param>
    /// <param name="maximum">The maximum value being displayed. Scales the bar's size</param>
    public void Init(ItemTag itemTag, int index, float startingValue = 0f, float maximum = 100f)
    {
        labelText.text = itemTag.PrettyName;
        _displayRange.Min = _displayRange.Max = startingValue;
        _maximum = maximum;
        _index = index;
        _displayGarmentContribution = _startingGarmentContribution = startingValue;
        UpdateVisuals();
    }
        
    /// <summary>
    /// Set the value of the bar
    /// </summary>
    public void UpdateValue(float garmentContribution, float fabricMin, float fabricMax, float target, bool highlight, bool showStar)
    {
        labelText.color = highlight ? highlightColour : plainColour;
        valueText.color = highlight ? valueHighlightColour : valuePlainColour;
        highlightStar.SetActive(showStar);

        if (isGarmentBar)
        {
            // Garment bars skip the tween and show the value straight away; hovering has no effect
            // on them.
            UpdateValueTextImmediate(garmentContribution);
            _displayRange.Min = _displayRange.Max = _displayGarmentContribution = garmentContribution;
            UpdateVisuals();
            return;
        }

        // Stop any existing animation
        Tween.StopAll(transform);

        _startRange = _displayRange;
        _startingGarmentContribution = _displayGarmentContribution;
        _target = target;
        // With equal min and max the fabric adds one fixed amount, and the hover text shows a
        // single number instead of a range.
        _hasFabricRange = !Mathf.Approximately(fabricMin, fabricMax);
        
        // Skip restarting the tween when nothing changed, so repeated calls with the same values
        // do not restart the animation from scratch.
        if (!isGarmentBar && Mathf.Approximately(_garmentValue, garmentContribution) && Mathf.Approximately(_fabricMinValue, fabricMin) && Mathf.Approximately(_fabricMaxValue, fabricMax)) return;

        _garmentValue = garmentContribution;
        _fabricMinValue = fabricMin;
        _fabricMaxValue = fabricMax;
        
        // Start the tween
        Tween.Custom(0f, 1f, 0.25f, f =>
        {
            _displayGarmentContribution = Easing.Ease(_startingGarmentContribution, garmentContribution, f, EasingType.Cubic);
            // The lit range is garment plus fabric, e.g. garment 30 with fabric 5 to 15 eases
            // toward 35 to 45.
            _displayRange = new FloatRange(Easing.Ease(_startRange.Min, garmentContribution + fabricMin, f, EasingType.Cubic), Easing.Ease(_startRange.Max, garmentContribution + fabricMax, f, EasingType.Cubic));
            UpdateVisuals();
        }, Ease.OutQuad);
    }

    /// <summary>
    /// Update the text immediately to display the given value
    /// </summary>
    /// <param name="value">The value to display</param>
    private void UpdateValueTextImmediate(float value)
    {
        // Skips reformatting when the value is unchanged.
        if (Mathf.Approximately(_garmentValue, value))
            return;
        valueText.text = string.Format("{0}", value);
        _garmentValue = value;
    }

    private void UpdateValueText()
    {
        if (!_hovered)
        {
            valueText.text = "";
            return;
        }
        var minValue = string.Format("{0:0}", _displayRange.Min);
        var maxValue = string.Format("{0:0}", _displayRange.Max);
        // Values are rounded before comparison, so a range such as 35.2 to 35.4 shows as one
        // number, "35".
        valueText.text = _hasFabricRange && minValue != maxValue ? minValue + "-" + maxValue : maxValue;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (isGarmentBar) return;
        _hovered = true;
        UpdateVisuals();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (isGarmentBar) return;
        _hovered = false;
        UpdateVisuals();
    }

    private void Update()
    {
        if (isGarmentBar)
            return;

        if (_hovered)
        {
            // Scales 0 to 1 in about a fifteenth of a second, clamped so it never overshoots
            // either end.
            numberHover.localScale = Mathf.Clamp01(numberHover.localScale.x + Time.deltaTime * 15.0f) * Vector3.one;
        }
        else
        {
            numberHover.localScale = Mathf.Clamp01(numberHover.localScale.x - Time.deltaTime * 15.0f) * Vector3.one;
        }
    }

    private void UpdateVisuals()
    {
        var c = plainBackgroundColour;
        // Only even sibling rows get a faint tint, which gives alternating striped rows.
        c.a = background.transform.GetSiblingIndex() % 2 == 0 ? 0.075f : 0;
        background.color = c;

        // displayRangeMin/displayRangeMax is the segment where the bar should be light up
        // skinContribution is the end of the segment the player has added

        if (isGarmentBar)
        {
            // design bar
            var width = rectTransform.GetLocalWidth();
            // Zero sits at a quarter of the width and each half-maximum covers the rest, e.g.
            // average 25 of maximum 100 puts the pip at 0.75 of the width.
            var designValue = width * (0.25f + (_displayRange.AverageValue / _maximum * 2f));
            // Clamped between -0.25 and 0.75 so the bar never runs past either edge from the zero
            // point.
            var designBar = width * Mathf.Clamp(_displayRange.AverageValue / _maximum * 2f, -0.25f, 0.75f);
            
            pip.rectTransform.anchoredPosition = pip.rectTransform.anchoredPosition.WithX(designValue);
            
            // Negative scores draw on a separate bar extending left of zero, using the absolute
            // width.
            if (_displayRange.AverageValue >= 0)
            {
                designContribution.enabled = true;
                negativeBar.enabled = false;
                designContribution.rectTransform.SetLocalWidth(designBar);
            }
            else
            {
                designContribution.enabled = false;
                negativeBar.enabled = true;
                negativeBar.rectTransform.SetLocalWidth(Mathf.Abs(designBar));
            }

            designContribution.color = negativeBar.color = isGarmentPositiveColour ? designSuccessColour : designFailColour;
            if (highlightStar.activeSelf)
            {
                background.color = isGarmentPositiveColour ? positiveBackgroundColour : negativeBackgroundColour;
            }
            
            targetPip.enabled = false;
        }
        else
        {
            // fabric bar
            
            UpdateValueText();
            
            var width = rectTransform.GetLocalWidth();
            
            var pipPosition = width * Mathf.Clamp01(_displayRange.AverageValue / _maximum);
            
            pip.rectTransform.anchoredPosition = pip.rectTransform.anchoredPosition.WithX(pipPosition);
            
            // All positions are fractions of the maximum clamped to 0..1, so values beyond the
            // maximum pin the bar at the right edge.
            var displayRangeMin = width * Mathf.Clamp01(_displayRange.Min / _maximum);
            var displayRangeMax = width * Mathf.Clamp01(_displayRange.Max / _maximum);
            var skinContribution = width * Mathf.Clamp01(_displayGarmentContribution / _maximum);
            var segment = displayRangeMax - displayRangeMin;
            barHighlight.rectTransform.anchoredPosition = barHighlight.rectTransform.anchoredPosition.WithX(displayRangeMin);
            barHighlight.rectTransform.SetLocalWidth(segment);
    
            // so that we show white to the player only if they're valid
            designContribution.rectTransform.SetLocalWidth(displayRangeMax);
            // Success means the top of the lit range reaches the target, e.g. target 40 with range
            // 35 to 45 counts as success.
            designContribution.color = displayRangeMax >= width * _target / _maximum ? designSuccessColour : designFailColour;
            
            // The pip is only shown when the fabric and skin bars are shown for the same amount
            pip.enabled = segment <= 0.01f;
            // Denotes the fabric contribution
            fabricContribution.rectTransform.anchoredPosition = fabricContribution.rectTransform.anchoredPosition.WithX(skinContribution);
            // The fabric segment spans from the end of the garment contribution to the top of the
            // range.
            fabricContribution.rectTransform.SetLocalWidth(displayRangeMax - skinContribution);
            fabricContribution.color = displayRangeMax >= width * _target / _maximum ? fabricSuccessColour : fabricFailColour;
            
            designPip.rectTransform.anchoredPosition = designPip.rectTransform.anchoredPosition.WithX(width * Mathf.Clamp01(_displayGarmentContribution / _maximum));
            // Uses a strict comparison, unlike the bars above, so exactly reaching the target
            // shows the fail pip colour.
            designPip.color = displayRangeMax > width * _target / _maximum ? pipSuccessColour : pipFailColour;
            
            // A zero target hides the target marker entirely.
            targetPip.enabled = _target > 0;
            targetPip.rectTransform.anchoredPosition = targetPip.rectTransform.anchoredPosition.WithX(width * _target / _maximum);

            // The hover number is centred over the lit segment.
            numberHover.anchoredPosition = numberHover.anchoredPosition.WithX((displayRangeMax + displayRangeMin) * 0.5f);
        }
    }
}
