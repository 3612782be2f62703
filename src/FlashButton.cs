/*
 * Pulses a button's normal and highlighted colors toward a flash color each frame, and puts back
 * the colors it saved in Awake when the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashButton : MonoBehaviour
{
    [SerializeField] private Color flashColour;
    [SerializeField] private float flashFrequency = 5f;

	private Button _button;

	private Color _origColour;

	private Color _origHighColour;

	private void Awake()
    {
	    _button = GetComponent<Button>();
	    _origColour = _button.colors.normalColor;
	    _origHighColour = _button.colors.highlightedColor;
    }

	private void Update()
    {
	    // Clamping the sine keeps the button at its own color for half of each cycle. At frequency
	    // 5 the cycle lasts about 1.26 s, and it peaks at flashColour when Time.time × 5 = π/2.
	    var alpha = Mathf.Clamp01(Mathf.Sin(Time.time * flashFrequency));

	    var normalColor = Color.Lerp(_origColour, flashColour, alpha);
	    var highColor = Color.Lerp(_origHighColour, flashColour, alpha);
	    var colors = _button.colors;
	    colors.normalColor = normalColor;
	    colors.highlightedColor = highColor;
	    _button.colors = colors;
    }

    public void EnableButton(bool enabled)
    {
	    _button.interactable = enabled;
    }

    /// <summary>
    /// Restores the saved colors so a disabled flash does not leave the button stuck mid-pulse.
    /// </summary>
    private void OnDisable()
    {
	    var colors = _button.colors;
	    colors.normalColor = _origColour;
	    colors.highlightedColor = _origHighColour;
	    _button.colors = colors;
    }
}
