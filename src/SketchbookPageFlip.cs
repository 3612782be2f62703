using System;
using PrimeTween;
using UnityEngine;

/// <summary>
/// The page turn: a leaf pivoting on the spine swings from one side of the book to the other
/// (direction 1 forwards, from right to left; -1 back). The callback that rebuilds the pages runs
/// when the leaf stands edge-on, so the new pages are in place as it comes down.
/// </summary>
public class SketchbookPageFlip : MonoBehaviour
{
    [SerializeField] private RectTransform leaf;
    [SerializeField] private float duration = 0.4f;

    private Sequence _flip;
    private Action _pending;

    public void PlayFlip(int direction, Action onFlip)
    {
        // A turn still running is cut short, but its pages are still rebuilt first.
        if (_flip.isAlive) _flip.Stop();
        RunPending();
        _pending = onFlip;
        leaf.gameObject.SetActive(true);
        leaf.localScale = new Vector3(direction, 1f, 1f);
        _flip = Sequence.Create(Tween.ScaleX(leaf, 0f, duration * 0.5f, Ease.InSine))
            .ChainCallback(RunPending)
            .Chain(Tween.ScaleX(leaf, -direction, duration * 0.5f, Ease.OutSine))
            .ChainCallback(() => leaf.gameObject.SetActive(false));
    }

    private void RunPending()
    {
        var callback = _pending;
        _pending = null;
        callback?.Invoke();
    }
}
