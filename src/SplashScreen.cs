/*
 * Plays the opening splash. It fades in from black, starts the audio, pops a paw up and wobbles it
 * while a logo mask slides open, waits, then sweeps a wipe shader over the screen and loads
 * TitleScreen. A single coroutine drives the timeline. Update only raises a skip flag on any key,
 * which ends the wait early and triples the wipe speed. SurfaceFillSettings is switched off for
 * the splash and switched back on both before loading and in OnDestroy.
 */
using System.Collections;
using Framework;
using Linework.SurfaceFill;
using PrimeTween;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
    [SerializeField] private Image blackImage;
    [SerializeField] private ParticleSystem particles;
    [SerializeField] private RectTransform paw;
    [SerializeField] private RectTransform logoMask;
    [SerializeField] private RectTransform logoPlain;
    [SerializeField] private RectTransform logoAnchor;

    public AudioMixer audioMixer;
    public AudioSource audioSource;
    [SerializeField] private SurfaceFillSettings fillSettings;
    [SerializeField] private Mask mask;

    private Material _wipeMaterial;
    private static readonly int Progress = Shader.PropertyToID("_Progress");
    private static readonly int Flip = Shader.PropertyToID("_Flip");

    private Vector3 _finalPawPos;
    private bool _skip;

    private void Start()
    {
        PlayerOptions.Current.ApplyAudioSettings(audioMixer);
        blackImage.color = Color.black;
        // An instanced copy, so writing `_Flip` and `_Progress` changes only this image's
        // material.
        _wipeMaterial = new Material(blackImage.material) { name = blackImage.material.name + " (instanced)" };
        blackImage.material = _wipeMaterial;
        _wipeMaterial.SetFloat(Flip, 0f);
        _wipeMaterial.SetFloat(Progress, 0f);
        // The routine's first statement yields, so it resumes next frame. By then the lines below
        // have saved the paw's resting position and moved it off screen.
        StartCoroutine(SplashRoutine());
        _finalPawPos = paw.anchoredPosition;
        // The paw starts 900 units below its resting Y, and the rise tween brings it back to
        // `_finalPawPos.y`.
        paw.anchoredPosition = paw.anchoredPosition.WithY(-900f);
        fillSettings.SetActive(false);
    }

    private void Update()
    {
        if (Input.anyKeyDown)
            _skip = true;
    }

    private IEnumerator SplashRoutine()
    {
        // let it load a little
        yield return null;

        // unfade
        var t = 0f;
        while (t < 0.5f)
        {
            t += Time.deltaTime;
            // Alpha is 1 − 2t, clamped. At t = 0.25 it is 0.5, and it reaches 0 at t = 0.5, when
            // the loop ends.
            blackImage.color = Color.black.WithAlpha(Mathf.Clamp01(1f - t * 2f));
            yield return null;
        }

        audioSource.Play();

        // paw animation
        Tween.UIAnchoredPositionY(paw, _finalPawPos.y, 0.6f, Ease.OutBack);
        var s = Sequence.Create();
        s = s.Chain(Tween.LocalEulerAngles(paw, Vector3.zero, new(0, 0, -5), 0.35f, Ease.InOutSine)
            .OnComplete(() => particles.Play()));
        s = s.Chain(Tween.LocalEulerAngles(paw, new(0, 0, -5), new(0, 0, 6), 0.4f, Ease.InOutSine));
        s = s.Chain(Tween.LocalEulerAngles(paw, new(0, 0, 6), Vector3.zero, 0.5f, Ease.InOutSine));

        // After the wobble, the mask slides to x = 600 over 1 s. Each update pins logoPlain to
        // logoAnchor's world position and rebuilds the mask layout, so the plain logo keeps
        // following the anchor while the mask moves.
        var sTotal = s.Chain(Tween.UIAnchoredPositionX(logoMask, 600f, 1f)
            .OnUpdate(logoPlain, (target, _) =>
            {
                target.position = logoAnchor.position;
                LayoutRebuilder.ForceRebuildLayoutImmediate(logoMask);
            }));

        blackImage.color = blackImage.color.WithAlpha(0);
        // wait
        t = 0f;
        // The 2.5 s wait starts counting once the animations begin, and a key press ends it at
        // once.
        while (t < 2.5f)
        {
            t += Time.deltaTime;
            if (_skip)
                break;
            yield return null;
        }

        // wipe which goes through the paw portal
        t = 0f;
        _wipeMaterial.SetFloat(Flip, 1f);
        _wipeMaterial.SetFloat(Progress, 0f);
        blackImage.color = Color.black;
        while (t < 1f)
        {
            // Progress climbs from 0 towards 1, taking about 1 s, or about 0.33 s when skipping.
            // On the last frame it can slightly exceed 1.
            t += Time.deltaTime * (_skip ? 3 : 1);
            _wipeMaterial.SetFloat(Progress, t);
            yield return null;
        }

        mask.enabled = false;
        fillSettings.SetActive(true);
        // The logo sequence is stopped before the scene is replaced, so its update callback no
        // longer runs.
        sTotal.Stop();
        SceneManager.LoadScene("TitleScreen");
    }

    private void OnDestroy()
    {
        // Restores the fill settings even if the splash is destroyed before the routine reaches
        // its end.
        fillSettings.SetActive(true);
    }
}
