/*
 * A button for one garment component that shows its name and icon and sets its background to the
 * selected or deselected colour. It scales a name label in or out and forwards pointer enter and
 * exit through `OnHoverEnter` and `OnHoverExit`. `Initialize` must run first to set the component
 * the events carry.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GarmentComponentUIButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    private TextMeshProUGUI text;

    [SerializeField]
    private Image icon;

    [SerializeField]
    private Button button;

    [SerializeField]
    private Image buttonBackground;
    
    public Color selectedColour;
    public Color deselectedColour;

    public Action<GarmentComponent> OnHoverEnter;
    public Action OnHoverExit;

    private bool showLabel;
    
    public GarmentComponent garmentComponent;

    public void Initialize(GarmentComponent gc)
    {
        text.text = gc.PrettyName;
        garmentComponent = gc;

        icon.sprite = gc.icon;
        gameObject.SetActive(true);
        // The label starts inactive. `ShowLabel` activates it, while `HideLabel` only sets its
        // target scale to 0.
        text.transform.parent.gameObject.SetActive(false);
        HideLabel();
    }

    private void Update()
    {
        float target = showLabel ? 1f : 0f;

        // Each frame closes about 15 × deltaTime of the remaining gap, roughly a quarter per frame
        // at 60 fps.
        text.transform.parent.localScale =
            Vector3.Lerp(text.transform.parent.localScale, Vector3.one * target, Time.deltaTime * 15);
    }

    public void Select()
    {
        buttonBackground.color = selectedColour;
        ShowLabel();
    }

    public void Deselect()
    {
        buttonBackground.color = deselectedColour;
        HideLabel();
    }

    public void ShowLabel()
    {
        text.transform.parent.gameObject.SetActive(true);
        showLabel = true;
    }

    public void HideLabel()
    {
        showLabel = false;
    }

    /// <summary>
    /// With no subscriber the events are skipped.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData) => OnHoverEnter?.Invoke(garmentComponent);
    public void OnPointerExit(PointerEventData eventData) => OnHoverExit?.Invoke();
}
