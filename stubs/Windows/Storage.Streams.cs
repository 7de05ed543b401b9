// Stand-in for Windows.Storage.Streams: a buffer of bytes and a reader over it, and a file's stream.
using System;
using System.IO;

namespace Windows.Storage.Streams
{
    public interface IRandomAccessStream : IDisposable
    {
    }

    internal sealed class FileRandomAccessStream : IRandomAccessStream
    {
        internal readonly FileStream Stream;

        internal FileRandomAccessStream(FileStream stream)
        {
            Stream = stream;
        }

        public void Dispose()
        {
            Stream.Dispose();
        }
    }

    public interface IBuffer
    {
        uint Length { get; }
    }

    internal sealed class ByteBuffer : IBuffer
    {
        internal readonly byte[] Bytes;

        internal ByteBuffer(byte[] bytes)
        {
            Bytes = bytes;
        }

        public uint Length { get { return (uint)Bytes.Length; } }
    }

    public sealed class DataReader : IDisposable
    {
        private readonly byte[] bytes;
        private int position;

        private DataReader(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            // Only buffers made by this code are accepted; any other IBuffer throws
            // InvalidCastException, while the real reader takes any buffer.
            return new DataReader(((ByteBuffer)buffer).Bytes);
        }

        public void ReadBytes(byte[] value)
        {
            if (bytes.Length - position < value.Length)
                throw new InvalidOperationException("The operation attempted to access data outside the valid range");
            Array.Copy(bytes, position, value, 0, value.Length);
            position += value.Length;
        }

        public void Dispose()
        {
        }
    }
}
