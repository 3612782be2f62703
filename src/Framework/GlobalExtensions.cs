// The game's Framework library (missing from the commit): its vector, colour and ray helpers and easing, in the global
// namespace because callers use them without `using Framework;` (and beside PrimeTween's own Easing).
using UnityEngine;

public static class VectorExtensions
{
    public static Vector2 WithX(this Vector2 v, float x) => new Vector2(x, v.y);

    public static Vector2 WithY(this Vector2 v, float y) => new Vector2(v.x, y);

    public static Vector3 WithX(this Vector3 v, float x) => new Vector3(x, v.y, v.z);

    public static Vector3 WithY(this Vector3 v, float y) => new Vector3(v.x, y, v.z);

    public static Vector3 WithZ(this Vector3 v, float z) => new Vector3(v.x, v.y, z);

    public static Vector3 WithMagnitude(this Vector3 v, float magnitude) => v.normalized * magnitude;

    // Rotated about the Z axis by the given degrees.
    public static Vector3 Rotated(this Vector3 v, float degrees) => Quaternion.Euler(0, 0, degrees) * v;

    public static Color WithAlpha(this Color c, float alpha) => new Color(c.r, c.g, c.b, alpha);

    public static Ray GetMouseRay(this Camera camera) => camera.ScreenPointToRay(Input.mousePosition);

    public static bool IntersectsPlane(this Ray ray, Plane plane, out Vector3 point)
    {
        var hit = plane.Raycast(ray, out var distance);
        point = hit ? ray.GetPoint(distance) : Vector3.zero;
        return hit;
    }
}

public enum EasingType
{
    Linear,
    Cubic,
    InQuint,
    OutBack,
    InOutSine
}

public static class Easing
{
    // t is clamped to 0..1; the default curve is an in-out cubic.
    public static float Ease(float from, float to, float t, EasingType type = EasingType.Cubic)
    {
        return Mathf.LerpUnclamped(from, to, Evaluate(Mathf.Clamp01(t), type));
    }

    private static float Evaluate(float t, EasingType type)
    {
        switch (type)
        {
            case EasingType.Cubic:
                return t < 0.5f ? 4 * t * t * t : 1 - Mathf.Pow(2 - 2 * t, 3) / 2;
            case EasingType.InQuint:
                return t * t * t * t * t;
            case EasingType.OutBack:
                const float c1 = 1.70158f;
                return 1 + (c1 + 1) * Mathf.Pow(t - 1, 3) + c1 * Mathf.Pow(t - 1, 2);
            case EasingType.InOutSine:
                return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
            default:
                return t;
        }
    }
}
