using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Crypto.Core
{
    /// <summary>
    /// Represents an arbitrarily large array of bytes.
    /// </summary>
    internal class ChunkedByteArray
    {
        /// <summary>
        /// Every chunk has exactly chunkSize bytes, including the last. Bytes past Length in the
        /// last chunk exist but belong to no index.
        /// </summary>
        readonly byte[][] Chunks;
        readonly long len;
        readonly int chunkSize;
        readonly int chunkCount;

        /// <summary>
        /// Creates a new ChunkedByteArray with a specified length.
        /// </summary>
        /// <param name="length">The length of the new ChunkedByteArray.</param>
        /// <param name="chunkSize">The size to allocate for each chunk. Should not be changed from the default unless you have a special reason to.</param>
        public ChunkedByteArray(long length, int chunkSize)
        {
            len = length;
            this.chunkSize = chunkSize;

            if (length == 0)
            {
                chunkCount = 0;
            }
            else
            {
                // This is ceiling division. Length 10 with chunk size 4 gives 2, then 3 chunks.
                // The last chunk holds 2 spare bytes beyond Length that are still allocated.
                chunkCount = (int)(Length / GetChunkSize());

                if (Length % GetChunkSize() > 0)
                    chunkCount++;
            }

            Chunks = new byte[GetChunkCount()][];
            for (int i = 0; i < GetChunkCount(); i++)
            {
                Chunks[i] = new byte[GetChunkSize()];
            }
        }

        /// <summary>
        /// Creates a new ChunkedByteArray with a specified length and the default chunk size of
        /// 65536 bytes, or the length itself when it is smaller.
        /// </summary>
        public ChunkedByteArray(long length)
            : this(length, (int)Math.Min(length, 65536L))
        {
        }

        /// <summary>
        /// Clones a ChunkedByteArray.
        /// </summary>
        /// <param name="cloneFrom">The ChunkedByteArray to clone.</param>
        public ChunkedByteArray(ChunkedByteArray cloneFrom)
        {
            // The clone takes its length, chunk size and chunk count from the source, so the two
            // have identical layouts.
            len = cloneFrom.Length;
            chunkSize = cloneFrom.GetChunkSize();
            chunkCount = cloneFrom.GetChunkCount();

            Chunks = new byte[GetChunkCount()][];
            for (int i = 0; i < GetChunkCount(); i++)
            {
                Chunks[i] = new byte[GetChunkSize()];
                // Whole chunks are copied, so any spare bytes in the last chunk are carried over
                // as well.
                Buffer.BlockCopy(cloneFrom.Chunks[i], 0, Chunks[i], 0, GetChunkSize());
            }
        }

        /// <summary>
        /// Creates a new ChunkedByteArray which is a subset of an existing ChunkedByteArray.
        /// </summary>
        /// <param name="cloneFrom">The existing ChunkedByteArray to clone a subset from.</param>
        /// <param name="startOffset">The starting position of the subset.</param>
        /// <param name="length">The length of the subset.</param>
        public ChunkedByteArray(ChunkedByteArray cloneFrom, long startOffset, long length)
        {
            // Only the chunk size is inherited. The chunk count is recomputed from the subset
            // length.
            len = length;
            chunkSize = cloneFrom.GetChunkSize();

            // A chunk size of zero would make the divisions below throw, so it yields no chunks
            // instead.
            if (GetChunkSize() == 0)
            {
                chunkCount = 0;
            }
            else
            {
                chunkCount = (int)(Length / GetChunkSize());

                if (Length % GetChunkSize() > 0)
                    chunkCount++;
            }

            Chunks = new byte[GetChunkCount()][];

            // pos tracks the next unread byte in the source. It advances by exactly one chunk size
            // per new chunk.
            long pos = startOffset;
            for (int i = 0; i < GetChunkCount(); i++)
            {
                Chunks[i] = new byte[GetChunkSize()];
                // The source and the subset can be offset differently against chunk boundaries, so
                // each new chunk is filled from the tail of one source chunk and then the head of
                // the next. Example with chunk size 4 and startOffset 6: chunk 1 at offset 2 gives
                // 2 bytes, then 2 more come from chunk 2.
                int chunk = (int)(pos / cloneFrom.GetChunkSize());
                int offset = (int)(pos % cloneFrom.GetChunkSize());
                int copyLength = GetChunkSize() - offset;

                Buffer.BlockCopy(cloneFrom.Chunks[chunk], offset, Chunks[i], 0, copyLength);
                pos += copyLength;

                // The second copy is skipped when the source has no following chunk, so the rest
                // of the new chunk stays zero.
                if (copyLength < GetChunkSize() && chunk + 1 < cloneFrom.GetChunkCount())
                {
                    Buffer.BlockCopy(cloneFrom.Chunks[chunk + 1], 0, Chunks[i], copyLength, GetChunkSize() - copyLength);
                    pos += GetChunkSize() - copyLength;
                }

            }
        }

        /// <summary>
        /// Writes a subset of a ChunkedByteArray to a stream.
        /// </summary>
        /// <param name="s">The stream to write to.</param>
        /// <param name="first">The index of the first byte to write.</param>
        /// <param name="number">The number of bytes to write.</param>
        public void WriteTo(Stream s, long first, long number)
        {
            // A zero-length range writes nothing and skips the chunk arithmetic.
            if (number == 0)
                return;

            int firstChunkIndex = (int)(first / GetChunkSize());
            int firstChunkOffset = (int)(first % GetChunkSize());

            int lastChunkIndex = (int)((first + number) / GetChunkSize());
            int lastChunkOffset = (int)((first + number) % GetChunkSize());

            for (int i = firstChunkIndex; i <= lastChunkIndex; i++)
            {
                int startIndex = 0;
                int endIndex = GetChunkSize();

                if (i == firstChunkIndex)
                    startIndex = firstChunkOffset;
                if (i == lastChunkIndex)
                {
                    // Worked example with chunk size 4, first 2 and number 6: the end is 8, so the
                    // last chunk index is 2 and its offset is 0. Chunk 0 gives bytes 2 to 4 and
                    // chunk 1 gives bytes 0 to 4. The loop then stops before touching chunk 2,
                    // which may not exist when the range ends at the buffer's end.
                    if (lastChunkOffset == 0) //this is the last chunk and the write ends exactly at a chunk boundary, so bail out here
                        break;

                    endIndex = lastChunkOffset;
                }

                int length = endIndex - startIndex;

                // The pieces are written in chunk order, so the stream receives the range as one
                // contiguous run.
                s.Write(Chunks[i], startIndex, length);
            }
        }

        /// <summary>
        /// Copies a subset of one ChunkedByteArray to a subset of another.
        /// </summary>
        /// <param name="src">The source ChunkedByteArray.</param>
        /// <param name="srcIndex">The position in the source ChunkedByteArray to start copying from.</param>
        /// <param name="dest">The destination ChunkedByteArray.</param>
        /// <param name="destIndex">The position in the destination ChunkedByteArray to start copying to.</param>
        /// <param name="length">The number of bytes to copy.</param>
        public static void CopyRange(ChunkedByteArray src, long srcIndex, ChunkedByteArray dest, long destIndex, long length)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            if (srcIndex < 0)
            {
                throw new ArgumentOutOfRangeException("srcIndex");
            }

            if (dest == null)
            {
                throw new ArgumentNullException("dest");
            }

            if (destIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destIndex");
            }

            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            // The check subtracts instead of adding index and length, so a large length cannot
            // overflow into a passing value.
            if (src.Length - srcIndex < length)
            {
                throw new ArgumentException();
            }

            if (dest.Length - destIndex < length)
            {
                throw new ArgumentException();
            }

            long srcPos = srcIndex + length;

            int firstSrcChunkIndex = (int)(srcIndex / src.GetChunkSize());
            int firstSrcChunkOffset = (int)(srcIndex % src.GetChunkSize());

            int lastSrcChunkIndex = (int)(srcPos / src.GetChunkSize());
            int lastSrcChunkOffset = (int)(srcPos % src.GetChunkSize());

            // Only the destination position needs tracking, because the source side is walked
            // chunk by chunk.
            long destPos = (long)destIndex;

            for (int i = firstSrcChunkIndex; i <= lastSrcChunkIndex; i++)
            {
                int startIndex = 0;
                int endIndex = src.GetChunkSize();

                if (i == firstSrcChunkIndex)
                {
                    startIndex = firstSrcChunkOffset;
                }

                if (i == lastSrcChunkIndex)
                {
                    if (lastSrcChunkOffset == 0) //this is the last chunk and the write ends exactly at a chunk boundary, so bail out here
                        break;

                    endIndex = lastSrcChunkOffset;
                }

                int count = endIndex - startIndex;

                // Source and destination chunk boundaries need not line up. CopyToChunks splits
                // each source piece again across destination chunks.
                CopyToChunks(src.Chunks[i], startIndex, dest, destPos, count);
                destPos += count;
            }
        }

        /// <summary>
        /// Copies bytes from a byte array to part of a ChunkedByteArray.
        /// </summary>
        /// <param name="src">The source byte array.</param>
        /// <param name="srcIndex">The position in the source array to start copying from.</param>
        /// <param name="dest">The destination ChunkedByteArray.</param>
        /// <param name="destPos">The position in the destination ChunkedByteArray to start copying to.</param>
        /// <param name="count">The number of bytes to copy.</param>
        public static void CopyFrom(byte[] src, int srcIndex, ChunkedByteArray dest, long destPos, int count)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            if (srcIndex < 0)
            {
                throw new ArgumentOutOfRangeException("srcIndex");
            }

            if (dest == null)
            {
                throw new ArgumentNullException("dest");
            }

            if (destPos < 0)
            {
                throw new ArgumentOutOfRangeException("destIndex");
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            // Written as a subtraction so that srcIndex plus count cannot overflow an int.
            if (src.Length - srcIndex < count)
            {
                throw new ArgumentException("src contains insufficient data with the given index and count");
            }

            if (dest.Length - destPos < count)
            {
                throw new ArgumentException("dest has insufficient capacity with the given index and count");
            }

            CopyToChunks(src, srcIndex, dest, destPos, count);
        }

        private static void CopyToChunks(byte[] src, int srcIndex, ChunkedByteArray dest, long destPos, int count)
        {
            // With zero bytes there is nothing to do. Returning early also keeps the loop from
            // running on a start chunk that may equal the chunk count.
            if (count == 0)
            {
                return;
            }

            // The destination end is exclusive, so a range ending exactly on a chunk boundary has
            // a last index one past the final chunk written to. The break below handles that case.
            long dstEnd = destPos + count;

            int firstDstChunkIndex = (int)(destPos / dest.GetChunkSize());
            int firstDstChunkOffset = (int)(destPos % dest.GetChunkSize());

            int lastDstChunkIndex = (int)(dstEnd / dest.GetChunkSize());
            int lastDstChunkOffset = (int)(dstEnd % dest.GetChunkSize());

            int srcOffset = srcIndex;

            for (int i = firstDstChunkIndex; i <= lastDstChunkIndex; i++)
            {
                int startIndex = 0;
                int endIndex = dest.GetChunkSize();

                if (i == firstDstChunkIndex)
                {
                    startIndex = firstDstChunkOffset;
                }

                if (i == lastDstChunkIndex)
                {
                    if (lastDstChunkOffset == 0) //this is the last chunk and the write ends exactly at a chunk boundary, so bail out here
                        break;

                    endIndex = lastDstChunkOffset;
                }

                int c = endIndex - startIndex;

                // srcOffset advances by each piece so that consecutive destination chunks take
                // consecutive source bytes.
                Buffer.BlockCopy(src, srcOffset, dest.Chunks[i], startIndex, c);
                srcOffset += c;
            }
        }

        /// <summary>
        /// Copies a subset of a ChunkedByteArray to a byte array.
        /// </summary>
        /// <param name="src">The source ChunkedByteArray.</param>
        /// <param name="srcIndex">The position in the source ChunkedByteArray to start copying from.</param>
        /// <param name="dest">The destination byte array.</param>
        /// <param name="destIndex">The position in the destination byte array to start copying to.</param>
        /// <param name="length">The number of bytes to copy.</param>
        public static void CopyTo(ChunkedByteArray src, long srcIndex, byte[] dest, int destIndex, int length)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            if (srcIndex < 0)
            {
                throw new ArgumentOutOfRangeException("srcIndex");
            }

            if (dest == null)
            {
                throw new ArgumentNullException("dest");
            }

            if (destIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destIndex");
            }

            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            if (src.Length - srcIndex < length)
            {
                throw new ArgumentException("src contains insufficient data with the given index and count");
            }

            if (dest.Length - destIndex < length)
            {
                throw new ArgumentException("dest has insufficient capacity with the given index and count");
            }

            long srcEnd = srcIndex + length;

            int firstSrcChunkIndex = (int)(srcIndex / src.GetChunkSize());
            int firstSrcChunkOffset = (int)(srcIndex % src.GetChunkSize());

            int lastSrcChunkIndex = (int)(srcEnd / src.GetChunkSize());
            int lastSrcChunkOffset = (int)(srcEnd % src.GetChunkSize());

            // dstOffset advances by each copied piece, keeping the destination array contiguous.
            int dstOffset = destIndex;

            for (int i = firstSrcChunkIndex; i <= lastSrcChunkIndex; i++)
            {
                int startIndex = 0;
                int endIndex = src.GetChunkSize();

                if (i == firstSrcChunkIndex)
                {
                    startIndex = firstSrcChunkOffset;
                }

                if (i == lastSrcChunkIndex)
                {
                    if (lastSrcChunkOffset == 0) //this is the last chunk and the write ends exactly at a chunk boundary, so bail out here
                        break;

                    endIndex = lastSrcChunkOffset;
                }

                int c = endIndex - startIndex;

                Buffer.BlockCopy(src.Chunks[i], startIndex, dest, dstOffset, c);
                dstOffset += c;
            }
        }

        public static void CopyToPointer(ChunkedByteArray src, long srcIndex, IntPtr dest, long count)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            if (srcIndex < 0)
            {
                throw new ArgumentOutOfRangeException("srcIndex");
            }

            // A zero pointer is treated as a null destination.
            if (dest == IntPtr.Zero)
            {
                throw new ArgumentNullException("dest");
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            if (src.Length - srcIndex < count)
            {
                throw new ArgumentException();
            }

            // The end is exclusive: srcIndex plus count is the first byte not copied.
            long srcEnd = srcIndex + count;

            int firstSrcChunkIndex = (int)(srcIndex / src.GetChunkSize());
            int firstSrcChunkOffset = (int)(srcIndex % src.GetChunkSize());

            int lastSrcChunkIndex = (int)(srcEnd / src.GetChunkSize());
            int lastSrcChunkOffset = (int)(srcEnd % src.GetChunkSize());

            IntPtr destPos = dest;

            for (int i = firstSrcChunkIndex; i <= lastSrcChunkIndex; i++)
            {
                int startIndex = 0;
                int endIndex = src.GetChunkSize();

                if (i == firstSrcChunkIndex)
                {
                    startIndex = firstSrcChunkOffset;
                }

                if (i == lastSrcChunkIndex)
                {
                    if (lastSrcChunkOffset == 0) //this is the last chunk and the write ends exactly at a chunk boundary, so bail out here
                        break;

                    endIndex = lastSrcChunkOffset;
                }

                int length = endIndex - startIndex;

                Marshal.Copy(src.Chunks[i], startIndex, destPos, length);
                // The unmanaged pointer moves forward by the same amount as the bytes copied,
                // keeping the destination contiguous across source chunks.
                destPos = IntPtr.Add(destPos, length);
            }
        }

        public static void CopyFromPointer(IntPtr src, ChunkedByteArray dest, int destIndex, long count)
        {
            // A zero count returns before any argument is checked, so a zero pointer or null dest
            // is accepted in that case.
            if (count == 0)
            {
                return;
            }

            if (src == IntPtr.Zero)
            {
                throw new ArgumentNullException("src");
            }

            if (dest == null)
            {
                throw new ArgumentNullException("dest");
            }

            if (destIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destIndex");
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            // There is no bound on the unmanaged source; the caller must supply at least count
            // readable bytes.
            if (dest.Length - destIndex < count)
            {
                throw new ArgumentException();
            }

            long destEnd = destIndex + count;

            int firstDstChunkIndex = (int)(destIndex / dest.GetChunkSize());
            int firstDstChunkOffset = (int)(destIndex % dest.GetChunkSize());

            int lastDstChunkIndex = (int)(destEnd / dest.GetChunkSize());
            int lastDstChunkOffset = (int)(destEnd % dest.GetChunkSize());

            IntPtr srcPos = src;

            for (int i = firstDstChunkIndex; i <= lastDstChunkIndex; i++)
            {
                int startIndex = 0;
                int endIndex = dest.GetChunkSize();

                if (i == firstDstChunkIndex)
                {
                    startIndex = firstDstChunkOffset;
                }

                if (i == lastDstChunkIndex)
                {
                    if (lastDstChunkOffset == 0) //this is the last chunk and the write ends exactly at a chunk boundary, so bail out here
                        break;

                    endIndex = lastDstChunkOffset;
                }

                int length = endIndex - startIndex;

                Marshal.Copy(srcPos, dest.Chunks[i], startIndex, length);
                // The source pointer advances in step with what each destination chunk receives.
                srcPos = IntPtr.Add(srcPos, length);
            }
        }

        /// <summary>
        /// Reads a subset of a ChunkedByteArray from a stream.
        /// </summary>
        /// <param name="s">The stream to read from.</param>
        /// <param name="first">The index of the first byte to read.</param>
        /// <param name="number">The number of bytes to read.</param>
        public void ReadFrom(Stream s, long first, long number)
        {
            // A zero-length range reads nothing and leaves the stream position unchanged.
            if (number == 0)
                return;

            // last is exclusive, one past the final byte to fill.
            long last = first + number;
            int firstChunkIndex = (int)(first / GetChunkSize());
            int firstChunkOffset = (int)(first % GetChunkSize());
            int lastChunkIndex = (int)(last / GetChunkSize());
            int lastChunkOffset = (int)(last % GetChunkSize());

            for (int i = firstChunkIndex; i <= lastChunkIndex; i++)
            {
                int startIndex = 0;
                int endIndex = GetChunkSize();

                if (i == firstChunkIndex)
                    startIndex = firstChunkOffset;
                if (i == lastChunkIndex)
                {
                    if (lastChunkOffset == 0) //this is the last chunk and the write ends exactly at a chunk boundary, so bail out here
                        break;

                    endIndex = lastChunkOffset;
                }

                int length = endIndex - startIndex;

                // The chunk pieces are filled in order, so bytes come from the stream sequentially
                // across chunk boundaries.
                ReadStreamFull(s, Chunks[i], startIndex, length);
            }
        }

        /// <summary>
        /// Gets the length of the ChunkedByteArray.
        /// </summary>
        public long Length
        {
            get
            {
                return len;
            }
        }

        /// <summary>
        /// Gets the size of each chunk.
        /// </summary>
        public int GetChunkSize()
        {
            return chunkSize;
        }

        /// <summary>
        /// Gets the number of chunks.
        /// </summary>
        public int GetChunkCount()
        {
            return chunkCount;
        }

        /// <summary>
        /// Gets a particular chunk in the ChunkedByteArray.
        /// </summary>
        /// <param name="index">The index of the chunk to get.</param>
        public byte[] GetChunk(int index)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            else if (index >= GetChunkCount())
            {
                throw new ArgumentOutOfRangeException();
            }

            // This returns the live chunk array, so writes through it change this buffer. It is
            // always chunkSize long, even for the last chunk.
            return Chunks[index];
        }

        /// <summary>
        /// Gets or sets a specified byte in the ChunkedByteArray.
        /// </summary>
        /// <param name="offset">The position of the byte to get or set.</param>
        /// <returns>The byte at the specified position.</returns>
        public byte this[long offset]
        {
            get
            {
                // When Length is 0, Length - 1 is -1, so every non-negative offset is rejected.
                if (offset > Length - 1)
                {
                    throw new IndexOutOfRangeException();
                }

                // The chunk index is the quotient and the position inside it is the remainder.
                // Example with chunk size 4: offset 9 is chunk 2, position 1.
                int chunk = (int)(offset / GetChunkSize());
                int cOffset = (int)(offset % GetChunkSize());
                return Chunks[chunk][cOffset];
            }

            set
            {
                if (offset > Length - 1)
                {
                    throw new IndexOutOfRangeException();
                }

                int chunk = (int)(offset / GetChunkSize());
                int cOffset = (int)(offset % GetChunkSize());
                Chunks[chunk][cOffset] = value;
            }
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked. This loops until count is met or the
        /// stream returns 0. At end of stream it stops silently, and the unread part of the buffer
        /// keeps its old contents.
        /// </summary>
        private static void ReadStreamFull(Stream s, byte[] buffer, int offset, int count)
        {
            int totalBytesRead = 0;
            while (count > 0)
            {
                // Each read continues where the previous one ended, at offset plus the bytes read
                // so far.
                int bytesRead = s.Read(buffer, offset + totalBytesRead, count);
                if (bytesRead == 0)
                    break;
                totalBytesRead += bytesRead;
                count -= bytesRead;
            }
        }
    }
}
