// Stand-in for UnityEngine.AnimationCurve, Keyframe, Gradient (Unity engine, not available here): curve and gradient evaluation.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
            : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        /// <summary>
        /// A live array here, unlike Unity's keys property, which returns a copy, so changing an
        /// element changes the curve.
        /// </summary>
        public Keyframe[] keys = Array.Empty<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys ?? Array.Empty<Keyframe>();
        }

        public AnimationCurve()
        {
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (keys[i].time < time) i++;
            Keyframe a = keys[i - 1], b = keys[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            // Cubic Hermite between the two keys, tangents scaled to the segment length.
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * a.outTangent * dt
                 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * b.inTangent * dt;
        }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    public enum GradientMode
    {
        Blend,
        Fixed,
    }

    [Serializable]
    public class Gradient
    {
        /// <summary>
        /// Live arrays here, unlike Unity's colorKeys and alphaKeys, which return copies, so
        /// editing an element changes the gradient.
        /// </summary>
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public GradientMode mode;

        public Color Evaluate(float time)
        {
            Color c = Sample(colorKeys, k => k.time, k => k.color, Color.white, time);
            c.a = Sample(alphaKeys, k => k.time, k => new Color(k.alpha, 0f, 0f), Color.white, time).r;
            return c;
        }

        private Color Sample<T>(T[] keys, Func<T, float> timeOf, Func<T, Color> valueOf, Color fallback, float time)
        {
            if (keys == null || keys.Length == 0) return fallback;
            T[] sorted = (T[])keys.Clone();
            Array.Sort(sorted, (p, q) => timeOf(p).CompareTo(timeOf(q)));
            if (time <= timeOf(sorted[0])) return valueOf(sorted[0]);
            for (int i = 1; i < sorted.Length; i++)
            {
                float t1 = timeOf(sorted[i]);
                if (time > t1) continue;
                if (mode == GradientMode.Fixed) return valueOf(sorted[i]);
                float t0 = timeOf(sorted[i - 1]);
                return Color.LerpUnclamped(valueOf(sorted[i - 1]), valueOf(sorted[i]), t1 > t0 ? (time - t0) / (t1 - t0) : 1f);
            }
            return valueOf(sorted[sorted.Length - 1]);
        }
    }
}
