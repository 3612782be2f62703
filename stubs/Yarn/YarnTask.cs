// Stand-in for Yarn.Unity.YarnTask (Yarn Spinner, not available here): an awaitable whose continuations run on the player loop, no threads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

namespace System.Runtime.CompilerServices
{
    // Not in .NET Framework 4.8; the compiler finds it by name.
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Method, Inherited = false)]
    public sealed class AsyncMethodBuilderAttribute : Attribute
    {
        public AsyncMethodBuilderAttribute(Type builderType)
        {
            BuilderType = builderType;
        }

        public Type BuilderType { get; }
    }
}

namespace Yarn.Unity
{
    [AsyncMethodBuilder(typeof(YarnTaskMethodBuilder))]
    public readonly struct YarnTask
    {
        internal readonly YarnTaskSource source;

        internal YarnTask(YarnTaskSource source)
        {
            this.source = source;
        }

        public static YarnTask CompletedTask => default;

        public static YarnTask<T> FromResult<T>(T value) => new YarnTask<T>(value);

        // Resumes on the next frame.
        public static YarnTask Yield() => YarnScheduler.Wait(null);

        /// <summary>
        /// Cancellation ends the wait normally in this stub. The Delay of Yarn Spinner's backends
        /// throws OperationCanceledException instead.
        /// </summary>
        public static YarnTask Delay(int milliseconds, CancellationToken cancellationToken = default)
        {
            float end = YarnScheduler.now + milliseconds / 1000f;
            return YarnScheduler.Wait(() => YarnScheduler.now >= end || cancellationToken.IsCancellationRequested);
        }

        public Awaiter GetAwaiter() => new Awaiter(source);

        /// <summary>
        /// In this stub a faulted task is logged and counted as done, so the combined task never
        /// faults. Yarn Spinner's WhenAll rethrows the exception.
        /// </summary>
        internal static YarnTask WhenAll(IEnumerable<YarnTask> tasks)
        {
            var all = tasks.ToList();
            var result = new YarnTaskSource();
            int left = all.Count + 1;
            void One()
            {
                if (--left == 0)
                {
                    result.Complete(null);
                }
            }
            foreach (var task in all)
            {
                task.GetAwaiter().OnCompleted(() =>
                {
                    task.source?.LogError();
                    One();
                });
            }
            One();
            return new YarnTask(result);
        }

        public readonly struct Awaiter : INotifyCompletion
        {
            private readonly YarnTaskSource source;

            internal Awaiter(YarnTaskSource source)
            {
                this.source = source;
            }

            public bool IsCompleted => source == null || source.completed;

            public void OnCompleted(Action continuation)
            {
                if (source == null)
                {
                    continuation();
                }
                else
                {
                    source.OnCompleted(continuation);
                }
            }

            public void GetResult() => source?.ThrowIfFaulted();
        }
    }

    [AsyncMethodBuilder(typeof(YarnTaskMethodBuilder<>))]
    public readonly struct YarnTask<T>
    {
        internal readonly YarnTaskSource<T> source;
        private readonly T result;

        internal YarnTask(YarnTaskSource<T> source)
        {
            this.source = source;
            result = default;
        }

        internal YarnTask(T result)
        {
            source = null;
            this.result = result;
        }

        public Awaiter GetAwaiter() => new Awaiter(this);

        public readonly struct Awaiter : INotifyCompletion
        {
            private readonly YarnTask<T> task;

            internal Awaiter(YarnTask<T> task)
            {
                this.task = task;
            }

            public bool IsCompleted => task.source == null || task.source.completed;

            public void OnCompleted(Action continuation)
            {
                if (task.source == null)
                {
                    continuation();
                }
                else
                {
                    task.source.OnCompleted(continuation);
                }
            }

            public T GetResult()
            {
                if (task.source == null)
                {
                    return task.result;
                }
                task.source.ThrowIfFaulted();
                return task.source.result;
            }
        }
    }

    internal class YarnTaskSource
    {
        internal bool completed;
        internal Exception error;
        private List<Action> continuations;
        private Action moveNext;

        internal void Complete(Exception exception)
        {
            if (completed)
            {
                return;
            }
            completed = true;
            error = exception;
            var c = continuations;
            continuations = null;
            c?.ForEach(k => k());
        }

        internal void OnCompleted(Action continuation)
        {
            if (completed)
            {
                continuation();
            }
            else
            {
                (continuations ??= new List<Action>()).Add(continuation);
            }
        }

        internal void ThrowIfFaulted()
        {
            if (error != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        internal void LogError()
        {
            if (error != null)
            {
                Debug.LogException(error);
            }
        }

        // The state machine is boxed once, at its first await that does not finish at once.
        internal Action Resume<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
        {
            if (moveNext == null)
            {
                IAsyncStateMachine boxed = stateMachine;
                moveNext = boxed.MoveNext;
            }
            return moveNext;
        }
    }

    internal sealed class YarnTaskSource<T> : YarnTaskSource
    {
        internal T result;
    }

    public struct YarnTaskMethodBuilder
    {
        private YarnTaskSource source;

        private YarnTaskSource Source => source ??= new YarnTaskSource();

        public static YarnTaskMethodBuilder Create() => default;

        public YarnTask Task => new YarnTask(Source);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }

        public void SetResult() => Source.Complete(null);

        public void SetException(Exception exception) => Source.Complete(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
            => awaiter.OnCompleted(Source.Resume(ref stateMachine));

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
            => awaiter.OnCompleted(Source.Resume(ref stateMachine));
    }

    public struct YarnTaskMethodBuilder<T>
    {
        private YarnTaskSource<T> source;

        private YarnTaskSource<T> Source => source ??= new YarnTaskSource<T>();

        public static YarnTaskMethodBuilder<T> Create() => default;

        public YarnTask<T> Task => new YarnTask<T>(Source);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }

        public void SetResult(T result)
        {
            Source.result = result;
            Source.Complete(null);
        }

        public void SetException(Exception exception) => Source.Complete(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
            => awaiter.OnCompleted(Source.Resume(ref stateMachine));

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
            => awaiter.OnCompleted(Source.Resume(ref stateMachine));
    }

    // Waits resumed from the player loop, once per frame, in the order they began.
    internal static class YarnScheduler
    {
        internal static float now;
        private static List<(Func<bool> ready, YarnTaskSource source)> waiting = new List<(Func<bool>, YarnTaskSource)>();

        static YarnScheduler()
        {
            StandIn.FrameUpdate += Update;
            StandIn.OnReset += () =>
            {
                waiting.Clear();
                now = 0f;
            };
        }

        internal static YarnTask Wait(Func<bool> ready)
        {
            var source = new YarnTaskSource();
            waiting.Add((ready, source));
            return new YarnTask(source);
        }

        private static void Update()
        {
            now += Time.unscaledDeltaTime;
            var due = waiting;
            waiting = new List<(Func<bool>, YarnTaskSource)>();
            foreach (var (ready, source) in due)
            {
                bool go;
                try
                {
                    go = ready == null || ready();
                }
                catch (Exception e)
                {
                    source.Complete(e);
                    continue;
                }
                if (go)
                {
                    source.Complete(null);
                }
                else
                {
                    waiting.Add((ready, source));
                }
            }
        }
    }
}
