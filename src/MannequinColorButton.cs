/*
 * One colour swatch in the mannequin colour grid: it shows its colour, plays a hover sound, and on
 * click passes that colour back to the picker that set it up, which then toggles its highlight.
 */
using Framework;

using SoundManager;

using TMPro;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MannequinColorButton : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler
{
    [SerializeField]
    Image colorBlock;
    [SerializeField]
    GameObject selectedHighlight;

    MannequinColorPicker _picker;
    MannequinDisplayColor _color;

    public MannequinDisplayColor Color => _color;

    /// <summary>
    /// Must run before any click, because OnPointerClick calls the picker stored here.
    /// </summary>
    public void Initialize(MannequinColorPicker picker, MannequinDisplayColor color)
    {
        _picker = picker;
        _color = color;
        colorBlock.color = color.material.color;
        gameObject.name = color.name;
        gameObject.SetActive(true);
    }

    public void SetSelected(bool selected)
    {
        selectedHighlight.SetActive(selected);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        SingletonBehaviour<SoundController>.Instance.buttonHover.Play();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        _picker.Pick(_color);
    }
}
