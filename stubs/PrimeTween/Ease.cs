// Stand-in for PrimeTween's Ease, CycleMode and PrimeTweenConfig (PrimeTween package, not available here): the standard easing formulas.
using System;

namespace PrimeTween
{
    /// <summary>
    /// Several of PrimeTween's Ease values, such as Custom, OutQuart, InQuint and InBounce, are
    /// absent here.
    /// </summary>
    public enum Ease
    {
        Default,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        InOutQuart,
        OutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        OutCirc,
        InBack,
        OutBack,
        OutElastic,
        OutBounce
    }

    public enum CycleMode
    {
        Restart,
        Yoyo,
        Incremental,
        Rewind
    }

    /// <summary>
    /// These switch PrimeTween's warnings on equal end values and disabled targets, but the stub's
    /// tweens never read them. PrimeTween's defaultEase, which Ease.Default follows there, is
    /// absent, so Default stays OutQuad.
    /// </summary>
    public static class PrimeTweenConfig
    {
        public static bool warnEndValueEqualsCurrent = true;
        public static bool warnTweenOnDisabledTarget = true;
    }

    internal static class Easing
    {
        private const float C1 = 1.70158f;
        private const float C3 = C1 + 1f;

        // Maps linear progress x (0..1) to eased progress; Default is PrimeTween's default, OutQuad.
        internal static float Evaluate(Ease ease, float x)
        {
            switch (ease)
            {
                case Ease.Linear: return x;
                case Ease.InSine: return 1f - (float)Math.Cos(x * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(x * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * x) - 1f) / 2f;
                case Ease.InQuad: return x * x;
                case Ease.Default:
                case Ease.OutQuad: return 1f - (1f - x) * (1f - x);
                case Ease.InOutQuad: return x < 0.5f ? 2f * x * x : 1f - Pow(-2f * x + 2f, 2) / 2f;
                case Ease.InCubic: return x * x * x;
                case Ease.OutCubic: return 1f - Pow(1f - x, 3);
                case Ease.InOutCubic: return x < 0.5f ? 4f * x * x * x : 1f - Pow(-2f * x + 2f, 3) / 2f;
                case Ease.InQuart: return Pow(x, 4);
                case Ease.InOutQuart: return x < 0.5f ? 8f * Pow(x, 4) : 1f - Pow(-2f * x + 2f, 4) / 2f;
                case Ease.OutQuint: return 1f - Pow(1f - x, 5);
                case Ease.InExpo: return x <= 0f ? 0f : Pow(2f, 10f * x - 10f);
                case Ease.OutExpo: return x >= 1f ? 1f : 1f - Pow(2f, -10f * x);
                case Ease.InOutExpo:
                    return x <= 0f ? 0f : x >= 1f ? 1f : x < 0.5f ? Pow(2f, 20f * x - 10f) / 2f : (2f - Pow(2f, -20f * x + 10f)) / 2f;
                case Ease.OutCirc: return (float)Math.Sqrt(1f - Pow(x - 1f, 2));
                case Ease.InBack: return C3 * x * x * x - C1 * x * x;
                case Ease.OutBack: return 1f + C3 * Pow(x - 1f, 3) + C1 * Pow(x - 1f, 2);
                case Ease.OutElastic:
                    return x <= 0f ? 0f : x >= 1f ? 1f : Pow(2f, -10f * x) * (float)Math.Sin((x * 10f - 0.75f) * (2 * Math.PI / 3)) + 1f;
                case Ease.OutBounce: return OutBounce(x);
                default: throw new ArgumentOutOfRangeException(nameof(ease), ease, null);
            }
        }

        private static float Pow(float x, float p) => (float)Math.Pow(x, p);

        private static float OutBounce(float x)
        {
            const float n1 = 7.5625f, d1 = 2.75f;
            if (x < 1f / d1)
            {
                return n1 * x * x;
            }
            if (x < 2f / d1)
            {
                return n1 * (x -= 1.5f / d1) * x + 0.75f;
            }
            if (x < 2.5f / d1)
            {
                return n1 * (x -= 2.25f / d1) * x + 0.9375f;
            }
            return n1 * (x -= 2.625f / d1) * x + 0.984375f;
        }
    }
}
