using Framework;
using SoundManager.Utility;
using UnityEngine;
using UnityEngine.Audio;

namespace SoundManager
{
    /// <summary>
    /// One sound effect: its clips, played in turn or at random, with volume and pitch picked from
    /// their ranges on each play.
    /// </summary>
    [CreateAssetMenu(menuName = "Sound Manager/Effect Sound Bank")]
    public class EffectSoundBank : ScriptableObject
    {
        public AudioClip[] clips;
        /// <summary>
        /// Plays the clips in order (ResetIndex starts again from the first) instead of at random.
        /// </summary>
        public bool sequential;
        public FloatRange volume = new FloatRange(1f, 1f);
        public FloatRange pitch = new FloatRange(1f, 1f);
        public AudioMixerGroup output;

        private int _index;

        public EffectSoundInstance Play() => Play(null);

        /// <summary>
        /// With a transform the sound is positional and follows it while it plays.
        /// </summary>
        public EffectSoundInstance Play(Transform at)
        {
            AudioClip clip = null;
            if (clips != null && clips.Length > 0)
            {
                clip = sequential ? clips[_index++ % clips.Length] : clips[Random.Range(0, clips.Length)];
            }
            var source = SoundObjects.CreateSource(name, clip, output, at);
            var instance = source.gameObject.AddComponent<EffectSoundInstance>();
            instance.Begin(source, Random.Range(volume.Min, volume.Max), Random.Range(pitch.Min, pitch.Max), at);
            return instance;
        }

        public void ResetIndex() => _index = 0;
    }

    public static class EffectSoundBankExtenstions
    {
        /// <summary>
        /// Null-safe: a bank left unset plays nothing and gives null.
        /// </summary>
        public static EffectSoundInstance Play(this EffectSoundBank bank) => bank != null ? bank.Play() : null;
    }
}
