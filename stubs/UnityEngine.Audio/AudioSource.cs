// Stand-in for UnityEngine.AudioSource and AudioClip (Unity audio module, not available here): play state and time only, nothing is heard.
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }

    // Time runs on unscaled time, as audio does; a clip that is not looping stops at its end.
    public class AudioSource : Behaviour
    {
        private bool _playing;
        private bool _paused;
        private float _position;
        private float _since;
        private float _oneShotsEnd;
        private float _delayUntil;

        public AudioClip clip { get; set; }
        /// <summary>
        /// Volume is stored as given here, with no clamp; Unity keeps AudioSource.volume within 0
        /// to 1.
        /// </summary>
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled)
                {
                    return false;
                }
                Advance();
                return _playing && !_paused || Time.unscaledTime < _oneShotsEnd;
            }
        }

        public float time
        {
            get
            {
                Advance();
                return _position;
            }
            set
            {
                Advance();
                _position = Mathf.Max(0f, value);
            }
        }

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float delay)
        {
            if (!isActiveAndEnabled || clip == null)
            {
                return;
            }
            _playing = true;
            _paused = false;
            _position = 0f;
            _delayUntil = Time.unscaledTime + delay;
            _since = Time.unscaledTime;
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (isActiveAndEnabled && clip != null)
            {
                // Only the end time of one-shots is tracked, so volumeScale is ignored; in Unity
                // it scales that clip's loudness.
                _oneShotsEnd = Mathf.Max(_oneShotsEnd, Time.unscaledTime + clip.length / Mathf.Max(Mathf.Abs(pitch), 0.0001f));
            }
        }

        public void Stop()
        {
            _playing = false;
            _paused = false;
            _position = 0f;
            _oneShotsEnd = 0f;
        }

        public void Pause()
        {
            Advance();
            _paused = _playing;
        }

        public void UnPause()
        {
            Advance();
            _paused = false;
        }

        // Moves the play position on by the time passed since the last look.
        private void Advance()
        {
            float now = Time.unscaledTime;
            if (_playing && !_paused)
            {
                float from = Mathf.Max(_since, _delayUntil);
                if (now > from)
                {
                    _position += (now - from) * pitch;
                }
                float length = clip != null ? clip.length : 0f;
                if (_position >= length)
                {
                    if (loop && length > 0f)
                    {
                        _position %= length;
                    }
                    else
                    {
                        _playing = false;
                        _position = 0f;
                    }
                }
            }
            _since = now;
        }

        private void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        private void OnDisable() => Stop();
    }
}
