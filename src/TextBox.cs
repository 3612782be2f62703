/*
 * Shows a text box: a full-alpha flash image fades out over 0.25 s, and only then does the text
 * become visible and start typing, with dismissal allowed from that point. When the typewriter
 * reports the text is shown, a collapsed continue prompt bounces open. A click or Space press
 * during typing skips to the end, and a press after typing hides the box. Hiding notifies OnHide,
 * then fades the canvas group and deactivates the object.
 */
using Febucci.UI;
using Framework;
using PrimeTween;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TextBox : MonoBehaviour
{
    [SerializeField] private TypewriterByCharacter typewriter;
    [SerializeField] private TextMeshProUGUI typewriterText;
    [SerializeField] private TextMeshProUGUI continueType;
    [SerializeField] private LayoutElement continueHolder;
    [SerializeField] private CanvasGroup group;
    [SerializeField] private Image flash;

    public UnityAction OnHide;
    [SerializeField] private float skipIgnoreDuration = 0.25f;

    private float _startTextTime;
    private bool _canDismiss;
    
    void Start()
    {
        // The prompt starts flattened and zero-height so ShowContinueText can grow it from
        // nothing.
        continueType.transform.localScale = continueType.transform.localScale.WithY(0);
        continueHolder.preferredHeight = 0;
        typewriterText.color = typewriterText.color.WithAlpha(0);
        typewriter.onTextShowed.AddListener(ShowContinueText);
        flash.color = flash.color.WithAlpha(1);
        Tween.Alpha(flash, 0f, 0.25f)
            .OnComplete(() =>
            {
                _startTextTime = Time.time;
                typewriterText.color = typewriterText.color.WithAlpha(1);
                typewriter.StartShowingText(true);
                _canDismiss = true;
                flash.gameObject.SetActive(false);
            });
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            if (typewriter.isShowingText)
            {
                // With skipIgnoreDuration 0.25 and text starting at time 10.0, a press at 10.2 is
                // ignored and a press at 10.3 skips.
                if (_startTextTime + skipIgnoreDuration < Time.time)
                    typewriter.SkipTypewriter();
            }
            else if (_canDismiss)
            {
                // Cleared before hiding so that further presses during the fade do not call
                // HideBox again.
                _canDismiss = false;
                HideBox();
            }
        }
    }

    private void ShowContinueText()
    {
        Tween.UIPreferredHeight(continueHolder, 40f, 0.3f, Ease.OutBounce);
        Tween.ScaleY(continueType.transform, 1, 0.3f, Ease.OutBounce);
    }

    private void HideBox()
    {
        OnHide?.Invoke();
        Tween.Alpha(group, 0f, 0.25f)
            .OnComplete(() =>
            {
                // Re-armed once hidden, so a box shown again can be dismissed again.
                _canDismiss = true;
                gameObject.SetActive(false);
            });
    }

}
