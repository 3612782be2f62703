// The game's Framework library (missing from the commit): extension methods on engine objects, transforms, UI rects and lists.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace Framework
{
    public static class MiscExtensions
    {
        public static void SmartDestroy(this Object obj)
        {
            if (Application.isPlaying)
                Object.Destroy(obj);
            else
                Object.DestroyImmediate(obj);
        }

        // Detached first, so childCount and sibling indices drop the children at once (Destroy waits for the frame's end).
        public static void DestroyChildren(this Transform transform)
        {
            foreach (var child in transform.GetChildren())
            {
                child.SetParent(null);
                child.gameObject.SmartDestroy();
            }
        }

        // A snapshot of the children, inactive ones included; recursive adds every descendant.
        public static Transform[] GetChildren(this Transform transform, bool recursive = false)
        {
            var children = new List<Transform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                children.Add(child);
                if (recursive)
                    children.AddRange(child.GetChildren(true));
            }
            return children.ToArray();
        }

        // World bounds of every renderer below, from the meshes' own bounds, so a prefab not in the scene also has a size.
        public static Bounds GetBounds(this GameObject gameObject)
        {
            Bounds? result = null;
            foreach (var renderer in gameObject.GetComponentsInChildren<Renderer>(true))
            {
                var filter = renderer.GetComponent<MeshFilter>();
                var bounds = filter != null && filter.sharedMesh != null ? ToWorld(filter.sharedMesh.bounds, renderer.transform) : renderer.bounds;
                if (result.HasValue)
                    bounds.Encapsulate(result.Value);
                result = bounds;
            }
            return result ?? new Bounds(gameObject.transform.position, Vector3.zero);
        }

        private static Bounds ToWorld(Bounds local, Transform transform)
        {
            var world = new Bounds(transform.TransformPoint(local.min), Vector3.zero);
            for (int i = 1; i < 8; i++)
            {
                var corner = new Vector3(i & 1, (i >> 1) & 1, (i >> 2) & 1);
                world.Encapsulate(transform.TransformPoint(local.min + Vector3.Scale(local.size, corner)));
            }
            return world;
        }

        public static float GetLocalWidth(this RectTransform rectTransform) => rectTransform.rect.width;

        public static float GetLocalHeight(this RectTransform rectTransform) => rectTransform.rect.height;

        public static void SetLocalWidth(this RectTransform rectTransform, float width)
        {
            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
        }

        public static void SetLocalHeight(this RectTransform rectTransform, float height)
        {
            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        }

        // Distance from the parent's top edge to this rect's top edge.
        public static void SetTopMargin(this RectTransform rectTransform, float margin)
        {
            rectTransform.offsetMax = new Vector2(rectTransform.offsetMax.x, -margin);
        }

        // The bottom-left and top-right corners of the rect in world space.
        public static void GetWorldSpaceRectCorners(this RectTransform rectTransform, out Vector3 min, out Vector3 max)
        {
            var rect = rectTransform.rect;
            min = rectTransform.TransformPoint(rect.min);
            max = rectTransform.TransformPoint(rect.max);
        }

        public static Rect GetWorldSpaceRect(this RectTransform rectTransform)
        {
            rectTransform.GetWorldSpaceRectCorners(out var a, out var b);
            return Rect.MinMaxRect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
        }

        public static T ChooseRandom<T>(this IList<T> list) => list[Random.Range(0, list.Count)];

        public static T GetWrapped<T>(this IList<T> list, int index) => list[MathUtils.WrapIndex(index, list.Count)];

        public static bool Contains<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.Any(predicate);
    }
}
