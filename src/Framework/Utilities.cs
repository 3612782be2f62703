// The game's Framework library (missing from the commit): small helpers (binary memory streams, platform, strings, maths).
using System;
using System.IO;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Reads back what MemoryWriter wrote, in the same order.
    /// </summary>
    public sealed class MemoryReader : IDisposable
    {
        private readonly BinaryReader _reader;

        public MemoryReader(byte[] bytes) => _reader = new BinaryReader(new MemoryStream(bytes));

        /// <summary>
        /// Four bytes, little-endian, as BinaryWriter writes them.
        /// </summary>
        public int ReadInt() => _reader.ReadInt32();

        public byte[] ReadBytes(int count)
        {
            var bytes = _reader.ReadBytes(count);
            // BinaryReader returns a shorter array at the end of the stream; this turns that into
            // an exception instead of silently short data.
            if (bytes.Length < count)
                throw new EndOfStreamException();
            return bytes;
        }

        public void Dispose() => _reader.Dispose();
    }

    public sealed class MemoryWriter : IDisposable
    {
        private readonly MemoryStream _stream = new MemoryStream();
        private readonly BinaryWriter _writer;

        public MemoryWriter() => _writer = new BinaryWriter(_stream);

        public void Write(int value) => _writer.Write(value);

        /// <summary>
        /// Writes the raw bytes with no length prefix, so the reader needs the count, for example
        /// from a preceding Write(int).
        /// </summary>
        public void Write(byte[] bytes) => _writer.Write(bytes);

        public byte[] GetAllBytes()
        {
            // Flushes so buffered writes are in the stream before it is copied.
            _writer.Flush();
            return _stream.ToArray();
        }

        public void Dispose() => _writer.Dispose();
    }

    public static class Runtime
    {
        public static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);

        public static string RemoveFromStart(this string s, string prefix)
        {
            return s.StartsWith(prefix, StringComparison.Ordinal) ? s.Substring(prefix.Length) : s;
        }
    }

    public static class MathUtils
    {
        // Wraps into [min, max], max included: Wrap(3, 0, 2) is 0, Wrap(-1, 0, 2) is 2.
        public static int Wrap(int value, int min, int max)
        {
            return min + WrapIndex(value - min, max - min + 1);
        }

        /// <summary>
        /// The second modulo keeps negative indices in range: WrapIndex(-1, 3) is (-1 + 3) % 3 = 2.
        /// A count of zero throws DivideByZeroException.
        /// </summary>
        public static int WrapIndex(int index, int count) => (index % count + count) % count;
    }

    [Serializable]
    public struct FloatRange
    {
        public float Min;
        public float Max;

        public FloatRange(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public float AverageValue => (Min + Max) * 0.5f;

        /// <summary>
        /// Mathf.Lerp clamps t to 0..1, so the result stays between Min and Max.
        /// </summary>
        public float Lerp(float t) => Mathf.Lerp(Min, Max, t);

        public float Evaluate(float t) => Lerp(t);
    }

    // Inspector helper for [SerializeReference] fields (picks the concrete type in the editor); nothing at run time.
    public class EditableReferenceAttribute : PropertyAttribute
    {
    }
}
