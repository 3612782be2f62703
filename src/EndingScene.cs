/*
 * Plays the end-game sequence: a fade to black, a thank-you message, then credits scrolling over a
 * turning mannequin that cycles through the player's completed dresses, ending with a return to
 * the front desk scene. PlayEndSequence resets the fades, texts and credits position and builds
 * one PrimeTween sequence. A callback inside that sequence sets _isPlayingSequence, which lets
 * Update spin the mannequin and start DressTransition on a timer. DressTransition darkens a wipe
 * material, swaps the dress through RandomizeDisplayDress, then fades the wipe out again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class EndingScene : MonoBehaviour
{
    [SerializeField] private Image blackFade;
    [SerializeField] private TMPro.TextMeshProUGUI thankYouText;
    [SerializeField] private CanvasGroup creditsHolder;
    [SerializeField] private RectTransform credits;
    [SerializeField] private float scrollDurationFactor;

    [SerializeField] private Mannequin mannequin;
    [SerializeField] private GameObject[] trims;
    [SerializeField] private Image firstSnapshot;
    public MeshRenderer dressWipe;

    private bool _isPlayingSequence;

    private PrimeTween.Sequence _endingSequence;
    /// <summary>
    /// The first dress swap comes 5 seconds after the spin starts; later swaps are spaced by
    /// spinSpeed in Update.
    /// </summary>
    private float _dressSwapCountdown = 5f;
    private float _ticker;
    private float _startRotation;

    private Dress _displayDress;
    private List<QuestState> shownDresses;
    private List<QuestState> unshownDresses;

    public void PlayEndSequence()
    {
        gameObject.SetActive(true);

        // The completed quests are copied, so removing shown entries leaves the player's progress
        // list untouched.
        unshownDresses = new List<QuestState>(PlayerProgress.Current.completedQuests);
        shownDresses = new List<QuestState>();

        RandomizeDisplayDress();

        blackFade.gameObject.SetActive(true);
        blackFade.color = new Color(0, 0, 0, 0);
        creditsHolder.alpha = 0;

        firstSnapshot.color = firstSnapshot.color.WithAlpha(0);

        // Credits start at y = -1080, below the view, and the scroll tweens read this value when
        // they are built.
        credits.anchoredPosition = credits.anchoredPosition.WithY(-1080);

        _startRotation = mannequin.transform.eulerAngles.y;

        thankYouText.gameObject.SetActive(true);
        thankYouText.color = new Color(1, 1, 1, 0);
        foreach (var t in trims)
        {
            t.SetActive(false);
        }

        SingletonBehaviour<MusicController>.Instance.PlayEndingMusic();

        // The layout is rebuilt now so that GetLocalHeight returns the credits' laid-out height
        // when the scroll tweens are created.
        LayoutRebuilder.ForceRebuildLayoutImmediate(credits);

        // Chain timing: a 2.5 second fade to black, then a 2 second hold, then the scene switch,
        // then the thank-you text fades in and out. After that the spin starts and the credits
        // appear while the black lifts over 4 seconds, then the snapshot shows. The credits nudge
        // from -1080 to -1030 over 2 seconds and then scroll linearly to their height. The
        // scroll's duration is that height times scrollDurationFactor, so longer credits scroll
        // longer at the same speed.
        _endingSequence = Sequence.Create()
            .Chain(Tween.Alpha(blackFade, 1.0f, 2.5f))
            .ChainDelay(2f)
            .ChainCallback(() =>
            {
                // The scene switch and trims happen while the screen is fully black, which hides
                // the change.
                SingletonBehaviour<GameManager>.Instance.SetScene(GameManager.Scene.Ending);

                foreach (GameObject t in trims)
                {
                    t.SetActive(true);
                }
            })
            .Chain(Tween.Alpha(thankYouText, 1f, 1.5f))
            .ChainDelay(2f)
            .Chain(Tween.Alpha(thankYouText, 0f, 1f))
            .ChainDelay(1f)
            .ChainCallback(() => { _isPlayingSequence = true; })
            .Chain(Tween.Alpha(creditsHolder, 1f, 1f))
            .Chain(Tween.Alpha(blackFade, 0f, 4f))
            .ChainDelay(1.7f)
            .Chain(Tween.Alpha(firstSnapshot, 1, 0.5f))
            .ChainDelay(0.9f)
            .Chain(Tween.UIAnchoredPositionY(credits, credits.anchoredPosition.y + 50f, 2, Ease.InCubic))
            .Chain(Tween.UIAnchoredPositionY(credits, credits.GetLocalHeight(),
                credits.GetLocalHeight() * scrollDurationFactor,
                Ease.Linear));

        // Inserted 2 seconds before the sequence's current end, this 2 second fade finishes just
        // as the scroll ends. The chained delay and callback then follow 1.5 seconds later,
        // restoring the music pitch and returning to the front desk.
        _endingSequence.Insert(_endingSequence.durationTotal - 2f, Tween.Alpha(blackFade, 1f, 2f))
            .ChainDelay(1.5f)
            .ChainCallback(() =>
            {
                SingletonBehaviour<MusicController>.Instance.SetMusicPitch(1);

                SingletonBehaviour<GameManager>.Instance.SetScene(GameManager.Scene.FrontDesk);
            });
    }

    private bool _transitionPlaying;

    private IEnumerator DressTransition()
    {
        _transitionPlaying = true;

        // Alpha moves at 0.75 per second, so each half of the wipe takes about 1.33 seconds. The
        // dress is swapped while the wipe is fully dark, followed by a 0.85 second hold.
        float matProgress = 0;
        while (matProgress < 1)
        {
            matProgress += Time.deltaTime * 0.75f;

            dressWipe.material.color = Color.black.WithAlpha(matProgress);
            yield return null;
        }

        RandomizeDisplayDress();

        yield return new WaitForSeconds(0.85f);

        while (matProgress > 0)
        {
            matProgress -= Time.deltaTime * 0.75f;

            dressWipe.material.color = Color.black.WithAlpha(matProgress);
            yield return null;
        }

        _transitionPlaying = false;
    }

    private void RandomizeDisplayDress()
    {
        ClearDisplayDress();

        // Once every dress has been shown, the lists swap and all dresses become candidates again.
        // Each dress appears once per cycle, though the last dress of one cycle can also be picked
        // first in the next.
        if (unshownDresses.Count == 0)
        {
            var temp = shownDresses;
            shownDresses = unshownDresses;
            unshownDresses = temp;
        }

        var chosenDress = unshownDresses.ChooseRandom();
        var dressData = chosenDress.dress;

        unshownDresses.Remove(chosenDress);
        shownDresses.Add(chosenDress);

        var sw = new System.Diagnostics.Stopwatch();
        sw.Start();

        _displayDress = Instantiate(SingletonBehaviour<GameManager>.Instance.dressPrefab);
        _displayDress.Initialize(dressData, false, mannequin);
        // The load coroutine runs on the new dress object itself, so destroying that dress in
        // ClearDisplayDress also stops it.
        _displayDress.StartCoroutine(_displayDress.LoadDresStateAsync());

        // The stopwatch covers instantiation, Initialize and the coroutine's first step only, not
        // the whole asynchronous load.
        Debug.Log($"Dress load took {sw.ElapsedMilliseconds}");
    }

    private void ClearDisplayDress()
    {
        if (_displayDress == null)
            return;

        foreach (var p in _displayDress.PanelPieces)
        {
            MiscExtensions.SmartDestroy(p.gameObject);
        }

        foreach (var accessory in _displayDress.AccessoryItems)
        {
            accessory.gameObject.SmartDestroy();
        }

        _displayDress.gameObject.SmartDestroy();
        // Clearing the reference makes the next ClearDisplayDress return early until another dress
        // is created.
        _displayDress = null;
    }

    private void Update()
    {
        if (_isPlayingSequence)
        {
            var spinSpeed = 10f;
            _ticker += Time.deltaTime;
            // The mannequin turns at 225 / 10 = 22.5 degrees per second, which is 225 degrees
            // between swaps. The spin uses Time.deltaTime, so the sequence's speed-up doesn't
            // affect it.
            mannequin.transform.rotation = Quaternion.Euler(0, _startRotation + _ticker * (225f / spinSpeed), 0);

            _dressSwapCountdown -= Time.deltaTime;
            // The countdown keeps running below zero while a transition plays, and a new
            // transition starts only after the current one ends.
            if (_dressSwapCountdown < 0 && !_transitionPlaying)
            {
                _dressSwapCountdown = spinSpeed;
                StartCoroutine(DressTransition());
            }
        }

        if (_endingSequence.isAlive)
        {
            // Holding the left mouse button plays the sequence at six times speed; releasing it
            // returns to normal speed.
            _endingSequence.timeScale = Input.GetMouseButton(0) ? 6 : 1;
        }
    }
}
