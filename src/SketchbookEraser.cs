using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The eraser: a click wipes every colour fill from the sketch and from the quest's saved fills.
/// </summary>
public class SketchbookEraser : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        Sketchbook.Instance.sketchbookSprite.EraseAllFills();
        SoundController.Instance.eraserSound.Play();
    }
}
