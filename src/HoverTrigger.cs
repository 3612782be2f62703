/*
 * Shows a pattern panel's name in the shared hover label once the pointer has rested on it for
 * delay seconds. Pointer enter arms the countdown, and Update counts it down and then calls
 * ShowLabel every frame, which the label ignores while already shown. Pointer exit or a held left
 * button cancels the countdown.
 */
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.EventSystems;

public class HoverTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private PatternPanel _patternPanel;
    public float delay = 0.0f;
    private float _delayLeft;
    private bool _hovering;

    public void Awake()
    {
        // The panel is looked up in the parents once; ShowLabel assumes one was found.
        _patternPanel = GetComponentInParent<PatternPanel>();
    }

    #region IPointerEnterHandler Members

    public void OnPointerEnter(PointerEventData eventData)
    {
        _hovering = true;
        _delayLeft = delay;
    }

    private void ShowLabel()
    {
        string Text = _patternPanel.gameObject.name;
        // A set prettyName selects the localized name; otherwise the label reads the component
        // type name followed by the zones description.
        if (StringExtensions.IsNullOrEmpty(_patternPanel.definition.prettyName) == false)
        {
            Text = _patternPanel.definition.LocalizedPrettyName;
        }
        else
        {
            Text = _patternPanel.garmentComponent.GarmentComponentTypeName + " " + _patternPanel.definition.GetZonesDescription();
        }
        SingletonBehaviour<GameManager>.Instance.hoverLabel.ShowLabel(gameObject, Text);
    }

    #endregion

    #region IPointerExitHandler Members
    public void OnPointerExit(PointerEventData eventData)
    {
        _hovering = false;

        SingletonBehaviour<GameManager>.Instance.hoverLabel.HideLabel(gameObject);
    }

    #endregion

    private void Update()
    {
        // A held button cancels the hover and re-arms the full delay, so the label can only appear
        // again after a new pointer enter.
        if (Input.GetMouseButton(0))
        {
            _hovering = false;
            _delayLeft = delay;
            return;
        }
        if (_hovering)
        {
            _delayLeft -= Time.deltaTime;
            // Strictly below zero, so with a delay of 0 the label appears on the first Update
            // after entering.
            if (_delayLeft < 0.0f)
            {
                ShowLabel();
            }
        }
    }
}
