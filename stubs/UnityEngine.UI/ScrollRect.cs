// Stand-in for UnityEngine.UI.ScrollRect (Unity UI package, not available here): dragging and the wheel move the content, no inertia or elasticity.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private float m_ScrollSensitivity = 1f;

        public RectTransform content { get => m_Content; set => m_Content = value; }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }

        public virtual void OnBeginDrag(PointerEventData eventData) { }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                // The raw screen delta moves the content with no bounds. Unity converts the
                // pointer into the viewport's local space and, unless the movement type is
                // Unrestricted, limits how far the content goes.
                Move(eventData.delta);
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData) { }

        public virtual void OnScroll(PointerEventData data)
        {
            var delta = data.scrollDelta;
            delta.y *= -1f;
            Move(delta * m_ScrollSensitivity);
        }

        private void Move(Vector2 delta)
        {
            if (m_Content == null || !IsActive())
            {
                return;
            }
            if (!m_Horizontal)
            {
                delta.x = 0f;
            }
            if (!m_Vertical)
            {
                delta.y = 0f;
            }
            m_Content.anchoredPosition += delta;
        }
    }
}
