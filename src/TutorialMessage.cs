/*
 * Shows a tutorial message box that scales in and glides each frame toward a target position,
 * optionally pulsing another transform and pointing attention particles at it. Show records the
 * pulsed transform and its original scale, and Hide and the next Show restore that scale. Update
 * pulses it, or, once a non-modal message's pulse time runs out, flashes the highlight image.
 * Modal messages show the accept button; without it the box itself gently breathes.
 */
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialMessage : MonoBehaviour
{
    [SerializeField] private Transform tweenParent;
    [SerializeField] private TutorialMessage next;
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private GameObject acceptButton;
    [SerializeField] private RectTransform highlight;
    [SerializeField] private AttentionParticles attentionParticles;

    private RectTransform buttonTransform => tweenParent.GetComponent<RectTransform>();
    private Vector3 _pulseTransformScale;
    private Transform _pulseTransform;
    private bool modal;

    private float pulseTime = 0f;
    public void Show(string message, float posX, float posY, Transform pulseTransform = null, bool modal = true)
    {
        text.text = message;
        show = true;
        this.modal = modal;
        if (!gameObject.activeSelf)
        {
            // Only a hidden box jumps straight to the position; a visible one keeps its place and
            // Update glides it to targetPos.
            buttonTransform.anchoredPosition = new Vector2(posX, posY);
        }
        targetPos = new Vector2(posX, posY);
        gameObject.SetActive(true);
        tweenParent.transform.localScale = Vector3.one * 0.01f;
        Tween.Scale(tweenParent.transform, 1f * Vector3.one, 0.3f, Ease.OutExpo);

        if (_pulseTransform != null)
        {
            // Restores the previously pulsed transform before taking a new one, so it is not left
            // at a mid-pulse scale.
            _pulseTransform.localScale = _pulseTransformScale;
        }
        _pulseTransform = null;
        
        highlight.gameObject.SetActive(false);
        highlight.GetComponent<Image>().color = Color.clear;

        if (pulseTransform != null)
        {
            _pulseTransformScale = pulseTransform.localScale;
            _pulseTransform = pulseTransform;
            pulseTime = 2f;
            attentionParticles.HighlightRect(pulseTransform);
        }
        else
        {
            attentionParticles.Stop();
        }
        
        acceptButton.gameObject.SetActive(modal);
    }

    public void Highlight(Transform t)
    {
        attentionParticles.HighlightRect(t);
    }

    public void Hide()
    {
        show = false;

        highlight.gameObject.SetActive(false);
        attentionParticles.Stop();
        if (_pulseTransform != null)
        {
            _pulseTransform.localScale = _pulseTransformScale;
        }
        if (!gameObject.activeSelf) return;
        tweenParent.transform.localScale = Vector3.one;
        _pulseTransform = null;
        Tween.Scale(tweenParent.transform, 0.01f * Vector3.one, 0.3f, Ease.OutExpo)
            .OnComplete(() =>
            {
                // Checks show again, because a Show called during the shrink must keep the object
                // active.
                if (!show) gameObject.SetActive(false);
            });
    }

    private float highlightC = 0;
    private bool show = false;
    private Vector2 targetPos;

    private void Update()
    {
        // A modal message pulses its control for as long as it is shown; a non-modal one for
        // pulseTime, then flashes.
        if (_pulseTransform && (modal || pulseTime > 0f))
        {
            pulseTime -= Time.deltaTime;
            _pulseTransform.localScale = _pulseTransformScale * (1f + (Mathf.Sin(Time.time * 8f) * 0.05f));
            // Resetting highlightC makes the flashing start from zero once pulsing stops.
            highlightC = 0f;
        }
        else if (!modal && _pulseTransform)
        {
            var image = highlight.GetComponent<Image>();

            highlightC += Time.deltaTime * 2f;
            var c = Color.yellow;

            // highlightC rises by 2 per second, so each 4π cycle (about 6.3 s) flashes white in
            // its first half and yellow in its second.
            if (highlightC % (Mathf.PI * 4f) < (Mathf.PI * 2f))
            {
                c = Color.white;
            }
            var f = Mathf.Sin(highlightC);
            highlight.transform.localScale = Vector3.one * (1.025f + (f * 0.05f));
            // Sin is negative for the second half of each 2π, so Color.Lerp clamps t to 0 and the
            // image is fully transparent then. The chosen colour only sets the colour of each
            // bright half.
            image.color = Color.Lerp(Color.red.WithAlpha(0), c, f);
        }
        if (!acceptButton.activeSelf)
        {
            buttonTransform.localScale = Vector3.Lerp(buttonTransform.localScale, Vector3.one * (1f + (Mathf.Cos(Time.time * 4f) * 0.05f)), Time.deltaTime * 5f);
        }
        // Covers 7 × deltaTime of the remaining distance each frame, giving an easing-out glide
        // toward targetPos.
        buttonTransform.anchoredPosition = Vector2.Lerp(buttonTransform.anchoredPosition, targetPos, Time.deltaTime * 7f);
    }

    public void Next()
    {
    }
}
