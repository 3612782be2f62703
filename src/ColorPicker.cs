/*
 * Popup palette attached to a parent Sketchbook. Start spawns one ColorButton for each configured
 * colour. Show remembers the current colour, places the popup beside the mouse and scales it in.
 * Hovering a swatch pushes its colour to the sketchbook as a live preview. Cancel restores the
 * remembered colour, Confirm tells the sketchbook to keep the current one, and both close the
 * popup.
 */
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.UI;

public class ColorPicker : MonoBehaviour {
    [SerializeField] private RectTransform parentCanvas;
    [SerializeField] private Image picker;
    [SerializeField] private Transform gridParent;
    [SerializeField] private ColorButton colorButton;
    public Color[] Colours => colours;
    [SerializeField] private Color[] colours;
    private Sketchbook _sketchbook;
    private Color _savedColour;
    private Color _hoverColour;

    void Start() {
        _sketchbook = GetComponentInParent<Sketchbook>();
        foreach (var colour in colours) {
            var button = Instantiate(colorButton, gridParent);
            button.Initialize(this, colour);
        }
    }

    public void Show(Color savedColour) {
        _hoverColour = _savedColour = savedColour;
        SingletonBehaviour<SoundController>.Instance.colorPickerOpen.Play();
        // The mouse position is converted with a null camera, which matches a Screen Space Overlay
        // canvas. The popup is then offset 10 px left of and 10 px above the cursor.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas, Input.mousePosition, null, out var mouseLocalPoint);
        this.picker.rectTransform.anchoredPosition = mouseLocalPoint + new Vector2(-10, 10);
        picker.transform.localScale = .01f * Vector3.one;
        // Stopping earlier tweens on the picker keeps a quick reopen from clashing with a scale
        // tween that is still running.
        Tween.StopAll(picker.transform);
        gameObject.SetActive(true);
        Tween.Scale(picker.transform, 1, .25f, Ease.OutExpo);
    }

    public void Cancel() {
        _sketchbook.SetSelectedColour(_savedColour);
        SingletonBehaviour<SoundController>.Instance.colorPickerClick.Play();
        gameObject.SetActive(false);
    }

    public void Confirm() {
        _sketchbook.ConfirmColour();
        SingletonBehaviour<SoundController>.Instance.colorPickerClick.Play();
        gameObject.SetActive(false);
    }

    public void HoverColour(Color color) {
        _hoverColour = color;
        _sketchbook.SetSelectedColour(color);
        SingletonBehaviour<SoundController>.Instance.colorPickerHover.Play();
    }
}
