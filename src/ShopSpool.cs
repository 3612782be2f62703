/*
 * Shows a trim item in the shop as thread wound on a spool, and moves it to a preview spot with
 * the thread unwinding when it is picked. Initialize must run first: it stores the path item and
 * the interactable, then previews one helical wrap. Select and Deselect each stop and replace the
 * interactable's shared Sequence, so only one move runs at a time. Select ends by starting a
 * coroutine that lengthens a straight tail every frame. Both path builders return (position,
 * normal) pairs that are passed to ShopPreview.
 */
using PrimeTween;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Framework;
using SoundManager;

public class ShopSpool : MonoBehaviour
{
    [SerializeField] private float radius = 0.03f;
    [SerializeField] private float spoolWidth = 0.06f;
    /// <summary>
    /// Segments per full turn. The unfurl arc uses half of this, so an odd value loses one to
    /// integer division.
    /// </summary>
    [SerializeField] private int pointsPerWrap = 24;
    [SerializeField] private float unfurlLength = 0.3f;
    [SerializeField] private float unfurlDuration = 0.4f;

    public Renderer trimRenderer;
    public MeshFilter trimMeshFilter;

    AccessoryItemPath _pathItem;
    float _itemWidth;
    ShopInteractable _interactable;
    Coroutine _unfurlCoroutine;

    private const float SlideDuration = 0.35f;

    public Material trimMaterial => trimRenderer.sharedMaterial;

    public bool Selected { get; private set; }

    public void Initialize(AccessoryItemPath pathItem, ShopInteractable interactable)
    {
        _pathItem = pathItem;
        _interactable = interactable;
        _itemWidth = pathItem.width;
        pathItem.ShopPreview(GenerateSpoolPath(_itemWidth));
    }

    /// <summary>
    /// previewPos is a world position, while Deselect returns to the local HomePosition. The tail
    /// is shown at 0.025 at once to match the length UnfurlCoroutine starts from.
    /// </summary>
    public void Select(Vector3 previewPos)
    {
        Selected = true;
        SingletonBehaviour<SoundController>.Instance.trimSelect.Play();
        _interactable.Sequence.Stop();
        _pathItem.ShopPreview(GenerateUnfurlPath(_itemWidth, 0.025f));
        _interactable.Sequence = Sequence.Create()
            .Group(Tween.Position(transform, previewPos, 0.4375f, Ease.InOutCubic))
            .Group(Tween.LocalRotation(transform, Quaternion.LookRotation(Vector3.forward, Vector3.left + Vector3.up * 0.5f), 0.4375f, Ease.InOutCubic))
            .Group(Tween.Scale(transform, Vector3.one * 1.5f, 0.4375f, Ease.OutSine))
            .ChainCallback(() => SingletonBehaviour<SoundController>.Instance.trimUnfurl.Play())
            .ChainCallback(StartUnfurl);
    }

    public void Deselect()
    {
        if (!Selected) return;
        Selected = false;
        SingletonBehaviour<SoundController>.Instance.trimDeselect.Play();
        // The coroutine is stopped first so it cannot overwrite the rewound spool path on its next
        // frame.
        if (_unfurlCoroutine != null)
        {
            StopCoroutine(_unfurlCoroutine);
            _unfurlCoroutine = null;
        }
        _pathItem.ShopPreview(GenerateSpoolPath(_itemWidth));
        _interactable.Sequence.Stop();
        // Scale takes 0.175 s, while the grouped position and rotation tweens take 0.35 s and
        // 0.4375 s, all starting together.
        _interactable.Sequence = Sequence.Create()
            .Chain(Tween.Scale(transform, Vector3.one, 0.175f, Ease.OutSine))
            .Group(Tween.LocalPosition(transform, _interactable.HomePosition, SlideDuration, Ease.OutCubic))
            .Group(Tween.LocalRotation(transform, Quaternion.identity, 0.4375f, Ease.InOutCubic));
    }

    private void StartUnfurl()
    {
        if (_unfurlCoroutine != null)
            StopCoroutine(_unfurlCoroutine);
        _unfurlCoroutine = StartCoroutine(UnfurlCoroutine());
    }

    private IEnumerator UnfurlCoroutine()
    {
        float elapsed = 0f;
        while (elapsed < unfurlDuration)
        {
            elapsed += Time.deltaTime;
            float t0 = Mathf.Clamp01(elapsed / unfurlDuration);
            // At t0 = 0.5, t = 0.875, so with defaults the length is 0.025 + 0.875 × 0.275 ≈
            // 0.266.
            float t = 1f - (1f - t0) * (1f - t0) * (1f - t0); // ease-out cubic
            float length = Mathf.Lerp(0.025f, unfurlLength, t);
            _pathItem.ShopPreview(GenerateUnfurlPath(_itemWidth, length));
            yield return null;
        }
        _unfurlCoroutine = null;
    }

    List<(Vector3, Vector3)> GenerateUnfurlPath(float itemWidth, float straightLength)
    {
        List<(Vector3, Vector3)> curvePoints = new();
        float x = -spoolWidth / 2f;
        int halfWrapPoints = pointsPerWrap / 2;

        // Angles run from π to 2π, so with radius r the points go from (x, 0, −r) through (x, −r,
        // 0) to (x, 0, r).
        for (int i = 0; i <= halfWrapPoints; i++)
        {
            float t = (float)i / halfWrapPoints;
            float angle = Mathf.PI + t * Mathf.PI;
            float sin = Mathf.Sin(angle);
            float cos = Mathf.Cos(angle);
            Vector3 pos = new Vector3(x, sin * radius, cos * radius);
            Vector3 normal = new Vector3(0f, sin, cos);
            curvePoints.Add((pos, normal));
        }

        if (straightLength > 0f)
        {
            // A length of 0.025 gives ceil(0.5) = 1, which is raised to 2, giving y = 0.0125 and
            // 0.025. Starting i at 1 avoids repeating the last arc point.
            int straightPoints = Mathf.Max(2, Mathf.CeilToInt(straightLength / 0.05f));
            for (int i = 1; i <= straightPoints; i++)
            {
                float t = (float)i / straightPoints;
                float lerpY = t * straightLength;
                curvePoints.Add((new Vector3(x, lerpY, radius), Vector3.forward));
            }
        }

        // After reversing, the list starts at the free tip of the tail.
        curvePoints.Reverse();
        return curvePoints;
    }

    List<(Vector3, Vector3)> GenerateSpoolPath(float itemWidth)
    {
        List<(Vector3, Vector3)> curvePoints = new();
        int wraps = 1;
        int pointCount = wraps * pointsPerWrap;
        for (int i = 0; i <= pointCount; i++)
        {
            float t = (float)i / pointCount;
            // One turn from π to 3π while x slides from +spoolWidth/2 to −spoolWidth/2. With
            // defaults that is 25 points at 15° steps, 0.0025 apart in x.
            float angle = t * wraps * Mathf.PI * 2f + Mathf.PI;

            //path points
            float x = (1 - t) * spoolWidth - (spoolWidth) / 2f;
            Vector3 pos = new Vector3(x, Mathf.Sin(angle) * radius, Mathf.Cos(angle) * radius);

            //normal points
            Vector3 normal = new Vector3(0, Mathf.Sin(angle), Mathf.Cos(angle));

            curvePoints.Add((pos, normal));
        }
        // After reversing, the first point is (−spoolWidth/2, 0, −r), which is the unfurl path's
        // last point.
        curvePoints.Reverse();
        return curvePoints;
    }
}
