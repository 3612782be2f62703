// Stand-in for PrimeTween.Sequence (PrimeTween package, not available here): tweens placed on one timeline.
using System;

namespace PrimeTween
{
    public struct Sequence
    {
        private readonly TweenNode node;

        private Sequence(TweenNode node)
        {
            this.node = node;
        }

        public bool isAlive => node != null && node.alive;

        public float durationTotal => isAlive ? node.Total : 0f;

        public float timeScale
        {
            get => isAlive ? node.timeScale : 1f;
            set
            {
                if (isAlive)
                {
                    node.timeScale = value;
                }
            }
        }

        public static Sequence Create(int cycles = 1, CycleMode cycleMode = CycleMode.Restart, Ease sequenceEase = Ease.Linear, bool useUnscaledTime = false)
        {
            var node = new TweenNode(null, 0f, sequenceEase, cycles, cycleMode, 0f, 0f, useUnscaledTime);
            node.children = new System.Collections.Generic.List<(float, TweenNode)>();
            return new Sequence(node);
        }

        public static Sequence Create(Tween firstTween) => Create().Group(firstTween);

        // Group: starts with the previously added animation; Chain: after everything added so far; Insert: at a given time.
        public Sequence Group(Tween tween) => Add(tween.node, isAlive ? node.lastStart : 0f);
        public Sequence Group(Sequence sequence) => Add(sequence.node, isAlive ? node.lastStart : 0f);
        public Sequence Chain(Tween tween) => Add(tween.node, isAlive ? node.duration : 0f);
        public Sequence Insert(float atTime, Tween tween) => Add(tween.node, atTime);

        public Sequence ChainDelay(float duration) => Chain(Tween.Delay(duration));

        public Sequence ChainCallback(Action callback, bool warnIfTargetDestroyed = true) => Chain(Tween.Delay(0f, callback));

        /// <summary>
        /// warnIfTargetDestroyed is ignored here: a destroyed target just skips the callback,
        /// without the warning PrimeTween logs.
        /// </summary>
        public Sequence ChainCallback<T>(T target, Action<T> callback, bool warnIfTargetDestroyed = true) where T : class
            => Chain(Tween.Delay(0f, Tween.Bind(target, callback)));

        public Sequence InsertCallback(float atTime, Action callback, bool warnIfTargetDestroyed = true) => Insert(atTime, Tween.Delay(0f, callback));

        public Sequence OnComplete(Action onComplete, bool warnIfTargetDestroyed = true)
        {
            if (isAlive)
            {
                node.onComplete += onComplete;
            }
            return this;
        }

        /// <summary>
        /// As with ChainCallback, a destroyed target skips the callback silently, whatever
        /// warnIfTargetDestroyed says.
        /// </summary>
        public Sequence OnComplete<T>(T target, Action<T> onComplete, bool warnIfTargetDestroyed = true) where T : class
            => OnComplete(Tween.Bind(target, onComplete));

        public void Stop()
        {
            if (isAlive && node.parent == null)
            {
                node.Kill();
            }
        }

        private Sequence Add(TweenNode child, float start)
        {
            if (isAlive)
            {
                node.Add(child, start);
            }
            return this;
        }
    }
}
