/*
 * Wraps Unity's Input so that every mouse, key and delta query returns false or zero while the
 * game is paused. It tells clicks from drags: a left press records its frame, position and time,
 * LateUpdate marks the press as moved once the pointer passes the pixel and time thresholds, and a
 * click is a release that never moved. Right presses work the same way but without the time limit.
 * PointerOverUI raycasts against the UI at most once per frame. The movement flags update only
 * while an instance is active and receives LateUpdate.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class InputReader : MonoBehaviour
{
    /// <summary>
    /// Cached result of the UI raycast for the frame stored in _pointerOverUIFrame.
    /// </summary>
    private static bool _pointerOverUI;
    public const float DragThresholdPixels = 12.0f;
    public const float DragThresholdTime = 0.05f;
    private static int _pointerOverUIFrame = -1;
    /// <summary>
    /// -1 until the layer index of "UI" is looked up on first use.
    /// </summary>
    private static int _uiLayer = -1;
    /// <summary>
    /// Reused for every raycast so no list is allocated per query.
    /// </summary>
    private static readonly List<RaycastResult> _uiRaycastResults = new List<RaycastResult>();
    /// <summary>
    /// Frame of the last recorded left press, so that a second call in the same frame leaves the
    /// press data alone.
    /// </summary>
    private static int _leftPressFrame = -1;
    private static Vector3 _leftPressPos;
    private static Vector3 _rightPressPos;
    private static bool _leftMoved;
    private static bool _rightMoved;
    private static float _leftPressTime;

    /// <summary>
    /// Read by every gated property below, so all of them report nothing while paused.
    /// </summary>
    private static bool AcceptInput => !SingletonBehaviour<GameManager>.Instance.IsPaused;

    public static bool PointerOverUI
    {
        get
        {
            // Computes on the first query of each frame and returns the cached value after that.
            if (_pointerOverUIFrame != Time.frameCount)
            {
                _pointerOverUIFrame = Time.frameCount;
                _pointerOverUI = ComputePointerOverUI();
            }
            return _pointerOverUI;
        }
    }

    private static bool ComputePointerOverUI()
    {
        // True when any element on the UI layer is under the cursor.
        if (_uiLayer == -1)
        {
            _uiLayer = LayerMask.NameToLayer("UI");
        }

        PointerEventData eventData = new PointerEventData(EventSystem.current)
        {
            position = Input.mousePosition
        };
        _uiRaycastResults.Clear();
        // Collects hits from every raycaster; any hit on the UI layer counts, whatever its order.
        EventSystem.current.RaycastAll(eventData, _uiRaycastResults);

        foreach (var result in _uiRaycastResults)
        {
            if (result.gameObject.layer == _uiLayer)
            {
                return true;
            }
        }
        return false;
    }
    public static bool LeftMouse => AcceptInput && Input.GetMouseButton(0);
    public static bool LeftMouseDown => AcceptInput && Input.GetMouseButtonDown(0);
    public static bool LeftMouseUp => AcceptInput && Input.GetMouseButtonUp(0);
    /// <summary>
    /// Increases once per left press, so callers can tell whether two readings belong to the same
    /// press.
    /// </summary>
    public static int LeftPressId { get; private set; } = 0;

    // Starts tracking a new left press, at most once per frame.
    public static void ResolveLeftPress()
    {
        // Called both from LeftPressMoved and from LateUpdate; the frame check stops the second
        // call from resetting the press.
        if (Input.GetMouseButtonDown(0) && _leftPressFrame != Time.frameCount)
        {
            _leftPressFrame = Time.frameCount;
            _leftPressPos = Input.mousePosition;
            _leftPressTime = Time.time;
            _leftMoved = false;
            LeftPressId++;
        }
    }

    // Whether the current left press has turned into a drag.
    public static bool LeftPressMoved
    {
        get
        {
            ResolveLeftPress();
            // A move must pass both thresholds: 20 px within 0.03 s of the press is still a click,
            // while the same move after 0.05 s is a drag. _leftMoved keeps the press a drag even
            // if the pointer comes back.
            return _leftMoved || (Vector3.Distance(Input.mousePosition, _leftPressPos) > DragThresholdPixels && Time.time - _leftPressTime > DragThresholdTime);
        }
    }
    /// <summary>
    /// Uses only the distance from the last right press recorded in LateUpdate, with no time limit.
    /// </summary>
    private static bool RightMoved => _rightMoved || Vector3.Distance(Input.mousePosition, _rightPressPos) > DragThresholdPixels;
    /// <summary>
    /// True only on the release frame, and only when the press never moved past the thresholds.
    /// </summary>
    public static bool LeftMouseClicked => AcceptInput && Input.GetMouseButtonUp(0) && !LeftPressMoved;
    public static bool RightMouse => AcceptInput && Input.GetMouseButton(1);
    public static bool RightMouseDown => AcceptInput && Input.GetMouseButtonDown(1);
    public static bool RightMouseUp => AcceptInput && Input.GetMouseButtonUp(1);
    public static bool RightMouseClicked => AcceptInput && Input.GetMouseButtonUp(1) && !RightMoved;
    public static bool Zoom => AcceptInput && (Input.GetMouseButton(2) || Input.GetKey(KeyCode.Z));
    public static bool ZoomDown => AcceptInput && (Input.GetMouseButtonDown(2) || Input.GetKeyDown(KeyCode.Z));
    public static bool ZoomUp => AcceptInput && (Input.GetMouseButtonUp(2) || Input.GetKeyUp(KeyCode.Z));
    public static bool LeftKey => AcceptInput && (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A));
    public static bool RightKey => AcceptInput && (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D));
    public static bool LeftKeyDown => AcceptInput && (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A));
    public static bool RightKeyDown => AcceptInput && (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D));
    public static bool UpKey => AcceptInput && (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W));
    public static bool DownKey => AcceptInput && (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S));
    public static bool UpKeyDown => AcceptInput && (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W));
    public static bool DownKeyDown => AcceptInput && (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S));
    public static bool Ctrl => AcceptInput && Input.GetKey(KeyCode.LeftControl);
    public static bool RotateRightKey => AcceptInput && Input.GetKey(KeyCode.E);
    public static bool RotateLeftKey => AcceptInput && Input.GetKey(KeyCode.Q);
    public static bool SewButton => AcceptInput && (Input.GetKey(KeyCode.Space) || Input.GetMouseButton(1));
    public static bool RestartDown => AcceptInput && Input.GetKeyDown(KeyCode.R);
    public static bool MultiPlace => AcceptInput && (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift));
    public static Vector2 MouseDelta => AcceptInput == false ? Vector2.zero : Input.mousePositionDelta;
    public static Vector2 MouseWheelDelta => AcceptInput == false ? Vector2.zero : Input.mouseScrollDelta;

    public void LateUpdate()
    {
        // Track how far each held button has dragged since its press.
        ResolveLeftPress();
        if (Input.GetMouseButton(0))
        {
            // Makes the moved flag sticky for the rest of the hold; it resets only on the next
            // press.
            _leftMoved |= Vector3.Distance(Input.mousePosition, _leftPressPos) > DragThresholdPixels && Time.time - _leftPressTime > DragThresholdTime;
        }
        if (Input.GetMouseButtonDown(1))
        {
            // The right press position is recorded here only, so RightMoved compares against the
            // press that LateUpdate last saw.
            _rightPressPos = Input.mousePosition;
            _rightMoved = false;
        }
        else if (Input.GetMouseButton(1))
        {
            _rightMoved |= Vector3.Distance(Input.mousePosition, _rightPressPos) > DragThresholdPixels;
        }
    }
}
