/*
 * One swatch in the colour picker grid. Initialize stores the picker and colour, tints the swatch
 * and activates it. Hovering previews the colour through the picker and plays a sound. Clicking
 * confirms whatever colour the picker currently has selected, which is the last one hovered.
 */
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ColorButton : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler {
    [SerializeField] private Image colorBlock;
    private ColorPicker _colorPicker;
    private Color _color;
    public void Initialize(ColorPicker picker, Color color) {
        _colorPicker = picker;
        colorBlock.color = color;
        _color = color;
        gameObject.SetActive(true);
    }

    public void OnPointerEnter(PointerEventData eventData) {
        _colorPicker.HoverColour(_color);
        SingletonBehaviour<SoundController>.Instance.buttonHover.Play();
    }

    public void OnPointerClick(PointerEventData eventData) {
        _colorPicker.Confirm();
    }
}
