using UnityEngine;
using UnityEngine.Audio;

namespace SoundManager.Utility
{
    /// <summary>
    /// Builds the object a sound plays from. It outlives scene loads, so a sound started just before
    /// a scene change is heard to its end.
    /// </summary>
    public static class SoundObjects
    {
        public static AudioSource CreateSource(string name, AudioClip clip, AudioMixerGroup output, Transform at)
        {
            var go = new GameObject("Sound: " + name);
            Object.DontDestroyOnLoad(go);
            var source = go.AddComponent<AudioSource>();
            source.playOnAwake = false;
            source.clip = clip;
            source.outputAudioMixerGroup = output;
            if (at)
            {
                go.transform.position = at.position;
                source.spatialBlend = 1f;
            }
            return source;
        }
    }
}
