/*
 * Runs a clickable cat sprite as a state machine: on the perch, leaving, away, returning, hissing
 * or sneaking. Clicks on the perch raise an irritation value that decays over time. Crossing 1
 * makes the cat jump away along an arc tween, and while it is away a timer repeatedly rolls
 * whether it comes back. Hiss shakes the cat and then leaves; Pet brings an away cat back. On
 * enable, a rare roll replaces the perch with a sneaking variant that peeks up on a separate
 * RectTransform while the MessengerPigeon singleton is visible. The jump and hiss tweens are kept
 * in _activeTween so that disabling or destroying the cat can finish or stop them.
 */
using Framework;
using PrimeTween;
using SoundManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class Cat : SingletonBehaviour<Cat>, IPointerClickHandler {
    public CatState State { get; private set; }
    public bool IsOnPerch => State == CatState.OnPerch;

    [SerializeField] private Sprite[] perchSprites;
    [SerializeField] private Sprite jumpFrame;
    [SerializeField] private Sprite hissFrame;

    [Header("Jump")]
    [SerializeField] private float arcHeight = 600f;
    [SerializeField] private float jumpDuration = 0.45f;
    [SerializeField] private Vector2 awayOffset = new(500f, -100f);

    [Header("Hiss")]
    [SerializeField] private float hissDuration = 0.6f;
    [SerializeField] private float hissPunch = 0.2f;

    [Header("Return behaviour")]
    [SerializeField] private Vector2 awayTimeRange = new(8f, 25f);
    [SerializeField] private float returnChance = 0.6f;

    [Header("Sneaky easter egg")]
    [SerializeField] private float sneakChance = 0.01f;
    [SerializeField] private RectTransform sneaky;
    [SerializeField] private float sneakHiddenY = -1280f;
    [SerializeField] private float sneakPeekY = -900f;

    private Image _image;
    private RectTransform _rt;
    private Vector2 _perchPos;
    private int _perchIndex;
    /// <summary>
    /// Each click adds between 0.15 and 1.15. Update removes 1 per second, and a value above 1
    /// makes the cat leave.
    /// </summary>
    private float _irritation;
    /// <summary>
    /// Countdown, in seconds, to the next return roll while the cat is Away.
    /// </summary>
    private float _awayTimer;
    private float _sneakDelay;

    private Tween _activeTween;

    protected override void Awake() {
        base.Awake();
        _image = GetComponent<Image>();
        _rt = (RectTransform)transform;
        // The perch position is taken once from the scene layout; every jump is measured from it.
        _perchPos = _rt.anchoredPosition;
    }

    private void OnEnable() {
        // Only a cat resting on the perch rerolls between showing normally and sneaking; any other
        // state carries on unchanged.
        if (State != CatState.OnPerch) return;

        if (Random.value < sneakChance)
            BeginSneaking();
        else
            ShowOnPerch();
    }

    private void Update() {
        _irritation = Mathf.MoveTowards(_irritation, 0f, Time.deltaTime);

        switch (State) {
            case CatState.Away:
                _awayTimer -= Time.deltaTime;
                if (_awayTimer <= 0f) {
                    // Each time the timer expires there is one roll. With the default returnChance
                    // of 0.6 the cat returns 60% of the time; otherwise it waits a new random time
                    // from the default 8 to 25 second range.
                    if (Random.value < returnChance)
                        Return();
                    else
                        _awayTimer = Random.Range(awayTimeRange.x, awayTimeRange.y);
                }
                break;

            case CatState.Sneaking:
                UpdateSneaky();
                break;
        }

        // Dev shortcuts (editor only).
        if (Application.isEditor && GameManager.CheatsEnabled && State == CatState.Away && Input.GetKeyDown(KeyCode.C)) {
            Return();
        }
        else if (Application.isEditor && GameManager.CheatsEnabled && State == CatState.OnPerch && Input.GetKeyDown(KeyCode.H)) {
            Hiss();
        }
    }

    private void OnDisable() {
        // If disabled mid-tween (e.g. scene unloaded), snap to the end state
        // so the cat never gets stuck off-perch with no catch-up logic.
        if (State is CatState.Leaving or CatState.Returning or CatState.Hissing)
            _activeTween.Complete();
    }

    protected override void OnDestroy() {
        // Stop is used rather than Complete, so no completion callback runs while the object is
        // being destroyed.
        _activeTween.Stop();
        base.OnDestroy();
    }

    public void OnPointerClick(PointerEventData eventData) {
        // Clicking the sneaking cat skips the return jump: it hides the peeker and goes straight
        // to Away.
        if (State == CatState.Sneaking) {
            SingletonBehaviour<SoundController>.Instance.catAngrySound.Play();
            HideSneaky();
            EnterAway();
            return;
        }
        if (State != CatState.OnPerch) return;

        // For example, starting from zero, a click that adds 0.15 + 0.9 = 1.05 passes 1, so the
        // cat leaves at once. A roll of 0.3 gives 0.45, which decays back to zero in 0.45 seconds.
        _irritation += 0.15f + Random.value;
        if (_irritation > 1f) {
            Leave();
            return;
        }

        SingletonBehaviour<SoundController>.Instance.catSound.Play();
        NextPerchFrame();
    }

    public void Pet() {
        // Return does nothing unless the cat is Away or Sneaking. The sound, with VolumeMultiplier
        // set to 1.5 on what Play returns, and the new perch frame follow in every state.
        if (State != CatState.OnPerch) Return();
        SingletonBehaviour<SoundController>.Instance.catSound.Play().VolumeMultiplier = 1.5f;
        NextPerchFrame();
    }

    public void Leave() {
        // Hissing is allowed here because the hiss tween calls Leave when it completes.
        if (State != CatState.OnPerch && State != CatState.Hissing) return;
        State = CatState.Leaving;

        SingletonBehaviour<SoundController>.Instance.catAngrySound.Play();
        SetSprite(jumpFrame);

        TweenJump(from: _perchPos, target: _perchPos + awayOffset, onComplete: EnterAway);
    }

    public void Return() {
        if (State != CatState.Away && State != CatState.Sneaking) return;
        HideSneaky();
        State = CatState.Returning;

        _image.enabled = true;
        SetSprite(jumpFrame);
        // The return jump uses a mirrored half-size scale; ShowOnPerch restores the unmirrored
        // half size.
        transform.localScale = new Vector3(-1, 1, 1) * 0.5f; // mirror
        TweenJump(from: _perchPos + awayOffset, target: _perchPos, onComplete: ShowOnPerch);
    }

    public void Hiss() {
        if (State != CatState.OnPerch) return;
        _awayTimer = 120f;
        State = CatState.Hissing;

        SingletonBehaviour<SoundController>.Instance.catHissSound.Play();
        SetSprite(hissFrame);

        // Leave runs when the shake finishes, while State is still Hissing.
        _activeTween = Tween
            .ShakeScale(_rt, Vector3.one * hissPunch, hissDuration)
            .OnComplete(Leave);
    }

    /// <summary>
    /// Only the image is hidden, not the GameObject, so Update keeps running the away timer.
    /// </summary>
    private void EnterAway() {
        State = CatState.Away;
        _image.enabled = false;
        _awayTimer = Random.Range(awayTimeRange.x, awayTimeRange.y);
    }

    private void ShowOnPerch() {
        State = CatState.OnPerch;

        transform.localScale = new Vector3(1, 1, 1) * 0.5f;
        _rt.anchoredPosition = _perchPos;
        _image.enabled = true;

        _perchIndex = Random.Range(0, perchSprites.Length);
        SetSprite(perchSprites[_perchIndex]);
    }

    private void NextPerchFrame() {
        int next = Random.Range(0, perchSprites.Length);
        // Moving to the next index on a repeat roll gives a different frame whenever there are at
        // least two sprites; for example, with 3 sprites, current index 2 and a roll of 2 gives 0.
        if (next == _perchIndex)
            next = (next + 1) % perchSprites.Length;  // always visually change
        _perchIndex = next;
        SetSprite(perchSprites[next]);
    }

    private void SetSprite(Sprite sprite) {
        _image.sprite = sprite;
        var size = new Vector2(sprite.rect.width, sprite.rect.height);
        // The pixel pivot is divided by the sprite size to get a normalized pivot; for example, a
        // pivot of (32, 0) on a 64x128 sprite gives (0.5, 0).
        GetComponent<RectTransform>().pivot = sprite.pivot / size;
        _image.SetNativeSize();
    }

    private void TweenJump(Vector2 from, Vector2 target, System.Action onComplete) {
        // Progress t runs linearly from 0 to 1, and y adds arcHeight·sin(πt). The offset is zero
        // at both ends and peaks at arcHeight above the straight line when t = 0.5.
        _activeTween = Tween.Custom(0f, 1f, jumpDuration,
        onValueChange: (t) => {
            Vector2 pos = Vector2.Lerp(from, target, t);
            pos.y += arcHeight * Mathf.Sin(t * Mathf.PI);
            _rt.anchoredPosition = pos;
        }, ease: Ease.Linear).OnComplete(completeAction: () => {
            // The exact end position is set before handing over to the next state's callback.
            _rt.anchoredPosition = target;
            onComplete();
        });
    }

    private void BeginSneaking() {
        State = CatState.Sneaking;
        _image.enabled = false;
        // The peek begins after 1 to 10 seconds of time during which the pigeon is visible.
        _sneakDelay = Random.Range(1f, 10f);
        sneaky.anchoredPosition = sneaky.anchoredPosition.WithY(sneakHiddenY);
        sneaky.gameObject.SetActive(true);
    }

    private void UpdateSneaky() {
        var pos = sneaky.anchoredPosition;
        // The countdown runs only while the pigeon is visible; otherwise the peeker slides quickly
        // back to its hidden height.
        if (SingletonBehaviour<MessengerPigeon>.Instance.Visible) {
            _sneakDelay -= Time.deltaTime;
            if (_sneakDelay < 0f) {
                // This ease depends on frame rate: each frame it covers 0.85·dt of the remaining
                // distance.
                pos.y = Mathf.Lerp(pos.y, sneakPeekY, Time.deltaTime * 0.85f);
                sneaky.anchoredPosition = pos;
                // Once the countdown passes −15, which is 16 to 25 seconds of visible time in
                // total, the cat gives up, plays a sound and goes Away.
                if (_sneakDelay < -15f) {
                    SingletonBehaviour<SoundController>.Instance.catSound.Play();
                    HideSneaky();
                    EnterAway();
                }
            }
        }
        else {
            pos.y = Mathf.Lerp(pos.y, sneakHiddenY, Time.deltaTime * 15f);
            sneaky.anchoredPosition = pos;
        }
    }

    private void HideSneaky() {
        // Slides the peeker down and then deactivates it; this tween is not kept in _activeTween.
        Tween.UIAnchoredPosition(sneaky, sneaky.anchoredPosition.WithY(sneakHiddenY), 0.4f)
            .OnComplete(() => sneaky.gameObject.SetActive(false));
    }
}
