/*
 * Singleton that covers the screen with a black image and fades it away. BlackFade stops any
 * running sequence, sets the image fully opaque, waits 0.033 s, tweens alpha to 0 over fadeTime,
 * then disables the image.
 */
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;

public class ScreenFade : SingletonBehaviour<ScreenFade>
{
    [SerializeField] private Image blackImage;
    [SerializeField] private float fadeTime;

    private Sequence _sequence;

    public void BlackFade(float toTime = 0.05f, float fromTime = 0.15f)
    {
        if (_sequence.isAlive) _sequence.Stop();

        blackImage.enabled = true;
        blackImage.color = blackImage.color.WithAlpha(1f);

        _sequence =
            Sequence.Create()
                    .ChainDelay(0.033f)
                    .Chain(Tween.Alpha(blackImage, 0f, fadeTime))
                    .ChainCallback(blackImage, image => { image.enabled = false; }, warnIfTargetDestroyed: true);
    }
}
