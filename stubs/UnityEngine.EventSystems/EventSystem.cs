// Stand-in for UnityEngine.EventSystems.EventSystem with the standalone input module's pointer handling (Unity UI package, not available here).
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        private const float DragThreshold = 10f;
        private static EventSystem _current;
        private readonly PointerEventData[] _pointers = new PointerEventData[3];
        private GameObject _hovered;
        private Vector2 _lastPosition;

        // The scene's event system; there are no scene files here, so one is made when none is live.
        public static EventSystem current
        {
            get
            {
                if (_current == null || !_current.isActiveAndEnabled)
                {
                    _current = FindObjectOfType<EventSystem>();
                    if (_current == null)
                    {
                        var go = new GameObject("EventSystem");
                        DontDestroyOnLoad(go);
                        _current = go.AddComponent<EventSystem>();
                    }
                }
                return _current;
            }
            set => _current = value;
        }

        /// <summary>
        /// Here the most recently enabled event system becomes current; in Unity the first one
        /// enabled stays current until it is disabled or another is assigned.
        /// </summary>
        protected override void OnEnable() => _current = this;

        // Every live, enabled Graphic with raycastTarget whose rect contains the screen point (through the canvas's camera
        // unless it is an overlay or has none), front-most first: higher canvas sorting order, then later in the hierarchy.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<(Graphic graphic, int order, List<int> path)>();
            foreach (var graphic in FindObjectsOfType<Graphic>())
            {
                var rt = graphic.rectTransform;
                if (!graphic.isActiveAndEnabled || !graphic.raycastTarget || rt == null || !BlocksRaycasts(graphic.transform))
                {
                    continue;
                }
                var canvas = graphic.canvas;
                if (canvas != null && canvas.rootCanvas.GetComponent<GraphicRaycaster>() is GraphicRaycaster raycaster && !raycaster.isActiveAndEnabled)
                {
                    continue;
                }
                var camera = canvas == null || canvas.rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.rootCanvas.worldCamera;
                // Only the rect is tested here; Unity's GraphicRaycaster also runs the graphic's
                // raycast filters, so a Mask, RectMask2D clipping or an Image alpha threshold can
                // reject a hit in Unity but not in this stub.
                if (RectTransformUtility.RectangleContainsScreenPoint(rt, eventData.position, camera))
                {
                    hits.Add((graphic, canvas == null ? 0 : canvas.sortingOrder, HierarchyPath(graphic.transform)));
                }
            }
            // Sorting layers are not compared here, only sortingOrder; Unity ranks hits by sorting
            // layer before sorting order.
            hits.Sort((a, b) => a.order != b.order ? b.order.CompareTo(a.order) : -ComparePaths(a.path, b.path));
            for (int i = 0; i < hits.Count; i++)
            {
                var g = hits[i].graphic;
                raycastResults.Add(new RaycastResult
                {
                    gameObject = g.gameObject,
                    module = g.canvas != null ? g.canvas.rootCanvas.GetComponent<GraphicRaycaster>() : null,
                    index = i,
                    depth = hits[i].path.Count,
                    sortingOrder = hits[i].order,
                    screenPosition = eventData.position,
                    worldPosition = new Vector3(eventData.position.x, eventData.position.y, g.transform.position.z),
                });
            }
        }

        /// <summary>
        /// This raycasts the current mouse position on each call; Unity answers from the pointer
        /// data its input module kept at the last event update.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            var results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            return results.Count > 0;
        }

        private static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled)
                {
                    if (!group.blocksRaycasts)
                    {
                        return false;
                    }
                    if (group.ignoreParentGroups)
                    {
                        return true;
                    }
                }
            }
            return true;
        }

        private static List<int> HierarchyPath(Transform t)
        {
            var path = new List<int>();
            for (; t != null; t = t.parent)
            {
                path.Insert(0, t.GetSiblingIndex());
            }
            return path;
        }

        private static int ComparePaths(List<int> a, List<int> b)
        {
            for (int i = 0; i < Math.Min(a.Count, b.Count); i++)
            {
                if (a[i] != b[i])
                {
                    return a[i].CompareTo(b[i]);
                }
            }
            return a.Count.CompareTo(b.Count);
        }

        // The input module's work for the mouse: enter/exit, down/up/click, drag and scroll go to the UI under the pointer.
        protected virtual void Update()
        {
            if (_current != this)
            {
                return;
            }
            Vector2 position = Input.mousePosition;
            var results = new List<RaycastResult>();
            var probe = new PointerEventData(this) { position = position };
            RaycastAll(probe, results);
            var hit = results.Count > 0 ? results[0] : default;
            probe.pointerCurrentRaycast = hit;
            probe.delta = position - _lastPosition;
            _lastPosition = position;
            HandleEnterExit(probe, hit.gameObject);
            if (probe.delta != Vector2.zero && _hovered != null)
            {
                ExecuteChain<IPointerMoveHandler>(_hovered, null, h => h.OnPointerMove(probe));
            }
            for (int button = 0; button < 3; button++)
            {
                ProcessButton(button, position, hit);
            }
            Vector2 scroll = Input.mouseScrollDelta;
            if (scroll != Vector2.zero && hit.gameObject != null)
            {
                probe.scrollDelta = scroll;
                ExecuteHierarchy<IScrollHandler>(hit.gameObject, h => h.OnScroll(probe));
            }
        }

        private void HandleEnterExit(PointerEventData data, GameObject target)
        {
            if (_hovered == target)
            {
                return;
            }
            GameObject common = null;
            if (target != null && _hovered != null)
            {
                for (var t = target.transform; t != null && common == null; t = t.parent)
                {
                    if (_hovered.transform == t || _hovered.transform.IsChildOf(t))
                    {
                        common = t.gameObject;
                    }
                }
            }
            if (_hovered != null)
            {
                data.pointerEnter = _hovered;
                ExecuteChain<IPointerExitHandler>(_hovered, common, h => h.OnPointerExit(data));
            }
            _hovered = target;
            data.pointerEnter = target;
            if (target != null)
            {
                ExecuteChain<IPointerEnterHandler>(target, common, h => h.OnPointerEnter(data));
            }
        }

        private void ProcessButton(int button, Vector2 position, RaycastResult hit)
        {
            var data = _pointers[button];
            if (Input.GetMouseButtonDown(button))
            {
                data = _pointers[button] = new PointerEventData(this)
                {
                    button = (PointerEventData.InputButton)button,
                    position = position,
                    pressPosition = position,
                    pointerCurrentRaycast = hit,
                    pointerPressRaycast = hit,
                    pointerEnter = hit.gameObject,
                };
                if (hit.gameObject != null)
                {
                    data.pointerPress = ExecuteHierarchy<IPointerDownHandler>(hit.gameObject, h => h.OnPointerDown(data))
                        ?? HandlerOf<IPointerClickHandler>(hit.gameObject);
                    // Each press sets clickCount to 1 here; Unity counts quick repeat presses on
                    // the same object, so a double-click gives 2.
                    data.clickCount = 1;
                }
                return;
            }
            if (data == null)
            {
                return;
            }
            data.delta = position - data.position;
            data.position = position;
            data.pointerCurrentRaycast = hit;
            if (!data.dragging && data.pressPosition != position && (position - data.pressPosition).magnitude >= DragThreshold && data.pointerPressRaycast.gameObject != null)
            {
                var dragTarget = HandlerOf<IDragHandler>(data.pointerPressRaycast.gameObject);
                if (dragTarget != null)
                {
                    data.dragging = true;
                    Execute<IBeginDragHandler>(dragTarget, h => h.OnBeginDrag(data));
                }
            }
            if (data.dragging && data.delta != Vector2.zero)
            {
                Execute<IDragHandler>(HandlerOf<IDragHandler>(data.pointerPressRaycast.gameObject), h => h.OnDrag(data));
            }
            if (!Input.GetMouseButtonUp(button))
            {
                return;
            }
            if (data.pointerPress != null)
            {
                Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
                if (!data.dragging && hit.gameObject != null && HandlerOf<IPointerClickHandler>(hit.gameObject) == data.pointerPress)
                {
                    Execute<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
                }
            }
            // No drop event is sent on release in this stub; Unity's module calls IDropHandler on
            // the object under the pointer before ending the drag.
            if (data.dragging)
            {
                Execute<IEndDragHandler>(HandlerOf<IDragHandler>(data.pointerPressRaycast.gameObject), h => h.OnEndDrag(data));
            }
            _pointers[button] = null;
        }

        // Calls the handler on every live, enabled component of the object that implements it; false when none does.
        private static bool Execute<T>(GameObject target, Action<T> call) where T : class, IEventSystemHandler
        {
            if (target == null)
            {
                return false;
            }
            bool handled = false;
            foreach (var handler in target.GetComponents<T>())
            {
                if (handler is Behaviour b && !b.isActiveAndEnabled)
                {
                    continue;
                }
                handled = true;
                try
                {
                    call(handler);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handled;
        }

        private static GameObject HandlerOf<T>(GameObject start) where T : class, IEventSystemHandler
        {
            for (var t = start == null ? null : start.transform; t != null; t = t.parent)
            {
                foreach (var handler in t.GetComponents<T>())
                {
                    if (!(handler is Behaviour b) || b.isActiveAndEnabled)
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }

        // The first object up from the start that handles the event gets it.
        private static GameObject ExecuteHierarchy<T>(GameObject start, Action<T> call) where T : class, IEventSystemHandler
        {
            var target = HandlerOf<T>(start);
            Execute(target, call);
            return target;
        }

        // Every object from the start up to (not including) the stop object gets the event.
        private static void ExecuteChain<T>(GameObject start, GameObject stop, Action<T> call) where T : class, IEventSystemHandler
        {
            for (var t = start.transform; t != null && t.gameObject != stop; t = t.parent)
            {
                Execute(t.gameObject, call);
            }
        }
    }
}
