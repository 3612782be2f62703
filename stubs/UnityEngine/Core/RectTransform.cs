// Stand-in for UnityEngine.RectTransform and RectTransformUtility (Unity engine, not available here): anchors, pivot and rect maths.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        private Vector2 anchoredPos, anchorMinField = new Vector2(0.5f, 0.5f), anchorMaxField = new Vector2(0.5f, 0.5f), pivotField = new Vector2(0.5f, 0.5f), sizeDeltaField = new Vector2(100f, 100f);
        private float posZ;

        internal override void CopyValues(Transform t)
        {
            if (!(t is RectTransform r)) { base.CopyValues(t); return; }
            localRot = r.localRot; localScl = r.localScl;
            anchoredPos = r.anchoredPos; anchorMinField = r.anchorMinField; anchorMaxField = r.anchorMaxField; pivotField = r.pivotField; sizeDeltaField = r.sizeDeltaField; posZ = r.posZ;
        }

        private Rect? ParentRect => parentRef is RectTransform p ? p.rect : (Rect?)null;
        private Vector2 AnchorReference
        {
            get
            {
                if (!(ParentRect is Rect pr)) return Vector2.zero;
                var ax = anchorMinField.x + (anchorMaxField.x - anchorMinField.x) * pivotField.x;
                var ay = anchorMinField.y + (anchorMaxField.y - anchorMinField.y) * pivotField.y;
                return new Vector2(pr.x + pr.width * ax, pr.y + pr.height * ay);
            }
        }
        internal override Vector3 localPos
        {
            get { var a = AnchorReference; return new Vector3(a.x + anchoredPos.x, a.y + anchoredPos.y, posZ); }
            set { var a = AnchorReference; anchoredPos = new Vector2(value.x - a.x, value.y - a.y); posZ = value.z; }
        }

        public Vector2 anchoredPosition { get => anchoredPos; set => anchoredPos = value; }
        public Vector2 anchorMin { get => anchorMinField; set => anchorMinField = value; }
        public Vector2 anchorMax { get => anchorMaxField; set => anchorMaxField = value; }
        public Vector2 pivot { get => pivotField; set => pivotField = value; }
        public Vector2 sizeDelta { get => sizeDeltaField; set => sizeDeltaField = value; }
        public Vector2 offsetMax
        {
            get => anchoredPos + Vector2.Scale(sizeDeltaField, Vector2.one - pivotField);
            set { var d = value - offsetMax; sizeDeltaField += d; anchoredPos += Vector2.Scale(d, pivotField); }
        }

        public Rect rect
        {
            get
            {
                float w = sizeDeltaField.x, h = sizeDeltaField.y;
                if (ParentRect is Rect pr) { w += pr.width * (anchorMaxField.x - anchorMinField.x); h += pr.height * (anchorMaxField.y - anchorMinField.y); }
                return new Rect(-pivotField.x * w, -pivotField.y * h, w, h);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var pr = ParentRect ?? new Rect(0, 0, 0, 0);
            var s = sizeDeltaField;
            if (axis == Axis.Horizontal) s.x = size - pr.width * (anchorMaxField.x - anchorMinField.x);
            else s.y = size - pr.height * (anchorMaxField.y - anchorMinField.y);
            sizeDeltaField = s;
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            // Unity logs an error and returns when the array is null or holds fewer than four
            // entries; here such an array throws.
            var r = rect;
            var m = localToWorldMatrix;
            corners[0] = m.MultiplyPoint3x4(new Vector3(r.xMin, r.yMin, 0f));
            corners[1] = m.MultiplyPoint3x4(new Vector3(r.xMin, r.yMax, 0f));
            corners[2] = m.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0f));
            corners[3] = m.MultiplyPoint3x4(new Vector3(r.xMax, r.yMin, 0f));
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            var s = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(s.x, s.y);
        }

        private static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            var ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            var normal = rect.rotation * Vector3.back;
            var denom = Vector3.Dot(normal, ray.direction);
            if (Mathf.Abs(denom) < 1e-6f) return false;
            var t = Vector3.Dot(normal, rect.position - ray.origin) / denom;
            worldPoint = ray.origin + ray.direction * t;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            var l = rect.InverseTransformPoint(world);
            localPoint = new Vector2(l.x, l.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
            => ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var local) && rect.rect.Contains(local);
    }
}
