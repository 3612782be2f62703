/*
 * Zooms the orthographic camera onto this object when it is clicked, and zooms back out when the
 * background or empty space is clicked. While zoomed, a pointer press on this object's own
 * collider starts a vertical camera drag, which Update applies until the mouse button is released.
 * A drag is ignored while the pointer is over either tape piece or the measurer is dragging tape.
 * LateUpdate eases the paper toward the camera's height, and entering or leaving the mode switches
 * the measurer on or off.
 */
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.EventSystems;

public class MeasurerCameraControl : MonoBehaviour, IPointerClickHandler, IPointerDownHandler
{
    /// <summary>
    /// Height above this object's position that the camera centres on when zoomed in.
    /// </summary>
    [SerializeField] float enterModeVerticalPos = 1.2f;
    
    [SerializeField] GameObject backgroundObject;
    [SerializeField] PersonMeasurer measurer;
    [SerializeField] Camera cam;
    [SerializeField] RectTransform paper;
    
    private bool _isEnabled;
    public bool IsEnabled => _isEnabled;

    private Vector2 _mouseDownPos;
    private Vector3 _camStartPos;

    private bool _isDraggingCamera;
    
    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            _isDraggingCamera = false;
        }
        
        BodyDraggingUpdate();
    }

    private void LateUpdate()
    {
        UpdatePaperPosition();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (_isEnabled)
        {
            // Hitting the background or nothing leaves the mode; hitting any other collider keeps
            // it.
            if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit))
            {
                if (hit.collider.gameObject == backgroundObject)
                {
                    LeaveMode();
                    return;
                }
            }
            else
            {
                LeaveMode();
                    return;
            }
        }
        else
        {
            EnterMode();
        }
    }

    public void EnterMode()
    {
        if (_isEnabled)
            return;
        
        Tween.StopAll(cam.transform);
        Tween.PositionX(cam.transform, transform.position.x, 0.35f, Ease.OutQuint);
        Tween.PositionY(cam.transform, transform.position.y + enterModeVerticalPos, 0.35f, Ease.OutQuint);
        Tween.CameraOrthographicSize(cam, 0.25f, 0.35f, Ease.OutQuint);
        
        _isEnabled = true;
        if (measurer)
            measurer.Enable(true);
    }

    /// <summary>
    /// The immediate snap runs even when the mode is already off, so callers can always restore the
    /// default view of (0, 0, -5) with size 1.
    /// </summary>
    public void LeaveMode(bool immediately = false)
    {
        if (immediately)
        {
            cam.transform.position = new Vector3(0, 0, -5);
            cam.orthographicSize = 1f;
        }
        
        if (!_isEnabled)
            return;
        
        Tween.StopAll(cam.transform);
        if (!immediately)
        {
            Tween.Position(cam.transform, new Vector3(0, 0, -5), 0.35f, Ease.OutQuint);
            Tween.CameraOrthographicSize(cam, 1f, 0.35f, Ease.OutQuint);   
        }
        _isEnabled = false;
        if (measurer)
            measurer.Enable(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit))
        {
            // Only a press on this object's own collider records a drag start.
            if (hit.collider.transform == transform)
            {
                _mouseDownPos = Input.mousePosition;
                _camStartPos = cam.transform.position;
                _isDraggingCamera = true;
            }
        }
    }

    private void BodyDraggingUpdate()
    {
        bool othersUsingTape = false;
        
        if (measurer)
        {
            Rect endPiece = measurer.MeasuringTapeEnd.tapeImage.rectTransform.GetWorldSpaceRect();
            Rect startPiece = measurer.MeasuringTapeStart.tapeImage.rectTransform.GetWorldSpaceRect();
            // The mouse is converted to world space at depth 5 so it can be tested against the
            // tape pieces' world rectangles.
            Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition.WithZ(5));
            othersUsingTape = endPiece.Contains(mousePos) || startPiece.Contains(mousePos);
        }
        
        if (!_isEnabled || !Input.GetMouseButton(0) || !_isDraggingCamera || othersUsingTape ||
            measurer && measurer.IsDraggingTape)
        {
            return;
        }
        
        // Screen height spans 2 * orthographicSize world units. Example: size 0.25 on a 1080 px
        // screen with a 216 px upward drag moves the camera 0.1 down, opposite to the drag.
        float moveDistance = (Input.mousePosition - (Vector3)_mouseDownPos).y;
        cam.transform.position = _camStartPos - Vector3.up * (moveDistance / cam.pixelHeight * cam.orthographicSize * 2);

        // Keeps the zoomed camera between -0.08 and 0.5 in Y.
        cam.transform.position = cam.transform.position.WithY(Mathf.Clamp(cam.transform.position.y, -0.08f, 0.5f));
    }
    
    private void UpdatePaperPosition()
    {
        if (measurer.IsTweeningPaper || !_isEnabled)
            return;
        
        // Each frame moves 20 * deltaTime of the remaining gap, capped at 0.1 world units.
        // Example: a gap of 0.3 at 0.016 s moves 0.096, while a gap of 1 moves only 0.1.
        float targetY = paper.transform.position.y + Mathf.Clamp((cam.transform.position.y - paper.transform.position.y) * Time.deltaTime * 20, -0.1f, 0.1f);
        paper.transform.position = paper.transform.position.WithY(targetY);
    }
}
