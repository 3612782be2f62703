// Stand-in for Unity.Collections (Unity package, not available here): NativeArray backed by a managed array.
using System;

namespace Unity.Collections
{
    public enum Allocator
    {
        TempJob,
        Persistent
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ReadOnlyAttribute : Attribute
    {
    }

    public struct NativeArray<T> : IDisposable where T : struct
    {
        private T[] items;

        /// <summary>
        /// Allocator is ignored here; in Unity it sets how long the native memory lives.
        /// </summary>
        public NativeArray(T[] array, Allocator allocator)
        {
            items = (T[])array.Clone();
        }

        public int Length => items?.Length ?? 0;

        public T this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public T[] ToArray() => (T[])items.Clone();
        public void Dispose() => items = null;
    }
}
