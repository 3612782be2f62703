/*
 * Shows a hover popup listing the tags of a fabric or accessory beside a sidebar row, then fades
 * it away. Each public Show goes through QueueShow, which waits hoverDelay on a PrimeTween delay
 * unless the popup is already active, and then a ShowNow overload rebuilds the tags through
 * ItemTagBuilder, aligns the popup with PositionAt and animates it in. Hide(target) only schedules
 * a hide after a grace period. Update does the actual Hide once that time passes, the left mouse
 * button is held, or the target row is destroyed or inactive.
 */
using System;
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SidebarTagPopup : MonoBehaviour
{
    [SerializeField]
    private ShopTag tagPrototype;

    [SerializeField]
    private float hoverDelay = 0.5f;

    [SerializeField]
    private float hideGracePeriod = 0.15f;

    /// <summary>
    /// Positive infinity means no hide is scheduled. Hide(target) sets a finite time and ShowNow
    /// resets it.
    /// </summary>
    private float _hideTime = float.PositiveInfinity;
    private RectTransform _rectTransform;
    private RectTransform _canvasRect;
    private GameObject _target;
    private GameObject _pendingTarget;
    private Tween _delayTween;

    private CanvasGroup _canvasGroup;
    private float _lastShowTime = 0f;
    private bool _isHiding = false;

    private void Awake()
    {
        _rectTransform = (RectTransform)transform;
        _canvasRect = (RectTransform)transform.GetComponentInParent<Canvas>().rootCanvas.transform;
        _canvasGroup = GetComponent<CanvasGroup>();
    }

    private void Update()
    {
        // The _isHiding check keeps Hide from restarting the fade-out tween on every frame while
        // the popup is still fading.
        if (!_isHiding && (Input.GetMouseButton(0) || (!_target || !_target.activeInHierarchy || Time.unscaledTime >= _hideTime)))
        {
            Hide();
        }
    }

    public void Show(Fabric fabric, RectTransform row)
    {
        QueueShow(row, () => ShowNow(fabric, row));
    }

    public void Show(AccessoryDefinition accessory, RectTransform row)
    {
        QueueShow(row, () => ShowNow(accessory, row));
    }

    private void QueueShow(RectTransform row, Action showNow)
    {
        CancelPendingShow();

        // Once the popup has become visible the remaining hovered rows should
        // update immediately instead of making the user wait through another
        // delay. The hover handlers can cull this invocation once the pointer
        // has left the row.
        if (gameObject.activeSelf)
        {
            showNow();
            return;
        }

        // The row is recorded so that Hide(row) can cancel this delayed show if the pointer leaves
        // before the delay ends.
        _pendingTarget = row.gameObject;
        _delayTween = Tween.Delay(this, hoverDelay, () =>
        {
            // A press that starts during the delay suppresses the show, matching Update, which
            // hides the popup while the button is held.
            if (!Input.GetMouseButton(0))
            {
                showNow();
            }
        });
    }

    private void ShowNow(Fabric fabric, RectTransform row)
    {
        _target = row.gameObject;
        _hideTime = float.PositiveInfinity;
        gameObject.SetActive(true);
        // A show that arrives during a fade-out marks the hide as over and restores full opacity,
        // so the popup is not left partly transparent.
        if (_isHiding)
        {
            _isHiding = false;
            _canvasGroup.alpha = 1f;
        }
        ItemTagBuilder.BuildFabricTags(fabric, tagPrototype, transform, true, true);
        PositionAt(row);
        // Rapid reshows skip the intro. If the last show was at 5.00s, a show at 5.05s keeps the
        // current scale, while one at 5.20s scales in from zero width and fades in over 0.2s.
        if (Time.unscaledTime - _lastShowTime > 0.1f)
        {
            transform.localScale = new Vector3(0, 1, 1);
            Tween.StopAll(_canvasGroup);
            Tween.ScaleX(transform, 1, duration: 0.2f, ease: Ease.OutCubic);
            _canvasGroup.alpha = 0;
            Tween.Alpha(_canvasGroup, 1, duration: 0.2f);
        }
        _lastShowTime = Time.unscaledTime;
    }

    private void ShowNow(AccessoryDefinition accessory, RectTransform row)
    {
        _target = row.gameObject;
        _hideTime = float.PositiveInfinity;
        gameObject.SetActive(true);
        if (_isHiding)
        {
            _isHiding = false;
            _canvasGroup.alpha = 1f;
        }
        ItemTagBuilder.BuildAccessoryTags(accessory, tagPrototype, transform, true);
        PositionAt(row);
        if (Time.unscaledTime - _lastShowTime > 0.1f)
        {
            transform.localScale = new Vector3(0, 1, 1);
            Tween.StopAll(_canvasGroup);
            Tween.ScaleX(transform, 1, duration: 0.2f, ease: Ease.OutCubic);
            _canvasGroup.alpha = 0;
            Tween.Alpha(_canvasGroup, 1, duration: 0.2f);
        }
        _lastShowTime = Time.unscaledTime;
    }

    public void Hide(GameObject target)
    {
        // Only the matching row cancels. A late exit from an older row leaves a newer pending show
        // untouched.
        if (_pendingTarget == target)
        {
            CancelPendingShow();
        }

        if (_target == target)
        {
            // Give PointerEnter on another hovered row a chance to cancel the
            // hide before it takes effect. This makes hopping between adjacent
            // tagged rows eligible for the immediate path in QueueShow.
            _hideTime = Time.unscaledTime + hideGracePeriod;
        }
    }

    public void Hide()
    {
        CancelPendingShow();
        _hideTime = float.PositiveInfinity;
        _target = null;
        _isHiding = true;
        if (_canvasGroup)
        {
            Tween.StopAll(_canvasGroup);
            // Deactivation waits for the 0.1s fade to finish. Without a CanvasGroup, the popup is
            // deactivated at once.
            Tween.Alpha(_canvasGroup, 0, duration: 0.1f).OnComplete((() =>
            {
                _isHiding = false;
                gameObject.SetActive(false);
            }));
            return;
        }
        _isHiding = false;
        gameObject.SetActive(false);
    }

    private void CancelPendingShow()
    {
        // The liveness check avoids stopping a delay tween that has already finished or was never
        // started.
        if (_delayTween.isAlive)
        {
            _delayTween.Stop();
        }

        _pendingTarget = null;
    }

    private void PositionAt(RectTransform row)
    {
        // The layout is rebuilt first so that the height used in the clamp reflects the tags just
        // built.
        LayoutRebuilder.ForceRebuildLayoutImmediate(_rectTransform);
        var position = _rectTransform.position;
        position.y = row.TransformPoint(row.rect.center).y;
        _rectTransform.position = position;

        var localPosition = (Vector2)_canvasRect.InverseTransformPoint(position);
        // This keeps the popup inside the root canvas vertically. With a canvas height of 1000 and
        // a popup height of 200, maxCenterY is 400, so a row centred at local y 450 puts the popup
        // at 400.
        var maxCenterY = _canvasRect.rect.height * 0.5f - _rectTransform.GetLocalHeight() * 0.5f;
        var clampedY = Mathf.Clamp(localPosition.y, -maxCenterY, maxCenterY);
        // The position is written back only when clamping actually moved it.
        if (!Mathf.Approximately(clampedY, localPosition.y))
        {
            localPosition.y = clampedY;
            position.y = _canvasRect.TransformPoint(localPosition).y;
            _rectTransform.position = position;
        }
    }
}
