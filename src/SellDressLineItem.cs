/*
 * Drives one animated row of the sale summary: a heading and a number that counts from a starting
 * value up to a target. Setup places the row to the right, transparent and under a white flash.
 * Show builds a sequence that slides the row in, fades the flash and counts the number. The final
 * row also loops a counting sound and adds a coin sprite. CompleteAnimations stops the sequence
 * and jumps to the end state, and Show's OnComplete calls it as well.
 */
using PrimeTween;
using Framework;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SellDressLineItem : MonoBehaviour {
    
    [SerializeField] private TextMeshProUGUI title;
    [SerializeField] private TextMeshProUGUI amount;
    [SerializeField] private RectTransform contents;
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private Image background;
    [SerializeField] private Image flash;

    /// <summary>
    /// Kept so CompleteAnimations can stop the running animation.
    /// </summary>
    private Sequence _sequence;

    private bool _isFinalLine;
    private int _target;
    private int _startingValue;
    /// <summary>
    /// The looping count sound, set only for the final row and cleared after its fade-out starts.
    /// </summary>
    private EffectSoundInstance incrementSound;
    

    /// <summary>
    /// Must run before Show, which reads _startingValue, _target and _isFinalLine. bright gives a
    /// 30% white background, and false gives a fully transparent one.
    /// </summary>
    public void Setup(string heading, int value, int startingValue, bool bright = false, bool isFinalLine = false)
    {
        _isFinalLine = isFinalLine;
        title.text = heading;
        _startingValue = startingValue;
        amount.text = $"{_startingValue}";
        canvasGroup.alpha = 0f;
        contents.anchoredPosition = contents.anchoredPosition.WithX(460f);
        _target = value;
        background.color = bright ? new Color(1f, 1f, 1f, 0.3f) : new Color(1f, 1f, 1f, 0f);
        flash.color = Color.white;
    }
    
    public void Show() {
        // The slide and fade-in run together for 0.25 s, and the flash fades starting at 0.15 s. A
        // pause of 0.35 s for the final row or 0.05 s otherwise follows, then the count, which
        // lasts 2 s or 0.3 s.
        _sequence = Sequence.Create()
            .Chain(Tween.UIAnchoredPositionX(contents, 0f, 0.25f, Ease.OutCubic))
            .Group(Tween.Alpha(canvasGroup, 1f, 0.25f))
            .Insert(0.15f, Tween.Alpha(flash, 0f, 0.25f))
            .ChainDelay(_isFinalLine ? 0.35f : 0.05f)
            .ChainCallback(()=>
            {
                if (_isFinalLine)
                {
                    incrementSound = Framework.SingletonBehaviour<SoundController>.Instance.sellPriceLoop.Play();
                    incrementSound.IsLooping=true;
                }
            })
            .Chain(Tween.Custom(_startingValue, _target, _isFinalLine ? 2f : 0.3f, (f) =>
            {
                // N0 rounds and groups digits, so 1234.6 shows as 1,235 in an English culture. The
                // sprite tag puts a TextMeshPro icon before the final value.
                amount.text = _isFinalLine ? $"<sprite=0>{f:N0}" : $"{f:N0}";
            }, Ease.OutQuad))
            .ChainCallback(()=>
            {
                // Ends the loop when counting finishes; for rows other than the final one there is
                // no sound and nothing happens.
                if(incrementSound) { incrementSound.FadeOutAndDestroy(0.1f); incrementSound = null; }
            })
            .ChainCallback(() =>
            {
                if (_isFinalLine)
                {
                    Framework.SingletonBehaviour<SoundController>.Instance.sellPriceEnd.Play();
                }
            })
            .OnComplete(this, target => target.CompleteAnimations());
    }

    /// <summary>
    /// Also called mid-animation when the summary is clicked through. It fades out any loop sound
    /// and sets position, alpha, flash and text straight to their final values.
    /// </summary>
    public void CompleteAnimations() {
        _sequence.Stop();
        if(incrementSound) { incrementSound.FadeOutAndDestroy(0.1f); incrementSound = null; }
        contents.anchoredPosition = contents.anchoredPosition.WithX(0f);
        canvasGroup.alpha = 1f;
        flash.color = flash.color.WithAlpha(0f);
        amount.text = _isFinalLine ? $"<sprite=0>{_target:N0}" : $"{_target:N0}";
    }
    
    
}
