/*
 * Plays a popup that animates prestige progress from an old value to a new one: the whole part is
 * the rank level and the fraction fills the bar. PlayRoutine slides the panel in and fills the
 * bar, swapping the rank panels and playing a ping at each level crossed. It then fades out after
 * a pause, or, if the gained levels unlocked fabrics or accessories, waits for OnContinueClicked
 * and hands over to the unlock fanfare. AnimateFill drives the bar, the next-rank panel's alpha
 * and a looping sound.
 */
using System.Collections;
using PrimeTween;
using Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PrestigeProgressDisplay : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI levelText;
    [SerializeField] Image fillBar;
    [SerializeField] CanvasGroup canvasGroup;
    [SerializeField] UnlockFanfare unlockFanfare;

    [SerializeField] float fillSpeed = 2f;
    [SerializeField] float showDuration = 2.5f;
    [SerializeField] float fadeOutDuration = 0.5f;
    [SerializeField] Button clickCatcher;
    [SerializeField] CanvasGroup newPanelCanvasGroup;
    [SerializeField] TextMeshProUGUI newPanelText;
    [SerializeField] CanvasGroup panelCanvasGroup;
    [SerializeField] RectTransform panelRectTransform;
    [SerializeField] RectTransform newPanelRectTransform;
    [SerializeField] Image newPanelFlash;
    [SerializeField] Image panelFlash;
    [SerializeField] private ParticleSystem sparkleParticles;
    [SerializeField] private ParticleSystem flashParticles;
    [SerializeField] private AudioSource loopAudio;

    private bool _continueClicked;
    private bool _hasPendingUnlocks;

    public bool HasPendingUnlocks => _hasPendingUnlocks;

    public void OnContinueClicked() => _continueClicked = true;

    [SerializeField] private float perLevelPause = 1f;

    float[] pingSemitones = {
        0, 4, 7,    
        12, 16, 19, 
        24          
    };

    float GetPitch(int note)
    {
        return Mathf.Pow(2f, pingSemitones[note % pingSemitones.Length] / 12f);
    }


    /// <summary>
    /// Run this coroutine to completion, because only its final steps deactivate the object and
    /// clear the pending-unlock flag.
    /// </summary>
    public IEnumerator PlayRoutine(float oldValue, float newValue)
    {
        gameObject.SetActive(true);
        canvasGroup.alpha = 1f;
        clickCatcher.enabled = false;

        // Slide in from below
        RectTransform rt = (RectTransform)transform;
        rt.anchoredPosition = rt.anchoredPosition.WithY(-150);
        Tween.UIAnchoredPositionY(rt, 150f, 0.5f, Ease.OutCubic);

        const int max = PlayerProgress.MaxPrestigeLevel;
        // Levels are clamped to 0..MaxPrestigeLevel, and a maxed level shows a full bar; for
        // example, 2.4 to 4.25 gives levels 2 and 4 with fractions 0.4 and 0.25.
        int oldLevel = Mathf.Clamp(Mathf.FloorToInt(oldValue), 0, max);
        int newLevel = Mathf.Clamp(Mathf.FloorToInt(newValue), 0, max);
        float oldFraction = oldLevel >= max ? 1f : oldValue - oldLevel;
        float newFraction = newLevel >= max ? 1f : newValue - newLevel;

        // Check for pending unlocks before animating
        var unlockFabrics = newLevel > oldLevel
            ? PlayerProgress.Current.FabricsUnlockedBetween(oldLevel, newLevel)
            : new System.Collections.Generic.List<Fabric>();
        var unlockAccessories = newLevel > oldLevel
            ? PlayerProgress.Current.AccessoriesUnlockedBetween(oldLevel, newLevel)
            : new System.Collections.Generic.List<AccessoryDefinition>();
        _hasPendingUnlocks = unlockFabrics.Count > 0 || unlockAccessories.Count > 0;

        levelText.text = PlayerProgress.GetRankTitle(oldLevel);
        newPanelText.text = PlayerProgress.GetRankTitle(oldLevel + 1);
        fillBar.fillAmount = oldFraction;
        
        
        SoundController.Instance.prestigePing.ResetIndex();

        yield return new WaitForSeconds(0.5f);

        if (newLevel > oldLevel)
        {
            // Fill to 100% for current band
            yield return AnimateFill(oldFraction, 1f, newLevel - oldLevel);

            // Cross each boundary
            for (int level = oldLevel; level < newLevel; level++)
            {
                string newRank = PlayerProgress.GetRankTitle(level + 1);

                newPanelText.text = newRank;
                Tween.StopAll(newPanelCanvasGroup);
                Tween.StopAll(panelCanvasGroup);
                Tween.StopAll(panelRectTransform);
                Tween.StopAll(newPanelRectTransform);

                Tween.Alpha(newPanelFlash, 1f, 0.25f, Ease.InExpo);

                // Swap panels: old level fades out and down, new level comes in from above
                Tween.Alpha(newPanelCanvasGroup, 1, 0.25f);
                Tween.UIAnchoredPositionY(newPanelRectTransform, 0, 0.25f, Ease.InOutQuad);

                Tween.Alpha(panelCanvasGroup, 0, 0.25f);
                // When the swap finishes, both panels return to their resting positions and
                // alphas, with the main panel showing the new rank and the preview the one after
                // it, so the next crossing can repeat the same swap.
                Tween.UIAnchoredPositionY(panelRectTransform, -110, 0.25f, Ease.InOutQuad).OnComplete(() =>
                {
                    newPanelCanvasGroup.alpha = 0;
                    newPanelRectTransform.anchoredPosition = newPanelRectTransform.anchoredPosition.WithY(110);
                    panelCanvasGroup.alpha = 1;
                    panelRectTransform.anchoredPosition = panelRectTransform.anchoredPosition.WithY(0);
                    levelText.text = newRank;
                    newPanelText.text = PlayerProgress.GetRankTitle(level + 2);
                    fillBar.fillAmount = 0f;
                    sparkleParticles.Emit(50);
                    flashParticles.Emit(1);
                    panelFlash.color = Color.white;
                    newPanelFlash.color = newPanelFlash.color.WithAlpha(0);
                    Tween.Alpha(panelFlash, 0, 0.15f);
                });

                SoundController.Instance.prestigePing.Play();
                

                // The pause gets longer as the last level nears and is never under 0.25 s; with
                // perLevelPause 1 and levels 2 to 4, it is 0.33 s after reaching 3 and 0.5 s after
                // reaching 4.
                yield return new WaitForSeconds(Mathf.Max(perLevelPause/(1 + newLevel - level), 0.25f));

                // Fill up to next full value
                if (level + 1 < newLevel)
                {
                    fillBar.fillAmount = 0f;
                    yield return AnimateFill(0f, 1f, newLevel - (level + 1));
                }
            }

            // Final fill to newFraction
            if (newLevel >= max)
            {
                fillBar.fillAmount = 1f;

            }
            else
            {
                fillBar.fillAmount = 0f;
                if (newFraction > 0f)
                    yield return AnimateFill(0f, newFraction, 0);
            }
        }
        else
        {
            levelText.text = PlayerProgress.GetRankTitle(oldLevel);
            // With no level change the bar just eases between the two fractions, which may run
            // backwards because AnimateFill uses the absolute distance.
            yield return AnimateFill(oldFraction, newFraction, 0);
        }

        // The panel pulses by up to 7% in scale until OnContinueClicked sets the flag, then fades
        // out while the unlock fanfare plays.
        if (_hasPendingUnlocks)
        {
            // Hold — player must click to dismiss
            _continueClicked = false;
            clickCatcher.enabled = true;
            float breathTimer = 0f;
            while (!_continueClicked)
            {
                transform.localScale = Vector3.one * (1f+Mathf.Sin(breathTimer)*0.07f);
                breathTimer+= Time.deltaTime * 2.5f;
                yield return null;
            }
            clickCatcher.enabled = false;
            Tween.Alpha(canvasGroup, 0, fadeOutDuration);
            yield return unlockFanfare.PrestigePlayRoutine(unlockFabrics, unlockAccessories);
            // Panel is already hidden — skip fade-out loop
            canvasGroup.alpha = 0f;
        }
        else
        {
            yield return new WaitForSeconds(showDuration);
            float t = 0f;
            while (t < fadeOutDuration)
            {
                t += Time.deltaTime;
                canvasGroup.alpha = Mathf.Lerp(1f, 0f, t / fadeOutDuration);
                yield return null;
            }
            canvasGroup.alpha = 0f;
        }

        gameObject.SetActive(false);
        _hasPendingUnlocks = false;
    }

    /// <summary>
    /// Duration is distance divided by fillSpeed, then by 1 + 0.35 × speed; with fillSpeed 2,
    /// filling 0.4 to 1 takes 0.3 s, or about 0.18 s at speed 2. Speed 0 uses the default easing
    /// and any other speed is linear.
    /// </summary>
    private IEnumerator AnimateFill(float from, float to, int speed)
    {
        loopAudio.Play();
        // The loop sound starts almost silent, and each frame its volume is read off the sound
        // controller's curve at the current fill.
        loopAudio.volume = 0.001f;
        float duration = Mathf.Abs(to - from) / Mathf.Max(fillSpeed, 0.001f);
        if (speed > 0)
        {
            duration /= 1 + speed * 0.35f;
        }
        float t = 0f;
        while (t < duration)
        {
            t += Time.deltaTime;
            if (speed == 0)
                fillBar.fillAmount = Easing.Ease(from, to, t / duration);
            else
                fillBar.fillAmount = Easing.Ease(from, to, t / duration, EasingType.Linear);
            // The next-rank panel fades in once the bar passes 20%: a fill of 0.6 gives alpha 0.5,
            // and a full bar gives alpha 1.
            newPanelCanvasGroup.alpha = Mathf.Clamp01((fillBar.fillAmount - 0.2f) * 1.25f);

            loopAudio.volume = SoundController.Instance.prestigeLoopPitchRange.Evaluate(fillBar.fillAmount);
            yield return null;
        }
        // Snapping to the target covers the last frame's overshoot and a zero duration, where the
        // loop never runs.
        fillBar.fillAmount = to;
        loopAudio.Stop();
    }
}
