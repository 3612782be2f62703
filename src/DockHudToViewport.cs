/*
 * Keeps edge-anchored HUD children clear of the bands around the camera viewport. It re-offsets
 * each direct child from its original anchored position whenever the band size changes.
 */
using UnityEngine;

// Children anchored to a canvas edge are shifted inward by the pillarbox/letterbox bands (converted to canvas units),
// so they stay inside the camera viewport.
[RequireComponent(typeof(Canvas))]
public class DockHudToViewport : MonoBehaviour
{
    private Canvas _canvas;
    private RectTransform[] _children;
    private Vector2[] _basePositions;
    /// <summary>
    /// Starts at (-1,-1), so the first Update applies offsets unless the inset happens to equal
    /// that value.
    /// </summary>
    private Vector2 _lastInset = new Vector2(-1f, -1f);

    private void Awake()
    {
        _canvas = GetComponent<Canvas>();
        // Children are captured only once. Ones added later never move, and each child must be a
        // RectTransform or the cast throws.
        _children = new RectTransform[transform.childCount];
        _basePositions = new Vector2[transform.childCount];
        for (int i = 0; i < _children.Length; i++)
        {
            _children[i] = (RectTransform)transform.GetChild(i);
            _basePositions[i] = _children[i].anchoredPosition;
        }
    }

    private void Update()
    {
        // Band sizes are in pixels, and dividing by scaleFactor turns them into canvas units: a
        // 120 px pillarbox at scale 2 becomes a 60-unit shift.
        var inset = new Vector2(CameraViewportDriver.PillarboxWidth, CameraViewportDriver.LetterboxHeight) / _canvas.scaleFactor;
        if (inset == _lastInset) return;
        _lastInset = inset;

        for (int i = 0; i < _children.Length; i++)
        {
            var child = _children[i];
            var position = _basePositions[i];
            // Only point anchors sitting exactly at 0 or 1 move, and stretched or centred anchors
            // keep their base position.
            bool pinnedX = child.anchorMin.x == child.anchorMax.x;
            bool pinnedY = child.anchorMin.y == child.anchorMax.y;
            if (pinnedX && child.anchorMin.x == 1f) position.x -= inset.x;
            else if (pinnedX && child.anchorMin.x == 0f) position.x += inset.x;
            if (pinnedY && child.anchorMin.y == 1f) position.y -= inset.y;
            else if (pinnedY && child.anchorMin.y == 0f) position.y += inset.y;
            child.anchoredPosition = position;
        }
    }
}
