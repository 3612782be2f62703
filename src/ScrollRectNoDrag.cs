/*
 * A ScrollRect that ignores pointer drags by giving its three drag handlers empty bodies;
 * scrolling that does not go through these handlers, such as the mouse wheel, still works.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectNoDrag : ScrollRect
{
    public override void OnBeginDrag(PointerEventData eventData) { }
    public override void OnDrag(PointerEventData eventData) { }
    public override void OnEndDrag(PointerEventData eventData) { }
}
