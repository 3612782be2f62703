// Stand-in for PrimeTween's runtime (PrimeTween package, not available here): tweens and sequences advanced on the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PrimeTween
{
    // One tween (apply != null or a plain delay/callback) or one sequence (children != null).
    internal sealed class TweenNode
    {
        internal object target;
        internal float duration, startDelay, endDelay, timeScale = 1f, elapsed, lastStart;
        internal int cycles = 1, cycle;
        internal CycleMode cycleMode;
        internal Ease ease;
        internal bool useUnscaledTime, alive = true, started, done;
        internal TweenNode parent;
        internal List<(float start, TweenNode node)> children;
        internal Action begin, onComplete, onUpdate;
        internal Action<float> apply;
        private List<Action> waiters;

        internal TweenNode(object target, float duration, Ease ease, int cycles, CycleMode cycleMode, float startDelay, float endDelay, bool useUnscaledTime)
        {
            this.target = target;
            this.duration = Math.Max(0f, duration);
            this.ease = ease;
            this.cycles = cycles == 0 ? 1 : cycles;
            this.cycleMode = cycleMode;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.useUnscaledTime = useUnscaledTime;
            TweenManager.Add(this);
        }

        /// <summary>
        /// Start and end delay count once in this stub; in PrimeTween they belong to every cycle,
        /// so both repeat with the cycles.
        /// </summary>
        internal float Total => cycles < 0 ? float.PositiveInfinity : startDelay + duration * cycles + endDelay;

        internal bool TargetDestroyed => target is UnityEngine.Object o && o == null;

        // Places a child (tween or sequence) at a time within one cycle of this sequence.
        internal void Add(TweenNode child, float start)
        {
            if (child == null || !child.alive || child.parent != null || child == this)
            {
                return;
            }
            child.parent = this;
            child.elapsed = 0f;
            int index = children.Count;
            while (index > 0 && children[index - 1].start > start)
            {
                index--;
            }
            children.Insert(index, (start, child));
            lastStart = start;
            duration = Math.Max(duration, start + child.Total);
        }

        // Root only: one frame of time.
        internal void Advance(float dt)
        {
            if (children == null && TargetDestroyed)
            {
                Kill();
                return;
            }
            elapsed += dt * timeScale;
            SetTime(Math.Min(elapsed, Total));
            if (done)
            {
                Kill();
            }
        }

        // Brings the node to time t (0..Total, delays included), applying values and firing callbacks that fell due.
        internal void SetTime(float t)
        {
            float local = t - startDelay;
            if (local < 0f || !alive || done)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Call(begin);
            }
            int k;
            float f;
            if (duration <= 0f)
            {
                k = Math.Max(cycles, 1) - 1;
                f = 1f;
            }
            else
            {
                k = (int)(local / duration);
                f = local / duration - k;
                if (cycles > 0 && k >= cycles)
                {
                    k = cycles - 1;
                    f = 1f;
                }
            }
            bool back = k % 2 == 1 && (cycleMode == CycleMode.Yoyo || cycleMode == CycleMode.Rewind);
            if (children == null)
            {
                if (apply != null && !TargetDestroyed)
                {
                    float e = !back ? Easing.Evaluate(ease, f) : cycleMode == CycleMode.Yoyo ? 1f - Easing.Evaluate(ease, f) : Easing.Evaluate(ease, 1f - f);
                    apply(cycleMode == CycleMode.Incremental ? e + k : e);
                }
            }
            else
            {
                for (; cycle < k; cycle++)
                {
                    Seek(duration);
                    Rearm();
                }
                Seek(Easing.Evaluate(ease == Ease.Default ? Ease.Linear : ease, back ? 1f - f : f) * duration);
            }
            if (!alive)
            {
                return;
            }
            Call(onUpdate);
            if (t >= Total)
            {
                done = true;
                if (!TargetDestroyed)
                {
                    Call(onComplete);
                }
            }
        }

        private void Seek(float time)
        {
            for (int i = 0; i < children.Count && alive; i++)
            {
                var (start, node) = children[i];
                if (time >= start)
                {
                    node.SetTime(Math.Min(time - start, node.Total));
                }
            }
        }

        private void Rearm()
        {
            foreach (var (_, node) in children)
            {
                node.done = false;
                node.cycle = 0;
                if (node.children != null)
                {
                    node.Rearm();
                }
            }
        }

        internal void Complete()
        {
            if (!alive || parent != null)
            {
                return;
            }
            if (!float.IsPositiveInfinity(Total))
            {
                elapsed = Total;
                SetTime(Total);
            }
            Kill();
        }

        internal void Kill()
        {
            if (!alive)
            {
                return;
            }
            alive = false;
            if (children != null)
            {
                foreach (var (_, node) in children)
                {
                    node.Kill();
                }
            }
            var w = waiters;
            waiters = null;
            w?.ForEach(Call);
        }

        internal void AddWaiter(Action continuation)
        {
            if (alive)
            {
                (waiters ??= new List<Action>()).Add(continuation);
            }
            else
            {
                continuation();
            }
        }

        // PrimeTween logs a throwing callback and goes on.
        internal static void Call(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    internal static class TweenManager
    {
        private static readonly List<TweenNode> roots = new List<TweenNode>();

        static TweenManager()
        {
            StandIn.FrameUpdate += Update;
            StandIn.OnReset += () =>
            {
                var all = roots.ToArray();
                roots.Clear();
                foreach (var node in all)
                {
                    node.alive = false;
                }
            };
        }

        internal static void Add(TweenNode node) => roots.Add(node);

        private static void Update()
        {
            foreach (var node in roots.ToArray())
            {
                if (node.alive && node.parent == null)
                {
                    node.Advance(node.useUnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
                }
            }
            roots.RemoveAll(n => !n.alive || n.parent != null);
        }

        internal static int ForTarget(object onTarget, Action<TweenNode> action)
        {
            int count = 0;
            foreach (var node in roots.ToArray())
            {
                if (node.alive && node.parent == null && (onTarget == null || ReferenceEquals(node.target, onTarget)))
                {
                    action(node);
                    count++;
                }
            }
            return count;
        }
    }
}
