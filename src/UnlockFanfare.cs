/*
 * Plays two full-screen unlock celebrations as coroutines. One shows newly unlocked fabrics on
 * cloth bolts and a flyer, then lists every fabric and accessory as poster items. The other grows
 * a star from a screen point into a panel of the character's unlocked patterns. Each routine
 * activates the object, fades the canvas group in and starts PrimeTween sequences without waiting
 * on them. It then polls _canContinue every frame until Close sets it, fades out and deactivates.
 * AddToSketchbook animates the patterns away and calls Close itself; both routines share the one
 * flag, so they are meant to run one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using Coffee.UIEffects;
using Framework;
using PrimeTween;
using SoundManager;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class UnlockFanfare : MonoBehaviour
{
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private RectTransform flyer;
    [SerializeField] private RectTransform unlockList;
    [SerializeField] private UnlockPosterItem unlockItemPrototype;
    [SerializeField] private MeshRenderer[] boltsOfCloth;
    [SerializeField] private Camera clothPreviewCamera;
    [SerializeField] private Image streaks;
    [SerializeField] private ParticleSystem sparkles;
    [SerializeField] private UIEffect clothSheen;
    
    [SerializeField] private RectTransform patternUnlockPanel;
    [SerializeField] private Image patternUnlockStar;
    [SerializeField] private UnlockedPattern unlockedPatternPrefab;
    [SerializeField] private Transform unlockedPatternHolder;
    [SerializeField] private ParticleSystem streakParticles;
    [SerializeField] private ParticleSystem starParticles;
    [SerializeField] private Image circleBackground;
    [SerializeField] private TextMeshProUGUI unlockInstructionText;
    [SerializeField] private Image charStreaks;
    [SerializeField] private ParticleSystem charSparkles;
    [SerializeField] private Button addToSketchbookButton;
    
    [SerializeField] private Button continueButton;

    [SerializeField] private float musicDuckDuration = 2f;

    /// <summary>
    /// Reset to false at the start of each routine and set true only by Close; it is the only link
    /// between the UI and the waiting coroutines.
    /// </summary>
    private bool _canContinue;
    
    /// <summary>
    /// Does not finish until Close has been called, and then takes another 0.5 s to fade out and
    /// deactivate.
    /// </summary>
    public IEnumerator PrestigePlayRoutine(List<Fabric> fabrics, List<AccessoryDefinition> accessories)
    {
        gameObject.SetActive(true);
        canvasGroup.alpha = 0f;
        Tween.Alpha(canvasGroup, 1f, 0.3f);
        continueButton.gameObject.SetActive(false);
        _canContinue = false;
        
        // spawn and assign fabrics
        for (int i = 0; i < boltsOfCloth.Length; i++)
        {
            boltsOfCloth[i].transform.parent.gameObject.SetActive(true);
            // Bolts past the end of the list fall back to CorduroyBlack, so 2 fabrics on 4 bolts
            // show those 2 plus two black corduroy bolts; fabrics beyond the bolt count appear
            // only in the poster list.
            var fabric = i < fabrics.Count ? fabrics[i] : Fabric.CorduroyBlack;
            boltsOfCloth[i].sharedMaterial = fabric.material;
        }
        // render the preview
        clothPreviewCamera.Render();
        // The sheen stays at rate 0 until the wait loop below starts ramping it.
        clothSheen.SetRate(0f);

        flyer.gameObject.SetActive(true);
        unlockList.localScale = Vector3.one;
        unlockList.gameObject.SetActive(false);
        // The flyer starts tiny, tilted and off to the right at x 950, so the tweens below can fly
        // it in to x 0.
        flyer.localScale = Vector3.one * 0.05f;
        flyer.localRotation = Quaternion.Euler(0, 0, -70);
        flyer.anchoredPosition = flyer.anchoredPosition.WithX(950);
        streaks.color = streaks.color.WithAlpha(0f);

        Tween.Scale(flyer, 1f, 0.5f, Ease.OutCirc);
        // This tween has its own start value of -100 degrees, so the -70 set above is replaced as
        // soon as it runs.
        Tween.LocalEulerAngles(flyer, Vector3.forward * -100, Vector3.zero, 0.45f, Ease.OutQuad);

        // Slide-in and punch come first; the streak fade-in and sparkles are inserted at fixed
        // offsets, and the streak fade-out and the slide to x 316 are chained after everything
        // before them.
        var sequence = Sequence.Create()
            .Group(
                Tween.UIAnchoredPositionX(flyer, 0, 0.4f, Ease.InCubic)
                    .Chain(Tween.PunchScale(flyer, Vector3.one * 0.05f, 0.4f, 10f))
                    .Insert(0.5f, Tween.Alpha(streaks, 1f, 0.7f))
                    .ChainDelay(0.5f)
                    .InsertCallback(0.7f, () => sparkles.Play())
                    .Chain(Tween.Alpha(streaks, 0f, 1f))
                    .Chain(Tween.UIAnchoredPositionX(flyer, 316, 0.5f, Ease.InOutCubic)));
        SingletonBehaviour<SoundController>.Instance.unlockFanfareSound.Play();

        // Music drops to silence over 0.1 s, holds for musicDuckDuration, then returns over 2 s;
        // reassigning the variable does not stop the flyer sequence, which keeps running.
        sequence = Sequence.Create()
            .Chain(Tween.Custom(1f, 0f, .1f, f => SingletonBehaviour<MusicController>.Instance.VolumeMultiplier = f,
                Ease.OutQuad))
            .ChainDelay(musicDuckDuration)
            .Chain(Tween.Custom(0f, 1f, 2.0f, f => SingletonBehaviour<MusicController>.Instance.VolumeMultiplier = f,
                Ease.OutQuad));
        
        // This is a fixed wait that is not tied to the sequences above, so retiming them does not
        // change when the list appears.
        yield return new WaitForSeconds(2.85f);

        unlockList.gameObject.SetActive(true);
        unlockList.rotation = Quaternion.identity;
        // The prototype is hidden but kept as the clone template, and every other sibling is
        // destroyed, so a replay starts from an empty list.
        unlockItemPrototype.gameObject.SetActive(false);
        foreach (var child in unlockItemPrototype.transform.parent.GetChildren(false))
        {
            if (child != unlockItemPrototype.transform)
                child.gameObject.SmartDestroy();
        }
        for (int i = 0; i < fabrics.Count; i++)
        {
            var item = Instantiate(unlockItemPrototype, unlockItemPrototype.transform.parent);
            var rt = item.GetComponent<RectTransform>();
            // The grid has 5 columns with 104 units between slots; index 7 gives (7 % 5, -floor(7
            // / 5)) * 104 = (208, -104).
            Vector2 targetPosition = new Vector2(i % 5, -Mathf.Floor(i / 5f)) * 104;
            // Each item starts 544 units right of the flyer at scale 0, the same offset the list
            // slides by below.
            rt.position = flyer.position + new Vector3(544, 0);
            item.SetContent(fabrics[i]);
            rt.localScale = Vector3.zero;
            item.gameObject.SetActive(true);
            
            sequence = Sequence.Create();
            // The delay grows more slowly than the index, so later items bunch up: item 0 waits
            // 0.7 s and item 4 waits 0.7 + 4^0.7 * 0.25 ≈ 1.36 s.
            sequence = sequence.ChainDelay(0.7f + Mathf.Pow(i, 0.7f) * 0.25f);
            sequence = sequence.Chain(Tween.Scale(rt, 1f, 0.2f, Ease.OutQuad));
            sequence = sequence.ChainCallback(() => SingletonBehaviour<SoundController>.Instance.unlockedItemMoveSound.Play());
            sequence.Group(Tween.UIAnchoredPosition(rt, targetPosition, 0.2f, Ease.OutCubic));
        }
        // Accessories continue the index after the fabrics, taking the next grid slots and delays;
        // i - fabrics.Count maps back to a 0-based accessory index.
        for (int i = fabrics.Count; i < accessories.Count + fabrics.Count; i++)
        {
            var item = Instantiate(unlockItemPrototype, unlockItemPrototype.transform.parent);
            var rt = item.GetComponent<RectTransform>();
            Vector2 targetPosition = new Vector2(i % 5, -Mathf.Floor(i / 5f)) * 104;
            rt.position = flyer.position + new Vector3(544, 0);
            item.SetContent(accessories[i - fabrics.Count]);
            rt.localScale = Vector3.zero;
            item.gameObject.SetActive(true);
            
            sequence = Sequence.Create();
            sequence = sequence.ChainDelay(0.7f + Mathf.Pow(i, 0.7f) * 0.25f);
            sequence = sequence.Chain(Tween.Scale(rt, 1f, 0.2f, Ease.OutQuad));
            sequence = sequence.ChainCallback(() => SingletonBehaviour<SoundController>.Instance.unlockedItemMoveSound.Play());
            sequence.Group(Tween.UIAnchoredPosition(rt, targetPosition, 0.2f, Ease.OutCubic));
        }

        unlockList.anchoredPosition = Vector2.zero;
        Tween.UIAnchoredPositionX(unlockList, -544f, 0.5f, Ease.OutCubic);
        // The list and the flyer tilt slightly in opposite directions, to 3 and -2 degrees.
        Tween.EulerAngles(unlockList, Vector3.zero, new Vector3(0, 0, 3), 0.5f, Ease.OutCubic);
        Tween.EulerAngles(flyer, Vector3.zero, new Vector3(0, 0, -2), 0.4f, Ease.OutCubic);
        float ticker = 0f;
        continueButton.gameObject.SetActive(true);
        // Until Close is called, the sheen rate ramps from 0 to 1 during the first second of each
        // 2 s cycle and keeps its last value for the second second, before ticker wraps to 0.
        while (!_canContinue)
        {
            ticker += Time.deltaTime;
            if (ticker < 1f)
                clothSheen.SetRate(ticker);
            if (ticker > 2f)
                ticker = 0f;
            
            yield return null;
        }
        clothSheen.SetRate(0f);
        // The flyer and list are hidden only after the fade completes; the routine waits the same
        // 0.5 s before deactivating the whole object.
        Tween.Alpha(canvasGroup, 0f, 0.5f).OnComplete(() =>
        {
            flyer.gameObject.SetActive(false);
            unlockList.gameObject.SetActive(false);
        }, true);
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Ends only when Close is called, which AddToSketchbook does once its own animation finishes.
    /// </summary>
    public IEnumerator CharacterPlayRoutine(CharacterDefinition character, List<GarmentComponent> patterns, Vector3 starPosition)
    {
        gameObject.SetActive(true);
        continueButton.gameObject.SetActive(false);
        canvasGroup.alpha = 0f;
        Tween.Alpha(canvasGroup, 1f, 0.3f);
        _canContinue = false;
        // Child scaling is off while the patterns grow from scale 0, so the layout spaces them at
        // full size and neighbours do not shift; it is switched back on at the end of the
        // sequence.
        var horizontalGroup = unlockedPatternHolder.GetComponent<HorizontalLayoutGroup>();
        horizontalGroup.childScaleWidth = false;
        horizontalGroup.childScaleHeight = false;

        patternUnlockPanel.gameObject.SetActive(true);
        circleBackground.gameObject.SetActive(true);
        circleBackground.color = Color.black;
        patternUnlockPanel.localScale = Vector3.zero;
        patternUnlockStar.gameObject.SetActive(true);
        // Only x and y are taken from starPosition; the star keeps its own z.
        patternUnlockStar.transform.position = patternUnlockStar.transform.position.WithX(starPosition.x)
            .WithY(starPosition.y);
        patternUnlockStar.rectTransform.sizeDelta = new Vector2(45, 45);
        patternUnlockStar.color = patternUnlockStar.color.WithAlpha(1);
        patternUnlockStar.transform.rotation = Quaternion.identity;
        
        addToSketchbookButton.interactable = true;
        // Removes patterns left from an earlier play before new ones are spawned.
        unlockedPatternHolder.DestroyChildren();

        // The text is typed out later by tweening maxVisibleCharacters; forcing a mesh update
        // applies the zero before the first visible frame.
        unlockInstructionText.maxVisibleCharacters = 0;
        unlockInstructionText.ForceMeshUpdate();
        
        addToSketchbookButton.transform.localScale = Vector3.zero;
        
        charStreaks.gameObject.SetActive(true);
        charStreaks.color = Color.white.WithAlpha(0f);
        
        Sequence sequence = Sequence.Create();
        sequence.Group(Tween.UISizeDelta(patternUnlockStar.rectTransform, new Vector2(1200, 1200), 0.7f, Ease.InOutCubic));
        sequence.Group(Tween.UIAnchoredPosition(patternUnlockStar.rectTransform, Vector2.zero, 0.7f, Ease.InOutQuad));
        // The spin lasts 1.25 s, longer than the 0.7 s resize and move, so the star keeps turning
        // after it reaches the centre.
        sequence.Group(Tween.LocalEulerAngles(patternUnlockStar.rectTransform, patternUnlockStar.rectTransform.rotation.eulerAngles, new Vector3(0, 0, -515), 1.25f, Ease.OutCubic));
        sequence.InsertCallback(0.5f, () => streakParticles.Play());
        // Inserts use absolute times: the star fades from 1.05 s as the panel and streaks come in
        // at 1.1 s, and the text types out over 0.5 s from 1.5 s.
        sequence.Insert(1.05f, Tween.Alpha(patternUnlockStar, 0f, 1f));
        sequence.Insert(1.1f, Tween.Scale(patternUnlockPanel, 1f, 0.3f, Ease.OutCubic));
        sequence.Insert(1.1f, Tween.Alpha(charStreaks, 1f, 0.3f));
        sequence.InsertCallback(1.3f, () => starParticles.Play());
        sequence.InsertCallback(1.5f, () => charSparkles.Play());
        sequence.Insert(1.5f, Tween.TextMaxVisibleCharacters(unlockInstructionText, unlockInstructionText.text.Length, 0.5f));
        
        // spawn unlocked patterns
        List<UnlockedPattern> patternList = new List<UnlockedPattern>();
        for (int i = 0; i < patterns.Count; i++)
        {
            var unlockedPattern = Instantiate(unlockedPatternPrefab, unlockedPatternHolder);
            unlockedPattern.Init(patterns[i], addToSketchbookButton.transform);
            
            // Patterns pop in every 0.25 s from 1.7 s, so pattern 2 starts at 2.2 s; each also
            // gets a woosh and, 0.1 s later, a punch rotation of random sign.
            sequence.Insert(1.7f + 0.25f * i, Tween.Scale(unlockedPattern.transform, 1f, 0.35f, Ease.OutExpo));
            sequence.InsertCallback(1.7f + 0.25f * i, () => SingletonBehaviour<SoundController>.Instance.buttonAppearWoosh.Play());
            sequence.Insert(1.8f + 0.25f * i, Tween.PunchLocalRotation(unlockedPattern.transform, Vector3.forward * (Random.value > 0.5f ? 8f : -8f), 0.35f, 10));
            
            patternList.Add(unlockedPattern);
        }

        // Chained after everything inserted above, so the button appears only after the last
        // pattern and the text are done.
        sequence.ChainCallback(() => SingletonBehaviour<SoundController>.Instance.buttonAppearWoosh.Play());
        sequence.Chain(Tween.Scale(addToSketchbookButton.transform, Vector3.one, 0.7f, Ease.OutElastic));
        // Patterns become clickable only here, after all of their entry animations have finished.
        sequence.ChainCallback(() =>
        {
            foreach (var p in patternList)
            {
                p.SetInteractable(true);
            }

            horizontalGroup.childScaleWidth = true;
            horizontalGroup.childScaleHeight = true;
        });
        
        // A Close during this first 0.5 s is not lost, because the flag stays set until the next
        // routine resets it.
        yield return new WaitForSeconds(0.5f);
        while (!_canContinue)
            yield return null;
        Tween.Alpha(canvasGroup, 0f, 0.5f);
        // The streaks fade faster than the canvas and are deactivated when their fade completes.
        Tween.Alpha(charStreaks, 0f, 0.2f)
            .OnComplete(() => charStreaks.gameObject.SetActive(false), true);
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The button and every pattern are disabled first, so the button cannot be clicked again while
    /// the exit animation runs.
    /// </summary>
    public void AddToSketchbook()
    {
        addToSketchbookButton.interactable = false;
        SingletonBehaviour<SoundController>.Instance.relationshipAddToSketchbook.Play();
        Tween.Scale(addToSketchbookButton.transform, 0f, 0.25f);
        foreach (var u in unlockedPatternHolder.GetComponentsInChildren<UnlockedPattern>())
        {
            u.SetInteractable(false);
        }
        var children = unlockedPatternHolder.GetChildren(false);

        Sequence sequence = Sequence.Create();
        for (int i = 0; i < children.Length; i++)
        {
            // Patterns leave 0.1 s apart, each flying in 0.3 s to half the holder's width and near
            // the screen bottom while shrinking; on a 1080-pixel-high screen the target y is -540
            // + 10 = -530.
            sequence.Insert(i * 0.1f,
                Tween.UIAnchoredPosition(children[i].GetComponent<RectTransform>(),
                    new Vector2(unlockedPatternHolder.GetComponent<RectTransform>().GetLocalWidth() * 0.5f, -Screen.height * 0.5f + 10f), 0.3f,
                    Ease.OutCubic));
            sequence.Insert(i * 0.1f, Tween.Scale(children[i], 0f, 0.3f));
        }

        // Inserted at time 0, so the background fades alongside the first pattern instead of after
        // all of them.
        sequence.Insert(0f, Tween.Alpha(circleBackground, 0f, 0.2f).OnComplete(() => circleBackground.gameObject.SetActive(false), true));
        sequence.ChainDelay(0.05f);
        // The final fade is chained after the last shrink and a 0.05 s gap; when it completes it
        // hides the panel and star and calls Close, which lets CharacterPlayRoutine leave its wait
        // loop.
        sequence.Chain(Tween.Alpha(canvasGroup, 0f, 0.15f)).OnComplete(() =>
        {
            patternUnlockPanel.gameObject.SetActive(false);
            patternUnlockStar.gameObject.SetActive(false);
            Close();
        }, true);
    }

    /// <summary>
    /// Only sets the flag; the waiting routine sees it on its next frame and runs the fade-out
    /// itself.
    /// </summary>
    public void Close()
    {
        _canContinue = true;
    }
}
