/*
 * Plays a popup that animates a character's relationship from an old value to a new one: each
 * whole level earns one of five stars, and the fraction fills the bar. PlayRoutine rebuilds the
 * stars, shows those already earned and fills the bar band by band, lighting a star at each level
 * crossed. It then fades out after a pause, or, if the gained levels unlocked patterns, waits for
 * OnContinueClicked and hands over to the unlock fanfare.
 */
using System.Collections;
using System.Collections.Generic;
using PrimeTween;
using Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RelationshipProgressDisplay : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI labelText;
    [SerializeField] Image fillBar;
    [SerializeField] CanvasGroup canvasGroup;
    [SerializeField] FriendshipStar starPrefab;
    [SerializeField] Transform starParent;
    [SerializeField] Image charPortrait;
    [SerializeField] UnlockFanfare unlockFanfare;

    [SerializeField] float fillSpeed = 2f;
    [SerializeField] float showDuration = 2.5f;
    [SerializeField] float fadeOutDuration = 0.5f;

    [SerializeField] private Button clickCatcher;
    /// <summary>
    /// This is the number of stars built on each run; levels at or above it light no star and stop
    /// the bar filling.
    /// </summary>
    private int _starCount = 5;
    List<FriendshipStar> _stars;

    bool _continueClicked;
    bool _hasPendingUnlocks;
    public bool HasPendingUnlocks => _hasPendingUnlocks;

    public void OnContinueClicked() => _continueClicked = true;

    private void Awake()
    {
        _stars = new List<FriendshipStar>();
    }


    void InitializeStars()
    {
        // Stars are destroyed and re-created on every run, so nothing carries over from the
        // previous popup.
        starParent.DestroyChildren();
        _stars.Clear();

        for (int i = 0; i < _starCount; ++i)
        {
            var star = Instantiate(starPrefab, starParent);
            _stars.Add(star);
        }
    }

    public IEnumerator PlayRoutine(CharacterDefinition character, float oldValue, float newValue)
    {
        gameObject.SetActive(true);

        InitializeStars();

        // Stars for whole levels already held are shown before any animation starts.
        for (int i = 0; i < Mathf.FloorToInt(oldValue) && i < _stars.Count; ++i)
        {
            _stars[i].ShowStar(false);
        }
        canvasGroup.alpha = 1f;
        clickCatcher.enabled = false;

        // Slide in from below
        RectTransform rt = (RectTransform)transform;
        rt.anchoredPosition = rt.anchoredPosition.WithY(-150);
        Tween.UIAnchoredPositionY(rt, 16f, 0.5f, Ease.OutCubic);

        // Values are not clamped here; for example, 1.5 to 3.25 gives levels 1 and 3 with
        // fractions 0.5 and 0.25.
        int oldLevel = Mathf.FloorToInt(oldValue);
        int newLevel = Mathf.FloorToInt(newValue);
        float oldFraction = oldValue - oldLevel;
        float newFraction = newValue - newLevel;

        var patterns = newLevel > oldLevel
            ? PlayerProgress.Current.PatternsUnlockedBetween(character, oldLevel, newLevel)
            : new System.Collections.Generic.List<GarmentComponent>();
        _hasPendingUnlocks = patterns.Count > 0;

        labelText.text = character.PrettyName ?? "";
        charPortrait.sprite = character.sprite;
        charPortrait.rectTransform.anchoredPosition = character.popupPortraitPosition;
        charPortrait.rectTransform.localScale = character.popupPortraitScale * Vector3.one;
        fillBar.fillAmount = oldFraction;

        yield return new WaitForSeconds(0.5f);
        // The larger increment sound plays when the gain measured from the old whole level exceeds
        // 0.75: 1.5 to 3.25 gives 2.25 and plays it, while 1.2 to 1.6 gives 0.6 and plays the
        // small one.
        if (newValue - oldLevel > 3f/4f)
        {
            SoundController.Instance.relationshipIncrement.Play();
        }
        else
        {
            SoundController.Instance.relationshipIncrementSmall.Play();
        }


        if (newLevel > oldLevel)
        {
            // Fill to 100% for current band
            yield return AnimateFill(oldFraction, 1f);

            // Cross each boundary
            for (int level = oldLevel; level < newLevel; level++)
            {
                labelText.text = character.PrettyName ?? "";

                // Fill star
                if (level < _starCount)
                {
                    SoundController.Instance.relationshipStarFill.Play();
                    _stars[level].ShowStar(true);

                    yield return new WaitForSeconds(2f);

                    // After the fifth star the bar is left full; otherwise it empties, and it
                    // refills only if another level will still be crossed.
                    if (level + 1 < _starCount)
                    {
                        // Fill up to next full value
                        fillBar.fillAmount = 0f;
                        if (level + 1 < newLevel)
                            yield return AnimateFill(0f, 1f);
                    }

                }


            }

            // Final fill to newFraction
            if (newFraction > 0f && newLevel < _starCount)
                yield return AnimateFill(0f, newFraction);
        }
        else
        {
            if (newLevel < _starCount)
            {
                yield return AnimateFill(oldFraction, newFraction);
            }
        }

        if (_hasPendingUnlocks)
        {
            // Hold — player must click to dismiss
            _continueClicked = false;
            clickCatcher.enabled = true;
            float t = 0f;
            while (!_continueClicked)
            {
                
                transform.localScale = Vector3.one * (1f+Mathf.Sin(t)*0.07f);

                t+= Time.deltaTime * 2.5f;
                yield return null;
            }
            clickCatcher.enabled = false;
            // The scale is restored after the pulse, before the fade-out.
            transform.localScale = Vector3.one;

            Tween.Alpha(canvasGroup, 0, fadeOutDuration);
            SoundController.Instance.relationshipBigStarWoosh.Play();
            // The fanfare starts from the star of the highest level reached.
            yield return unlockFanfare.CharacterPlayRoutine(character, patterns, _stars[newLevel - 1].transform.position);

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

        }

        gameObject.SetActive(false);
        _hasPendingUnlocks = false;
    }

    /// <summary>
    /// Duration is (to − from) / fillSpeed, so 0.5 to 1 at speed 2 takes 0.25 s; when to is below
    /// from, the duration is negative, the loop never runs and the bar snaps straight to the
    /// target.
    /// </summary>
    private IEnumerator AnimateFill(float from, float to)
    {
        float duration = (to - from) / Mathf.Max(fillSpeed, 0.001f);
        float t = 0f;
        while (t < duration)
        {
            t += Time.deltaTime;
            fillBar.fillAmount = Easing.Ease(from, to, t / duration);
            yield return null;
        }
        fillBar.fillAmount = to;   // ← snap to exact target
    }
}
