using PrimeTween;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The colouring pencil. Pressing it opens the colour picker; once a colour is confirmed it follows
/// the pointer, each click on the drawing fills the area under its tip, and a click off the drawing
/// or with the right button puts it back.
/// </summary>
public class SketchbookPencil : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private Graphic colourTip;

    public bool IsDragging { get; private set; }

    private Vector3 _restPosition;
    private int _startFrame = -1;
    private int _putBackFrame = -1;

    private void Awake()
    {
        _restPosition = transform.localPosition;
    }

    public void UpdateColour(Color colour)
    {
        colourTip.color = colour;
    }

    public void StartDrag()
    {
        Tween.StopAll(transform);
        IsDragging = true;
        _startFrame = Time.frameCount;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The press that put the pencil back must not open the picker again.
        if (IsDragging || _putBackFrame == Time.frameCount) return;
        Sketchbook.Instance.PickColour(colourTip.color);
    }

    private void Update()
    {
        if (!IsDragging) return;
        transform.position = Input.mousePosition;
        // The click that confirmed the colour is not a fill.
        if (_startFrame == Time.frameCount) return;

        var drawing = Sketchbook.Instance.sketchbookSprite;
        if (Input.GetMouseButtonDown(0) &&
            RectTransformUtility.RectangleContainsScreenPoint((RectTransform)drawing.transform, Input.mousePosition, null))
        {
            drawing.FillPoint(transform.position);
        }
        else if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            IsDragging = false;
            _putBackFrame = Time.frameCount;
            SoundController.Instance.dropPencil.Play();
            Tween.LocalPosition(transform, _restPosition, 0.25f, Ease.OutCubic);
        }
    }
}
