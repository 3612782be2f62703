/*
 * Text Animator effect that makes each character pulse its alpha between its current value and
 * lowestOpacity. ResetContext caches frequency and turns lowestOpacity from the 0 to 1 range into
 * a byte, so 0.5 becomes 127. ApplyEffectTo then blends all four vertex colors toward that alpha
 * using a sine of the character's passed time.
 */
using System;
using Febucci.UI.Core;
using Febucci.UI.Effects;
using UnityEngine;
using UnityEngine.Scripting;

[Serializable]
[Preserve][CreateAssetMenu(menuName = "Text Animator/Custom/LoopingFade", fileName = "Looping Fade")]
public class LoopingFade : AnimationScriptableBase
{
    public float frequency = 2f;
    public float lowestOpacity = 0.5f;

    private Color32 _temp;
    private float _frequency;
    private byte _lowestOpacity;

    public override void ResetContext(TAnimCore animator)
    {
        _frequency = frequency;
        _lowestOpacity = (byte)(lowestOpacity * 255f);
    }

    public override float GetMaxDuration()
    {
        return -1;
    }

    public override bool CanApplyEffectTo(CharacterData character, TAnimCore animator)
    {
        return true;
    }

    public override void ApplyEffectTo(ref CharacterData character, TAnimCore animator)
    {
        for (int i = 0; i < 4; i++)
        {
            // The sine is mapped from -1..1 to 0..1. At 0 the color is unchanged and at 1 its
            // alpha equals lowestOpacity. With frequency 2 one full cycle takes about 3.14 time
            // units.
            var lerpValue = Mathf.Sin(character.passedTime * _frequency) * .5f + 0.5f;
            _temp = character.current.colors[i];
            _temp.a = _lowestOpacity;
            character.current.colors[i] = Color32.Lerp(character.current.colors[i], _temp, lerpValue);
        }
    }
}
