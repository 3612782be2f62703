/*
 * Makes an envelope mesh clickable. Hovering tints its material with highlightColour, leaving the
 * pointer restores the colour captured in Start, and clicking asks the SewingController to show
 * the note.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class SewingMachineNote : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private Color highlightColour;
    [SerializeField] private SewingController sewingController;
    [SerializeField] private MeshRenderer envelope;

    private Color _savedColour;
    
    private void Start()
    {
        // Reading .material gives this renderer its own material instance, so the hover tint
        // changes only this envelope.
        _savedColour = envelope.material.color;
        // Puts the envelope on both the Default and Highlight rendering layers.
        envelope.renderingLayerMask = RenderingLayerMask.GetMask("Default", "Highlight");
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        sewingController.ShowNote();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        envelope.material.color = highlightColour;
    }
    
    public void OnPointerExit(PointerEventData eventData)
    {
        envelope.material.color = _savedColour;
    }
}
