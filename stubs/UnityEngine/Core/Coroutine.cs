// Stand-in for UnityEngine.Coroutine and the yield instructions (Unity engine, not available here): coroutines on the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;
        public override bool keepWaiting => predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        private enum Wait { None, Frame, Seconds, EndOfFrame, Routine }
        private static readonly List<Coroutine> all = new List<Coroutine>();
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal bool done;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private Wait wait;
        private int frame;
        private float until;
        private Coroutine routine;

        private Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            this.root = root;
            stack.Push(root);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            owner.coroutines.Add(c);
            all.Add(c);
            c.Step();
            // As in Unity, a routine that ends within its first step gives no handle.
            return c.done ? null : c;
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
            all.Remove(this);
        }

        private bool Ready(bool endOfFrame)
        {
            switch (wait)
            {
                case Wait.EndOfFrame: return endOfFrame;
                case Wait.Frame: return !endOfFrame && Time.frameCount > frame;
                case Wait.Seconds: return !endOfFrame && Time.frameCount > frame && Time.time >= until;
                case Wait.Routine: return routine.done;
                default: return !endOfFrame;
            }
        }

        internal static void ResumeAll(bool endOfFrame)
        {
            foreach (var c in all.ToArray())
                if (!c.done && c.Ready(endOfFrame))
                {
                    if (!Object.IsAlive(c.owner)) { c.Stop(); continue; }
                    c.Step();
                }
        }

        internal static void Clear() => all.Clear();

        private void Step()
        {
            wait = Wait.None;
            frame = Time.frameCount;
            while (!done)
            {
                if (stack.Count == 0) { Stop(); return; }
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, owner); Stop(); return; }
                if (done) return;
                if (!moved) { stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: wait = Wait.Seconds; until = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: wait = Wait.EndOfFrame; return;
                    case Coroutine r:
                        if (r.done) continue;
                        wait = Wait.Routine; routine = r; return;
                    case IEnumerator e: stack.Push(e); continue;
                    default: wait = Wait.Frame; return;
                }
            }
        }
    }
}
