// Stand-in for PrimeTween.Tween (PrimeTween package, not available here): the tween handle and the factories the game calls.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace PrimeTween
{
    public struct Tween
    {
        internal readonly TweenNode node;

        internal Tween(TweenNode node)
        {
            this.node = node;
        }

        public bool isAlive => node != null && node.alive;

        // A tween inside a sequence is stopped with its sequence.
        public void Stop()
        {
            if (isAlive && node.parent == null)
            {
                node.Kill();
            }
        }

        public void Complete()
        {
            if (isAlive)
            {
                node.Complete();
            }
        }

        public Tween OnComplete(Action completeAction, bool warnIfTargetDestroyed = true)
        {
            if (isAlive)
            {
                node.onComplete += completeAction;
            }
            return this;
        }

        public Tween OnComplete<T>(T target, Action<T> onComplete, bool warnIfTargetDestroyed = true) where T : class
            => OnComplete(Bind(target, onComplete));

        public Tween OnUpdate<T>(T target, Action<T, Tween> onUpdate) where T : class
        {
            if (isAlive)
            {
                var self = this;
                node.onUpdate += Bind(target, t => onUpdate(t, self));
            }
            return this;
        }

        public Sequence Chain(Tween tween) => Sequence.Create(this).Chain(tween);

        public IEnumerator ToYieldInstruction() => new Wait(node);

        public Awaiter GetAwaiter() => new Awaiter(node);

        // Runs the callback unless its target (a Unity object) has been destroyed.
        internal static Action Bind<T>(T target, Action<T> action) where T : class
            => () =>
            {
                // The callback is skipped without any warning, and no warnIfTargetDestroyed
                // parameter in these stubs is read, whereas PrimeTween logs a warning when it is
                // true.
                if (!(target is UnityEngine.Object o) || o != null)
                {
                    action(target);
                }
            };

        public readonly struct Awaiter : INotifyCompletion
        {
            private readonly TweenNode node;

            internal Awaiter(TweenNode node)
            {
                this.node = node;
            }

            public bool IsCompleted => node == null || !node.alive;

            public void OnCompleted(Action continuation)
            {
                if (node == null)
                {
                    continuation();
                }
                else
                {
                    node.AddWaiter(continuation);
                }
            }

            public void GetResult()
            {
            }
        }

        // Yielded in a coroutine: waits while the tween is alive.
        private sealed class Wait : IEnumerator
        {
            private readonly TweenNode node;

            internal Wait(TweenNode node)
            {
                this.node = node;
            }

            public object Current => null;
            public bool MoveNext() => node != null && node.alive;

            public void Reset()
            {
            }
        }

        public static Tween Position(Transform target, Vector3 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.position, v => target.position = v);

        public static Tween PositionX(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.position.x, v => target.position = With(target.position, 0, v));

        public static Tween PositionY(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.position.y, v => target.position = With(target.position, 1, v));

        public static Tween PositionZ(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.position.z, v => target.position = With(target.position, 2, v));

        public static Tween LocalPosition(Transform target, Vector3 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localPosition, v => target.localPosition = v);

        public static Tween LocalPositionX(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localPosition.x, v => target.localPosition = With(target.localPosition, 0, v));

        public static Tween LocalPositionY(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localPosition.y, v => target.localPosition = With(target.localPosition, 1, v));

        public static Tween LocalPositionZ(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localPosition.z, v => target.localPosition = With(target.localPosition, 2, v));

        public static Tween LocalPositionX(Transform target, float startValue, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, startValue, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localPosition.x, v => target.localPosition = With(target.localPosition, 0, v));

        public static Tween LocalRotation(Transform target, Quaternion endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => Q(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localRotation, v => target.localRotation = v);

        public static Tween EulerAngles(Transform target, Vector3 startValue, Vector3 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, startValue, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.eulerAngles, v => target.eulerAngles = v);

        public static Tween LocalEulerAngles(Transform target, Vector3 startValue, Vector3 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, startValue, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localEulerAngles, v => target.localEulerAngles = v);

        public static Tween Scale(Transform target, Vector3 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localScale, v => target.localScale = v);

        public static Tween Scale(Transform target, Vector3 startValue, Vector3 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, startValue, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localScale, v => target.localScale = v);

        public static Tween Scale(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, null, Vector3.one * endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localScale, v => target.localScale = v);

        public static Tween Scale(Transform target, float startValue, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V3(target, Vector3.one * startValue, Vector3.one * endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localScale, v => target.localScale = v);

        public static Tween ScaleX(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localScale.x, v => target.localScale = With(target.localScale, 0, v));

        public static Tween ScaleY(Transform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.localScale.y, v => target.localScale = With(target.localScale, 1, v));

        public static Tween UIAnchoredPosition(RectTransform target, Vector2 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V2(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.anchoredPosition, v => target.anchoredPosition = v);

        public static Tween UIAnchoredPositionX(RectTransform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.anchoredPosition.x, v => target.anchoredPosition = With(target.anchoredPosition, 0, v));

        public static Tween UIAnchoredPositionY(RectTransform target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.anchoredPosition.y, v => target.anchoredPosition = With(target.anchoredPosition, 1, v));

        public static Tween UISizeDelta(RectTransform target, Vector2 endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => V2(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.sizeDelta, v => target.sizeDelta = v);

        public static Tween UIPreferredHeight(LayoutElement target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.preferredHeight, v => target.preferredHeight = v);

        public static Tween Alpha(CanvasGroup target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.alpha, v => target.alpha = v);

        public static Tween Alpha(Graphic target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.color.a, v => target.color = WithAlpha(target.color, v));

        public static Tween Color(Graphic target, Color endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => C(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.color, v => target.color = v);

        public static Tween CameraOrthographicSize(Camera target, float endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.orthographicSize, v => target.orthographicSize = v);

        public static Tween TextMaxVisibleCharacters(TMP_Text target, int endValue, float duration, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(target, null, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), () => target.maxVisibleCharacters, v => target.maxVisibleCharacters = (int)Math.Round(v));

        public static Tween Custom(float startValue, float endValue, float duration, Action<float> onValueChange, Ease ease = Ease.Default, int cycles = 1, CycleMode cycleMode = CycleMode.Restart, float startDelay = 0, float endDelay = 0, bool useUnscaledTime = false)
            => F(null, startValue, endValue, new Timing(duration, ease, cycles, cycleMode, startDelay, endDelay, useUnscaledTime), null, onValueChange);

        public static Tween Delay(float duration, Action onComplete = null, bool useUnscaledTime = false)
            => Delay(null, duration, onComplete, useUnscaledTime);

        public static Tween Delay(object target, float duration, Action onComplete = null, bool useUnscaledTime = false)
        {
            var node = new TweenNode(target, duration, Ease.Linear, 1, CycleMode.Restart, 0f, 0f, useUnscaledTime);
            node.onComplete = onComplete;
            return new Tween(node);
        }

        public static Tween PunchScale(Transform target, Vector3 strength, float duration, float frequency = 10f, float startDelay = 0f)
            => Shake(target, strength, duration, frequency, startDelay, true, () => { var s = target.localScale; return o => target.localScale = s + o; });

        public static Tween PunchLocalPosition(Transform target, Vector3 strength, float duration, float frequency = 10f, float startDelay = 0f)
            => Shake(target, strength, duration, frequency, startDelay, true, () => { var s = target.localPosition; return o => target.localPosition = s + o; });

        public static Tween PunchLocalRotation(Transform target, Vector3 strength, float duration, float frequency = 10f, float startDelay = 0f)
            => Shake(target, strength, duration, frequency, startDelay, true, () => { var s = target.localRotation; return o => target.localRotation = s * Quaternion.Euler(o); });

        public static Tween ShakeScale(Transform target, Vector3 strength, float duration, float frequency = 10f, float startDelay = 0f)
            => Shake(target, strength, duration, frequency, startDelay, false, () => { var s = target.localScale; return o => target.localScale = s + o; });

        public static Tween ShakeLocalPosition(Transform target, Vector3 strength, float duration, float frequency = 10f, float startDelay = 0f)
            => Shake(target, strength, duration, frequency, startDelay, false, () => { var s = target.localPosition; return o => target.localPosition = s + o; });

        public static Tween ShakeLocalRotation(Transform target, Vector3 strength, float duration, float frequency = 10f, float startDelay = 0f)
            => Shake(target, strength, duration, frequency, startDelay, false, () => { var s = target.localRotation; return o => target.localRotation = s * Quaternion.Euler(o); });

        /// <summary>
        /// In PrimeTween, onTarget defaults to null, which means all tweens; here it has no default
        /// and must be passed.
        /// </summary>
        public static int StopAll(object onTarget) => TweenManager.ForTarget(onTarget, n => n.Kill());

        public static int CompleteAll(object onTarget) => TweenManager.ForTarget(onTarget, n => n.Complete());

        private readonly struct Timing
        {
            internal readonly float duration, startDelay, endDelay;
            internal readonly Ease ease;
            internal readonly int cycles;
            internal readonly CycleMode cycleMode;
            internal readonly bool useUnscaledTime;

            internal Timing(float duration, Ease ease, int cycles, CycleMode cycleMode, float startDelay, float endDelay, bool useUnscaledTime)
            {
                this.duration = duration;
                this.ease = ease;
                this.cycles = cycles;
                this.cycleMode = cycleMode;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.useUnscaledTime = useUnscaledTime;
            }
        }

        // The start value is read when the tween starts (after its delay) unless the caller gave one.
        private static Tween Animate<T>(object target, T? startValue, T endValue, Timing s, Func<T> get, Action<T> set, Func<T, T, float, T> lerp)
            where T : struct
        {
            var node = new TweenNode(target, s.duration, s.ease, s.cycles, s.cycleMode, s.startDelay, s.endDelay, s.useUnscaledTime);
            T start = default;
            node.begin = () => start = startValue ?? get();
            node.apply = e => set(lerp(start, endValue, e));
            return new Tween(node);
        }

        private static Tween F(object target, float? startValue, float endValue, Timing s, Func<float> get, Action<float> set)
            => Animate(target, startValue, endValue, s, get, set, (a, b, t) => a + (b - a) * t);

        private static Tween V2(object target, Vector2? startValue, Vector2 endValue, Timing s, Func<Vector2> get, Action<Vector2> set)
            => Animate(target, startValue, endValue, s, get, set, Vector2.LerpUnclamped);

        private static Tween V3(object target, Vector3? startValue, Vector3 endValue, Timing s, Func<Vector3> get, Action<Vector3> set)
            => Animate(target, startValue, endValue, s, get, set, Vector3.LerpUnclamped);

        private static Tween Q(object target, Quaternion? startValue, Quaternion endValue, Timing s, Func<Quaternion> get, Action<Quaternion> set)
            => Animate(target, startValue, endValue, s, get, set, Quaternion.SlerpUnclamped);

        private static Tween C(object target, Color? startValue, Color endValue, Timing s, Func<Color> get, Action<Color> set)
            => Animate(target, startValue, endValue, s, get, set, UnityEngine.Color.LerpUnclamped);

        private static Vector3 With(Vector3 v, int axis, float value)
        {
            v[axis] = value;
            return v;
        }

        private static Vector2 With(Vector2 v, int axis, float value)
        {
            v[axis] = value;
            return v;
        }

        private static Color WithAlpha(Color c, float alpha)
        {
            c.a = alpha;
            return c;
        }

        // Punch: swings along the strength; shake: along a new random direction each half swing. Both die down to the start value.
        private static Tween Shake(Transform target, Vector3 strength, float duration, float frequency, float startDelay, bool punch, Func<Action<Vector3>> begin)
        {
            var node = new TweenNode(target, duration, Ease.Linear, 1, CycleMode.Restart, startDelay, 0f, false);
            int seed = UnityEngine.Random.Range(0, 1 << 20);
            Action<Vector3> applyOffset = null;
            node.begin = () => applyOffset = begin();
            node.apply = e =>
            {
                float swings = frequency * duration * e;
                int half = (int)(swings * 2f) + seed;
                var direction = punch ? Vector3.one : new Vector3(Noise(half * 3), Noise(half * 3 + 1), Noise(half * 3 + 2));
                applyOffset(Vector3.Scale(strength, direction) * (Mathf.Sin(2f * Mathf.PI * swings) * (1f - e)));
            };
            return new Tween(node);
        }

        // Hash noise in -1..1.
        private static float Noise(int n)
        {
            n = (n << 13) ^ n;
            return 1f - ((n * (n * n * 15731 + 789221) + 1376312589) & 0x7fffffff) / 1073741824f;
        }
    }
}
