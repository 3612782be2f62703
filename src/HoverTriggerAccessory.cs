/*
 * Shows an accessory's pretty name in the shared hover label as soon as the pointer enters, and
 * hides it on exit if this object still owns it. Initialize must run first, since the pointer
 * handlers read _item without a null check.
 */
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.EventSystems;
using StringExtensions = Framework.StringExtensions;

public class HoverTriggerAccessory : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    AccessoryDefinition _item;

    public void Initialize(AccessoryDefinition item)
    {
        _item = item;
    }
    #region IPointerEnterHandler Members

    public void OnPointerEnter(PointerEventData eventData)
    {
        SingletonBehaviour<GameManager>.Instance.hoverLabel.ShowLabel(gameObject, _item.PrettyName);
    }

    #endregion

    #region IPointerExitHandler Members

    public void OnPointerExit(PointerEventData eventData)
    {
        SingletonBehaviour<GameManager>.Instance.hoverLabel.HideLabel(gameObject);
    }

    #endregion
}
