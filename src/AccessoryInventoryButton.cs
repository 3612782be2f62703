/*
 * Shows one accessory as an inventory slot. Start copies the icon from the assigned definition and
 * sets up the hover trigger. Pointer events are passed on to whichever delegates the owning panel
 * attaches. Setting Count rewrites the quantity text and hides or shows the slot.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AccessoryInventoryButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public AccessoryDefinition accessory;
    public HoverTriggerAccessory hoverTrigger;

    private float _count;

    public System.Action<AccessoryInventoryButton> OnItemPointerDown;
    public System.Action<AccessoryInventoryButton> OnItemPointerEnter;
    public System.Action<AccessoryInventoryButton> OnItemPointerExit;

    public Image icon;
    [SerializeField] private GameObject favouriteStar;
    public TextMeshProUGUI quantityText;

    public float Count
    {
        get { return _count; }
        set 
        { 
            _count = value;
            // Format "0.#" keeps at most one decimal and drops a trailing zero, so 3 shows as x3
            // and 1.26 as x1.3.
            quantityText.text = "x" + _count.ToString("0.#");

            // Only an exact zero hides the slot, so a small remainder such as 0.01 keeps it
            // visible while it reads x0.
            if (_count == 0)
            {
                GameManager.Instance.hoverLabel.HideLabel(gameObject);
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
    }

    void Start()
    {
        hoverTrigger.Initialize(accessory);
        icon.sprite = accessory.icon;
    }

    /// <summary>
    /// These handlers are implemented explicitly, so the event system can call them but other code
    /// reaches them only through the interfaces; an unassigned delegate is skipped.
    /// </summary>
    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        OnItemPointerDown?.Invoke(this);
    }

    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
        OnItemPointerEnter?.Invoke(this);
    }

    void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
    {
        OnItemPointerExit?.Invoke(this);
    }

    public void SetFavourited(bool favourited)
    {
        favouriteStar.SetActive(favourited);
    }
}
