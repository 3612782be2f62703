/*
 * Holds a pattern panel and accessory item and receives pointer-down events.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnMouseDownInventoryButton : MonoBehaviour, IPointerDownHandler
{

	public PatternPanel panel;
	public AccessoryItem item;

	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
	}
}
