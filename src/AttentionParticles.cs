/*
 * Draws a particle trail around the on-screen bounds of a highlighted object. HighlightRect finds
 * the target's screen rectangle, either from a UI RectTransform or from a Renderer's world bounds
 * as seen by the main camera. It converts that rectangle into the parent's local space, sizes this
 * object to match and stores its four corners. While emission is enabled, Update moves this
 * object's anchored position from corner to corner, so the particles trace the outline. Stop turns
 * off both particle systems and clears the current target, so the next HighlightRect call starts
 * emission again.
 */
using UnityEngine;
using System.Linq;

public class AttentionParticles : MonoBehaviour {
    [SerializeField]
    private ParticleSystem particles;
    [SerializeField]
    private ParticleSystem subParticles;

    private Vector2 targetAnchoredPos;

    // Latched so the resolve-error logs once per target instead of spamming per frame.
    private Transform _lastResolveFailTarget;

    /// <summary>
    /// Target of the running highlight. The next call compares against it to tell a repeat from a
    /// new target, and Stop resets it to null.
    /// </summary>
    private Transform _currentTarget;

    /// <summary>
    /// A null target stops the effect. A target that can't be resolved stops it and logs an error.
    /// A repeat call for the same target while emission is on only refreshes the corners and size;
    /// it doesn't restart emission or clear particles.
    /// </summary>
    public void HighlightRect(Transform target)
    {
        if (target == null)
        {
            _lastResolveFailTarget = null;
            Stop();
            return;
        }
        // Must be read before _currentTarget is overwritten. The emission check confirms that Stop
        // hasn't run since the last highlight.
        bool alreadyShowing = target == _currentTarget && particles.emission.enabled;
        _currentTarget = target;

        if (!TryGetTargetScreenRect(target, out Rect screenRect))
        {
            if (_lastResolveFailTarget != target)
            {
                _lastResolveFailTarget = target;
                Debug.LogError($"AttentionParticles: can't resolve screen rect for highlight target '{target.name}', skipping highlight", target);
            }
            Stop();
            return;
        }
        // Resetting the latch lets a later failure for the same target log again.
        _lastResolveFailTarget = null;

        var selfRect = (RectTransform)this.transform;
        var parentRect = (RectTransform)selfRect.parent;

        var canvas = GetComponentInParent<Canvas>().rootCanvas;
        Camera cam = canvas.worldCamera;

        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenRect.center, cam, out Vector2 localCenter);

        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenRect.min, cam, out Vector2 localMin);
        // The corners built below come from these two points and are listed in order around the
        // rectangle, so stepping the index by one follows an edge rather than a diagonal.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenRect.max, cam, out Vector2 localMax);
        // Abs keeps the size positive even if the conversion flips an axis; for example, localMin
        // (-50, -20) and localMax (150, 80) give a size of (200, 100).
        Vector2 sizeDelta = new Vector2(Mathf.Abs(localMax.x - localMin.x), Mathf.Abs(localMax.y - localMin.y));

        // local space corner positions
        corners = new Vector2[]
        {
            new Vector2(localMin.x, localMin.y),
            new Vector2(localMin.x, localMax.y),
            new Vector2(localMax.x, localMax.y),
            new Vector2(localMax.x, localMin.y)
        };

        targetAnchoredPos = localCenter;
        (selfRect).sizeDelta = sizeDelta;

        if (alreadyShowing)
        {
            // Already emitting at this rect - just keep re-pointing the cursor. Kick off the
            // emission config again and you get the big burst that's meant to be one-time.
            return;
        }

        this.particles.transform.localScale = Vector3.one;

        var emission = particles.emission;
        // The trail starts at the corner nearest this object's current anchored position, which is
        // still wherever the previous movement left it.
        cornerIndice = Enumerable.Range(0, corners.Length).OrderBy((int i) =>
        {
            return (corners[i] - ((RectTransform)this.transform).anchoredPosition).sqrMagnitude;
        }).First();

        var main = particles.main;
        // Emission starts with a short lifetime and a zero distance rate. Update then eases the
        // rate toward 0.1 and resets the lifetime each time a corner is reached.
        main.startLifetime = 0.2f;
        emission.enabled = true;
        emission.rateOverDistanceMultiplier = 0.0f;

        emission = subParticles.emission;
        emission.enabled = true;

        // Removes particles left over from an earlier target.
        particles.Clear();
    }

    // Working in screen rect space, since different methods of showing highlights will have different frames of reference
    private bool TryGetTargetScreenRect(Transform target, out Rect screenRect)
    {
        // A RectTransform is checked first. Any other transform falls back to the first Renderer
        // on itself or its children, and with neither the lookup fails.
        if (target is RectTransform rectTransform)
        {
            return GetRectTransformScreenRect(rectTransform, out screenRect);
        }

        var renderer = target.GetComponentInChildren<Renderer>();
        if (renderer != null)
        {
            return GetRendererScreenRect(renderer, out screenRect);
        }

        screenRect = default;
        return false;
    }

    /// <summary>
    /// Fails only when no parent Canvas exists. Overlay canvases project with a null camera, and
    /// world-space canvases without a camera use Camera.main. The result is the axis-aligned box
    /// around the four projected corners, so a rotated rect gives an enclosing rectangle.
    /// </summary>
    private static bool GetRectTransformScreenRect(RectTransform rt, out Rect rect)
    {
        var canvas = rt.GetComponentInParent<Canvas>()?.rootCanvas;
        if (canvas == null) { rect = default; return false; }

        Camera cam = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
        if (canvas.renderMode == RenderMode.WorldSpace && cam == null) cam = Camera.main;

        var corners = new Vector3[4];
        rt.GetWorldCorners(corners);

        // Infinite starting values make the first projected corner become both min and max.
        Vector2 min = Vector2.positiveInfinity, max = Vector2.negativeInfinity;
        for (int i = 0; i < 4; i++)
        {
            Vector2 v = RectTransformUtility.WorldToScreenPoint(cam, corners[i]);
            min = Vector2.Min(min, v);
            max = Vector2.Max(max, v);
        }

        rect = new Rect(min, max - min);
        return true;
    }

    // (worldspace)
    private static bool GetRendererScreenRect(Renderer renderer, out Rect rect)
    {
        Camera cam = Camera.main;     // 3D scene camera
        if (cam == null) { rect = default; return false; }

        Bounds b = renderer.bounds;
        Vector3 min = b.min, max = b.max;

        Vector2 screenMin = Vector2.positiveInfinity;
        Vector2 screenMax = Vector2.negativeInfinity;

        // Bits 0, 1 and 2 of i pick min or max on x, y and z, which covers all eight box corners;
        // for example, i = 5 (binary 101) gives (max.x, min.y, max.z).
        for (int i = 0; i < 8; i++)
        {
            Vector3 corner = new Vector3((i & 1) == 0 ? min.x : max.x,
                                         (i & 2) == 0 ? min.y : max.y,
                                         (i & 4) == 0 ? min.z : max.z);
            // Only x and y are kept; the depth that WorldToScreenPoint returns in z is dropped.
            Vector3 s = cam.WorldToScreenPoint(corner);
            var v = new Vector2(s.x, s.y);
            screenMin = Vector2.Min(screenMin, v);
            screenMax = Vector2.Max(screenMax, v);
        }

        rect = new Rect(screenMin, screenMax - screenMin);
        return true;
    }

    /// <summary>
    /// Filled by HighlightRect in the parent's local space. Update reads it only while emission is
    /// enabled.
    /// </summary>
    private Vector2[] corners;
    /// <summary>
    /// Index of the corner currently being approached; it wraps modulo corners.Length.
    /// </summary>
    private int cornerIndice;

    void Update()
    {
        if (particles.emission.enabled)
        {
            var emission = particles.emission;
            // Each frame the rate closes 5·dt of its gap to 0.1, which is about 8% per frame at 60
            // fps.
            emission.rateOverDistanceMultiplier = Mathf.Lerp(emission.rateOverDistanceMultiplier, 0.1f, Time.deltaTime * 5);

            var selfRect = (RectTransform)this.transform;
            // A fixed step of 200 units per second, followed by a proportional lerp, so long edges
            // move at a steady speed and the last stretch eases in.
            selfRect.anchoredPosition = Vector2.MoveTowards(selfRect.anchoredPosition, corners[cornerIndice], Time.deltaTime*200f);
            selfRect.anchoredPosition = Vector2.Lerp(selfRect.anchoredPosition, corners[cornerIndice], Time.deltaTime * 1.5f);

            // Coming within one unit counts as arriving. The next index is the adjacent corner, so
            // the motion continues around the outline.
            if (Vector3.Distance(selfRect.anchoredPosition, corners[cornerIndice]) < 1)
            {
                this.cornerIndice = (this.cornerIndice + 1) % corners.Length;
                var main = particles.main;
                // Lifetime scales with the rect's diagonal: a sizeDelta of (300, 400) has
                // magnitude 500, which gives 1.25 seconds.
                main.startLifetime = ((RectTransform)this.transform).sizeDelta.magnitude * 0.0025f;
            }
        }
    }

    /// <summary>
    /// Existing particles are not cleared and simply run out. Because _currentTarget is cleared,
    /// the next HighlightRect takes the full start path.
    /// </summary>
    public void Stop()
    {
        var emission = particles.emission;
        emission.enabled = false;

        emission = subParticles.emission;
        emission.enabled = false;
        _currentTarget = null;

    }
}
