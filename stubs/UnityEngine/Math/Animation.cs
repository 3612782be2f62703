// Stand-in for UnityEngine.Animator, Animation, AnimationClip, ParticleSystem (Unity engine, not available here): playback state only; nothing is animated or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public sealed class Animation : Behaviour
    {
        private float m_Started = -1f;
        private AnimationClip m_Playing;

        public AnimationClip clip { get; set; }

        // Clips the component knows besides its default clip, by name.
        public List<AnimationClip> clips { get; } = new List<AnimationClip>();

        /// <summary>
        /// Playing ends once the clip's length has passed since it started; wrap modes aren't
        /// modelled, whereas in Unity a looping clip keeps isPlaying true.
        /// </summary>
        public bool isPlaying => m_Playing != null && Time.time - m_Started < m_Playing.length;

        public bool Play() => Play(PlayMode.StopSameLayer);

        public bool Play(PlayMode mode) => Start(clip);

        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationClip found = clip != null && clip.name == animation ? clip : clips.Find(c => c != null && c.name == animation);
            if (found == null) Debug.LogWarning($"The animation state {animation} could not be played because it couldn't be found!");
            return Start(found);
        }

        private bool Start(AnimationClip c)
        {
            if (c == null) return false;
            m_Playing = c;
            m_Started = Time.time;
            return true;
        }

        public void Stop() => m_Playing = null;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Any parameter name is accepted and an unset one reads as 0, whereas Unity warns that a
        /// parameter not in the controller does not exist.
        /// </summary>
        private readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => m_Params[name] = value;
        public float GetFloat(string name) => m_Params.TryGetValue(name, out object v) && v is float f ? f : 0f;
    }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        // Module structs write straight through to the system, as Unity's do.
        public struct MainModule
        {
            internal ParticleSystem ps;

            public MinMaxCurve startLifetime { get => ps.m_StartLifetime; set => ps.m_StartLifetime = value; }
        }

        public struct EmissionModule
        {
            internal ParticleSystem ps;

            public bool enabled { get => ps.m_EmissionEnabled; set => ps.m_EmissionEnabled = value; }
            public float rateOverDistanceMultiplier { get => ps.m_RateOverDistance; set => ps.m_RateOverDistance = value; }
        }

        private MinMaxCurve m_StartLifetime = 5f;
        private bool m_EmissionEnabled = true;
        private float m_RateOverDistance;
        private bool m_Playing;

        public MainModule main => new MainModule { ps = this };
        public EmissionModule emission => new EmissionModule { ps = this };

        public bool isPlaying => m_Playing;

        public void Play(bool withChildren = true)
        {
            m_Playing = true;
            foreach (var child in Children(withChildren)) child.m_Playing = true;
        }

        public void Stop(bool withChildren = true)
        {
            m_Playing = false;
            foreach (var child in Children(withChildren)) child.m_Playing = false;
        }

        // No particles are simulated here, so there are none to clear or emit.
        public void Clear(bool withChildren = true)
        {
        }

        public void Emit(int count)
        {
        }

        private IEnumerable<ParticleSystem> Children(bool withChildren)
        {
            if (!withChildren) yield break;
            foreach (var ps in GetComponentsInChildren<ParticleSystem>(true))
                if (ps != this) yield return ps;
        }
    }
}
