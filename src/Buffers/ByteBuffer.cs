/*
 * Keeps a seekable, growable byte stream in a list of equal-sized byte arrays, so no single array
 * ever holds the whole content. Every read and write maps the long position onto a chunk index and
 * an offset within it. Writes call EnsureCapacity first so that the target chunks exist, and then
 * raise length when they end past it. Position may be set beyond Length: a read there returns 0
 * bytes, while a write first adds chunks to cover the gap. ToArray and ToChunkedArray read the
 * whole content without moving the caller's position for good.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Crypto.Core;

namespace Buffers
{
    /// <summary>
    /// Seekable, growable memory stream kept in fixed-size chunks, so large data never needs one
    /// contiguous array. It reads over the chunks of a ChunkedByteArray it is given, and hands its
    /// contents back as a ChunkedByteArray.
    /// </summary>
    internal class ByteBuffer : Stream
    {
        private const int DefaultChunkSize = 65536;

        private readonly List<byte[]> chunks = new List<byte[]>();

        private readonly int chunkSize;

        private long length;

        private long position;

        /// <summary>
        /// An empty buffer; the capacity is the size of each chunk it allocates.
        /// </summary>
        public ByteBuffer(int capacity)
        {
            // A zero or negative capacity falls back to 64 KiB chunks, so the divisions by
            // chunkSize below never divide by zero.
            chunkSize = capacity > 0 ? capacity : DefaultChunkSize;
        }

        /// <summary>
        /// Reads over the given data without copying it: its chunks become this buffer's chunks.
        /// </summary>
        public ByteBuffer(ChunkedByteArray data)
        {
            chunkSize = data.GetChunkSize() > 0 ? data.GetChunkSize() : DefaultChunkSize;
            for (int i = 0; i < data.GetChunkCount(); i++)
            {
                chunks.Add(data.GetChunk(i));
            }
            length = data.Length;
        }

        public ByteBuffer(byte[] data)
            : this(DefaultChunkSize)
        {
            Write(data, 0, data.Length);
            // Write leaves the position at the end of the data, so it is moved back to 0 and reads
            // start at the first byte.
            position = 0L;
        }

        public override bool CanRead => true;

        public override bool CanSeek => true;

        public override bool CanWrite => true;

        public override long Length => length;

        public override long Position
        {
            get => position;
            set
            {
                // Only negative values are rejected; positions past Length are allowed and are
                // handled by Read and Write.
                if (value < 0L)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                position = value;
            }
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;
            // Each pass copies at most to the end of the current chunk. For example, with
            // 65536-byte chunks and position 70000, the copy uses chunk 1 from offset 4464.
            while (count > 0 && position < length)
            {
                int chunk = (int)(position / chunkSize);
                int start = (int)(position % chunkSize);
                // n is the smallest of the bytes still requested, the bytes left in this chunk and
                // the bytes left before Length, so a read never goes past the data.
                int n = (int)Math.Min(Math.Min(count, chunkSize - start), length - position);
                Buffer.BlockCopy(chunks[chunk], start, buffer, offset, n);
                offset += n;
                count -= n;
                total += n;
                position += n;
            }
            return total;
        }

        public override int ReadByte()
        {
            if (position >= length)
            {
                return -1;
            }
            // Same chunk/offset split as Read: the index is position / chunkSize and the offset is
            // position % chunkSize.
            byte b = chunks[(int)(position / chunkSize)][position % chunkSize];
            position++;
            return b;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    Position = offset;
                    break;
                case SeekOrigin.Current:
                    Position = position + offset;
                    break;
                // Any origin other than Begin or Current is treated as End.
                default:
                    Position = length + offset;
                    break;
            }
            return position;
        }

        public override void SetLength(long value)
        {
            EnsureCapacity(value);
            length = value;
            // After a shrink, the position is clamped so it never rests beyond the new end.
            if (position > length)
            {
                position = length;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Chunks are allocated up front for the whole write, so the loop can index
            // chunks[chunk] without checking.
            EnsureCapacity(position + count);
            while (count > 0)
            {
                int chunk = (int)(position / chunkSize);
                int start = (int)(position % chunkSize);
                int n = Math.Min(count, chunkSize - start);
                Buffer.BlockCopy(buffer, offset, chunks[chunk], start, n);
                offset += n;
                count -= n;
                position += n;
            }
            // Length only grows. Overwriting bytes in the middle leaves it unchanged.
            if (position > length)
            {
                length = position;
            }
        }

        public override void WriteByte(byte value)
        {
            EnsureCapacity(position + 1);
            chunks[(int)(position / chunkSize)][position % chunkSize] = value;
            position++;
            if (position > length)
            {
                length = position;
            }
        }

        /// <summary>
        /// A copy of the contents from the start to Length, whatever the position.
        /// </summary>
        public ChunkedByteArray ToChunkedArray()
        {
            ChunkedByteArray result = new ChunkedByteArray(length, chunkSize);
            for (int i = 0; i < result.GetChunkCount(); i++)
            {
                // Whole chunks are copied, one for each chunk of the result.
                Buffer.BlockCopy(chunks[i], 0, result.GetChunk(i), 0, chunkSize);
            }
            return result;
        }

        public byte[] ToArray()
        {
            byte[] result = new byte[length];
            // The position is saved and restored so a caller that is part way through the stream
            // can take a snapshot without losing its place.
            long saved = position;
            position = 0L;
            Read(result, 0, result.Length);
            position = saved;
            return result;
        }

        private void EnsureCapacity(long size)
        {
            // Adds whole chunks until their total size covers size. For example, size 70000 with
            // 65536-byte chunks ends with 2 chunks.
            while ((long)chunks.Count * chunkSize < size)
            {
                chunks.Add(new byte[chunkSize]);
            }
        }
    }
}
