using UnityEngine;

namespace SoundManager
{
    /// <summary>
    /// One playing sound on its own object; the object is removed once the sound has ended or faded
    /// out, so a finished instance tests false.
    /// </summary>
    public class EffectSoundInstance : MonoBehaviour
    {
        private AudioSource _source;
        private Transform _follow;
        private float _volume = 1f, _pitch = 1f, _volumeMultiplier = 1f, _pitchMultiplier = 1f, _fade = 1f, _fadeTime;

        public float VolumeMultiplier { get => _volumeMultiplier; set { _volumeMultiplier = value; Apply(); } }
        public float PitchMultiplier { get => _pitchMultiplier; set { _pitchMultiplier = value; Apply(); } }
        public bool IsLooping { get => _source.loop; set => _source.loop = value; }

        internal void Begin(AudioSource source, float volume, float pitch, Transform follow)
        {
            _source = source;
            _volume = volume;
            _pitch = pitch;
            _follow = follow;
            Apply();
            _source.Play();
        }

        /// <summary>
        /// Restarts the sound after the delay; a negative delay starts it at once, that far into the
        /// clip.
        /// </summary>
        public void SetDelay(float seconds)
        {
            if (seconds > 0f)
            {
                _source.PlayDelayed(seconds);
                return;
            }
            _source.Play();
            _source.time = -seconds;
        }

        public void FadeOutAndDestroy(float seconds)
        {
            _fadeTime = Mathf.Max(seconds, 0.0001f);
        }

        private void Update()
        {
            if (_follow)
            {
                transform.position = _follow.position;
            }
            if (_fadeTime > 0f)
            {
                _fade = Mathf.MoveTowards(_fade, 0f, Time.unscaledDeltaTime / _fadeTime);
                Apply();
            }
            if (_fade <= 0f || !_source.isPlaying)
            {
                Destroy(gameObject);
            }
        }

        private void Apply()
        {
            _source.volume = _volume * _volumeMultiplier * _fade;
            _source.pitch = _pitch * _pitchMultiplier;
        }
    }
}
