// Stand-in for UnityEngine.UI layout (LayoutElement, Horizontal/VerticalLayoutGroup, LayoutRebuilder) (Unity UI package, not available here): a plain arrangement pass.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
    }

    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField] private bool m_IgnoreLayout;
        [SerializeField] private float m_MinWidth = -1f;
        [SerializeField] private float m_MinHeight = -1f;
        [SerializeField] private float m_PreferredWidth = -1f;
        [SerializeField] private float m_PreferredHeight = -1f;

        public bool ignoreLayout { get => m_IgnoreLayout; set => m_IgnoreLayout = value; }
        public float minWidth { get => m_MinWidth; set => m_MinWidth = value; }
        public float minHeight { get => m_MinHeight; set => m_MinHeight = value; }
        public float preferredWidth { get => m_PreferredWidth; set => m_PreferredWidth = value; }
        public float preferredHeight { get => m_PreferredHeight; set => m_PreferredHeight = value; }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();

        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
        protected RectTransform rectTransform => transform as RectTransform;

        public virtual float minWidth => 0f;
        public virtual float minHeight => 0f;
        public abstract float preferredWidth { get; }
        public abstract float preferredHeight { get; }

        // Sets the positions and sizes of the children (upper-left alignment).
        public abstract void SetLayout();

        protected List<RectTransform> rectChildren
        {
            get
            {
                var list = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i) is RectTransform child && child.gameObject.activeInHierarchy)
                    {
                        var ignorer = child.GetComponent<ILayoutIgnorer>();
                        if (ignorer == null || !(ignorer is Behaviour b && b.isActiveAndEnabled && ignorer.ignoreLayout))
                        {
                            list.Add(child);
                        }
                    }
                }
                return list;
            }
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        [SerializeField] protected bool m_ChildForceExpandWidth = true;
        [SerializeField] protected bool m_ChildForceExpandHeight = true;
        [SerializeField] protected bool m_ChildControlWidth = true;
        [SerializeField] protected bool m_ChildControlHeight = true;
        [SerializeField] protected bool m_ChildScaleWidth;
        [SerializeField] protected bool m_ChildScaleHeight;

        public float spacing { get => m_Spacing; set => m_Spacing = value; }
        public bool childForceExpandWidth { get => m_ChildForceExpandWidth; set => m_ChildForceExpandWidth = value; }
        public bool childForceExpandHeight { get => m_ChildForceExpandHeight; set => m_ChildForceExpandHeight = value; }
        public bool childControlWidth { get => m_ChildControlWidth; set => m_ChildControlWidth = value; }
        public bool childControlHeight { get => m_ChildControlHeight; set => m_ChildControlHeight = value; }
        public bool childScaleWidth { get => m_ChildScaleWidth; set => m_ChildScaleWidth = value; }
        public bool childScaleHeight { get => m_ChildScaleHeight; set => m_ChildScaleHeight = value; }

        protected abstract bool vertical { get; }
        public override float preferredWidth => Total(0);
        public override float preferredHeight => Total(1);

        private bool Control(int axis) => axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
        private bool Expand(int axis) => axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
        private bool Scaled(int axis) => axis == 0 ? m_ChildScaleWidth : m_ChildScaleHeight;
        private float Scale(RectTransform child, int axis) => Scaled(axis) ? child.localScale[axis] : 1f;
        /// <summary>
        /// A controlled axis takes only the child's preferred size. Unity also weighs minimum and
        /// flexible sizes, so there children shrink toward their minimum sizes when space runs
        /// short, while here they keep their preferred sizes and overflow the group.
        /// </summary>
        private float Size(RectTransform child, int axis) => Control(axis) ? LayoutRebuilder.GetPreferredSize(child, axis) : child.rect.size[axis];
        private float PaddingOf(int axis) => axis == 0 ? m_Padding.horizontal : m_Padding.vertical;

        private float Total(int axis)
        {
            float total = 0f;
            var children = rectChildren;
            bool along = (axis == 1) == vertical;
            foreach (var child in children)
            {
                float size = Size(child, axis) * Scale(child, axis);
                total = along ? total + size : Mathf.Max(total, size);
            }
            if (along && children.Count > 1)
            {
                total += m_Spacing * (children.Count - 1);
            }
            return total + PaddingOf(axis);
        }

        public override void SetLayout()
        {
            var children = rectChildren;
            var area = rectTransform.rect.size;
            for (int axis = 0; axis < 2; axis++)
            {
                bool along = (axis == 1) == vertical;
                float inner = area[axis] - PaddingOf(axis);
                float start = axis == 0 ? m_Padding.left : m_Padding.top;
                var sizes = new float[children.Count];
                float used = 0f;
                for (int i = 0; i < children.Count; i++)
                {
                    sizes[i] = Size(children[i], axis);
                    if (Control(axis) && Expand(axis) && !along)
                    {
                        sizes[i] = inner / Scale(children[i], axis);
                    }
                    used += sizes[i] * Scale(children[i], axis);
                }
                if (along)
                {
                    used += m_Spacing * Mathf.Max(0, children.Count - 1);
                    // Extra space is split evenly among all children, where Unity divides it by
                    // flexible size. Example: inner 300, preferred sizes 100 and 50, spacing 10
                    // gives used 160, so each child gains 70 and they end at 170 and 120.
                    if (Control(axis) && Expand(axis) && children.Count > 0 && used < inner)
                    {
                        for (int i = 0; i < children.Count; i++)
                        {
                            sizes[i] += (inner - used) / children.Count / Scale(children[i], axis);
                        }
                        used = inner;
                    }
                }
                float pos = start;
                for (int i = 0; i < children.Count; i++)
                {
                    float scaled = sizes[i] * Scale(children[i], axis);
                    float offset = along ? pos : start;
                    Place(children[i], axis, offset, sizes[i], Control(axis));
                    pos += scaled + m_Spacing;
                }
            }
        }

        // Anchors the child to the top-left edge of this rect and sets its inset and size on one axis, as Unity's driven layout does.
        private static void Place(RectTransform child, int axis, float inset, float size, bool setSize)
        {
            var min = child.anchorMin;
            var max = child.anchorMax;
            min[axis] = max[axis] = axis == 0 ? 0f : 1f;
            child.anchorMin = min;
            child.anchorMax = max;
            if (setSize)
            {
                var sizeDelta = child.sizeDelta;
                sizeDelta[axis] = size;
                child.sizeDelta = sizeDelta;
            }
            else
            {
                size = child.sizeDelta[axis];
            }
            float scale = child.localScale[axis];
            var position = child.anchoredPosition;
            position[axis] = axis == 0 ? inset + size * child.pivot.x * scale : -inset - size * (1f - child.pivot.y) * scale;
            child.anchoredPosition = position;
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected override bool vertical => false;
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected override bool vertical => true;
    }

    public static class LayoutRebuilder
    {
        // Lays out the groups under the given rect, innermost first, so the outer groups see the children's new sizes.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null)
            {
                return;
            }
            var groups = layoutRoot.GetComponentsInChildren<LayoutGroup>();
            // GetComponentsInChildren lists parents before children, so walking it backwards
            // arranges inner groups first. Unity computes all sizes bottom-up and then sets
            // layouts top-down; here each group is arranged once, so an inner group whose rect an
            // outer group resizes afterwards keeps the arrangement made for its old size.
            for (int i = groups.Length - 1; i >= 0; i--)
            {
                if (groups[i].isActiveAndEnabled)
                {
                    groups[i].SetLayout();
                }
            }
        }

        // The largest preferred size that the element's layout components report (a set LayoutElement value wins).
        internal static float GetPreferredSize(RectTransform rect, int axis)
        {
            var element = rect.GetComponent<LayoutElement>();
            if (element != null && element.isActiveAndEnabled)
            {
                float set = axis == 0 ? element.preferredWidth : element.preferredHeight;
                if (set >= 0f)
                {
                    return set;
                }
            }
            float size = 0f;
            // Image and Text in these stubs are not layout elements, unlike Unity, where they
            // report the sprite or text size. Such children therefore count as 0 here unless a
            // LayoutElement sets a size.
            foreach (var e in rect.GetComponents<ILayoutElement>())
            {
                if (!(e is LayoutElement) && (!(e is Behaviour b) || b.isActiveAndEnabled))
                {
                    size = Mathf.Max(size, axis == 0 ? e.preferredWidth : e.preferredHeight);
                }
            }
            return size;
        }
    }
}
