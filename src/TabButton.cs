/*
 * Shows a tab as selected or unselected by swapping the text colour and the button's ColorBlock.
 * Selecting a tab also enlarges the label to 1.15× and springs it back to 1× over 0.5 s with an
 * elastic ease. The pointer handlers are empty, so hovering changes nothing beyond the button's
 * own colours.
 */
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TabButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private Button button;
    [Header("Active Tab Colors")]
    [SerializeField] private ColorBlock selectedColours;
    [Header("Inactive Tab Colors")]
    [SerializeField] private ColorBlock deselectedColours;
    [SerializeField] private Color selectedTextColour;
    [SerializeField] private Color deselectedTextColour;

    private bool _selected;

    public void SetState(bool selected)
    {
        text.color = selected ? selectedTextColour : deselectedTextColour;
        // ColorBlock is a struct, so the button receives a whole copy of the chosen set.
        button.colors = selected ? selectedColours : deselectedColours;
        if (selected)
        {
            text.rectTransform.localScale = Vector3.one * 1.15f;
            Tween.Scale(text.rectTransform, Vector3.one, 0.5f, Ease.OutElastic);
        }

        _selected = selected;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
