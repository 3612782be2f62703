/*
 * Singleton that animates a shader wipe on its Image by driving the material's _Progress from 0
 * past 1. WipeOut sets _Flip to 1 and enables the image first, while WipeIn sets _Flip to 0 and
 * disables the image when done. Each plays its sound bank and returns the coroutine so callers can
 * yield on it, and WipeOut can also run a callback at the end.
 */
using System.Collections;
using Framework;
using SoundManager;
using UnityEngine;
using UnityEngine.UI;

public class ScreenWipe : SingletonBehaviour<ScreenWipe>
{
    [SerializeField] private float speed = 2f;

    private static readonly int Progress = Shader.PropertyToID("_Progress");
    private static readonly int Flip     = Shader.PropertyToID("_Flip");

    private Image     _image;
    private Material  _wipeMaterial;

    public EffectSoundBank wipeInSound;
    public EffectSoundBank wipeOutSound;
    
    protected override void Awake()
    {
        base.Awake();

        _image = GetComponent<Image>();
        // Works on a copy of the image's material, so setting _Progress and _Flip does not touch
        // the shared material asset.
        _wipeMaterial         = new Material(_image.material);
        _wipeMaterial.name    += " (instanced)";
        _image.material       = _wipeMaterial;
        _wipeMaterial.SetFloat(Progress, 0f);
        _wipeMaterial.SetFloat(Flip, 0f);
    }

    public Coroutine WipeIn()
    {
        wipeInSound.Play();
        return StartCoroutine(WipeRoutine(false, null));
    }
    
    public Coroutine WipeOut(System.Action onComplete = null)
    {
        wipeOutSound.Play();
        return StartCoroutine(WipeRoutine(true, onComplete));
    }

    private IEnumerator WipeRoutine(bool flip, System.Action onComplete)
    {
        _wipeMaterial.SetFloat(Flip, flip ? 1 : 0);
        _wipeMaterial.SetFloat(Progress, 0f);

        if (flip) _image.enabled = true;

        // Holds progress at 0 for one frame before animating.
        yield return null;

        var t = 0f;
        while (t < 1f)
        {
            // Progress advances by speed per second. With speed 2 the wipe takes about half a
            // second, and the last value written can exceed 1.
            t += Time.deltaTime * speed;
            _wipeMaterial.SetFloat(Progress, t);
            yield return null;
        }

        if (flip == false) _image.enabled = false;

        // The callback fires one frame after the final state is set.
        yield return null;

        onComplete?.Invoke();
    }
}
