/*
 * Lets the player drag a tape icon from its home spot onto a mannequin. A left press starts
 * dragging, and each frame the icon follows the mouse and raycasts against the Mannequin layer. A
 * hit on a PersonMeasurer shows that measurer's tape and hides the icon. Releasing the button, or
 * pressing another one, tweens the icon back home, and EnableDuringDrag brings it back already
 * dragging.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Framework;
using PrimeTween;

public class MeasuringTapeIcon : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]
    private Camera cam;
    [SerializeField]
    private RectTransform pivot;
    
    private bool _isDragging;
    private RectTransform _rectTransform;
    private Vector2 _startPos;
    private Image _tapeImage;
    private Canvas _canvas;

    public bool IsDragging => _isDragging;

    void Awake()
    {
        _rectTransform = GetComponent<RectTransform>();
        _tapeImage = GetComponent<Image>();
        _canvas = GetComponentInParent<Canvas>();
    }
    void Start()
    {
        // Home is recorded after snapping to the pivot, so later returns go to the pivot's spot.
        if (pivot)
        {
            _rectTransform.position = pivot.position;
        }
        _startPos = _rectTransform.anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && _isDragging)
        {
            CancelDrag();
        }
        if (_isDragging)
        {
            // Screen pixels divided by the canvas x scale give canvas units. With a scale of 2,
            // mouse x 400 lands at 200.
            _rectTransform.anchoredPosition = Input.mousePosition / _canvas.transform.localScale.x;

            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit, Mathf.Infinity,
                    LayerMask.GetMask("Mannequin")))
            {
                var measurer = hit.collider.GetComponent<PersonMeasurer>();
                if (measurer)
                {  
                    measurer.ShowTape();
                    // Update stops running while the object is inactive; EnableDuringDrag
                    // reactivates it.
                    gameObject.SetActive(false);
                
                }
            }
        }
    }

    public void CancelDrag(bool immediate = false)
    {
        _isDragging = false;
        if (immediate)
        {
            _rectTransform.anchoredPosition = _startPos;
            return;
        }
        // Moves shorter than 0.1 canvas units (squared, 0.01) skip the return tween.
        if (Vector3.SqrMagnitude(_rectTransform.anchoredPosition - _startPos) > 0.01f)
        {
            Tween.UIAnchoredPosition(_rectTransform, _startPos, 0.5f, Ease.OutExpo, 1);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button != PointerEventData.InputButton.Left)
        {
            CancelDrag();
            return;
        }
        _isDragging = true;
        // Stops any running return tween so it does not pull the icon away from the cursor.
        Tween.StopAll(_rectTransform);
    }

    public void EnableDuringDrag()
    {
        _isDragging = true;
        // Sets the raw mouse position; the next Update rescales it by the canvas scale.
        _rectTransform.anchoredPosition = Input.mousePosition;
        gameObject.SetActive(true);
    }
}
