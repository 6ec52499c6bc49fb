/*
 * A read-only stream that inflates raw deflate data, with no zlib header because the inflater is
 * created with true, from a base stream. Read pulls decompressed bytes from the inflater, and
 * whenever the inflater runs dry FillInflater refills the input buffer from the base stream and
 * hands that input to the inflater. Seeking, writing and Length are not supported, and Position
 * reports the base stream's position, which counts compressed bytes.
 */
using System;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.IO;

namespace InflateStreams
{
    internal class InflateReadStream : Stream
    {
        private readonly Stream baseStream;
        private bool isClosed = false;
        /// <summary>
        /// Decides whether Dispose also disposes the base stream; it is true by default and is read
        /// and set through GetLeaveOpen and SetLeaveOpen.
        /// </summary>
        private bool isStreamOwner = true;
        protected Inflater inflater;
        protected InflaterInputBuffer inputBuffer;
        public InflateReadStream(Stream baseInputStream)
        {
            baseStream = baseInputStream ?? throw new System.ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(77690));
            inflater = new Inflater(true);
            inputBuffer = new InflaterInputBuffer(baseInputStream, 4096);
        }

        /// <summary>
        /// Returns 0 once the inflater has reached the end of the deflate data and 1 otherwise, so
        /// the result is not a byte count.
        /// </summary>
        public virtual int InputAvailable()
        {
            if (inflater.IsFinished)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public bool GetLeaveOpen()
        {
            bool result = isStreamOwner;
            return result;
        }

        public void SetLeaveOpen(bool value)
        {
            isStreamOwner = value;
        }

        public override bool CanRead
        {
            get { return baseStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get
            {
                throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(77724));
            }
        }

        public override long Position
        {
            get
            {
                return baseStream.Position;
            }
            set { throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(77828)); }
        }

        /// <summary>
        /// Advances the base stream, so count is measured in compressed bytes. A seekable stream
        /// moves in one step and count is returned as given. Otherwise bytes are read and discarded
        /// in chunks of at most 2048, stopping early at the end of the stream, and the number
        /// actually skipped is returned.
        /// </summary>
        public long SkipBytes(long count)
        {
            if (count <= 0L)
            {
                throw new System.ArgumentOutOfRangeException(ResourceKeyProvider.StringLookup.GetMessage(77930));
            }
            if (baseStream.CanSeek)
            {
                baseStream.Seek(count, System.IO.SeekOrigin.Current);
                return count;
            }
            int chunkSize = 2048;
            if (count < chunkSize)
            {
                chunkSize = (int)count;
            }

            byte[] chunk = new byte[chunkSize];
            int read = 1;
            long remaining = count;
            while (remaining > 0L && read > 0)
            {
                // Shrinks the last read so it does not pass count; for example, skipping 5000
                // bytes reads 2048, then 2048, then 904.
                if (remaining < chunkSize)
                {
                    chunkSize = (int)remaining;
                }
                read = baseStream.Read(chunk, 0, chunkSize);
                remaining -= read;
            }
            return count - remaining;
        }

        protected void ResetInput()
        {
            // Clears the input buffer's crypto transform, so later bytes are passed to the
            // inflater without it.
            inputBuffer.CryptoTransform = null;
        }

        /// <summary>
        /// Returns false only when the buffer was empty and a refill from the base stream still
        /// produced nothing; Read treats that as the end of input.
        /// </summary>
        protected bool FillInflater()
        {
            if (inputBuffer.Available <= 0)
            {
                inputBuffer.Fill();
                if (inputBuffer.Available <= 0)
                {
                    return false;
                }
            }
            inputBuffer.SetInflaterInput(inflater);
            return true;
        }

        public override void Flush() { baseStream.Flush(); }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(77944));
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(78036));
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new System.NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(78138));
        }

        public override void WriteByte(byte value)
        {
            throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(78232));
        }

        protected override void Dispose(bool disposing)
        {
            if (!isClosed)
            {
                isClosed = true;
                // The base stream is disposed only when the owner flag is true, and isClosed makes
                // repeated Dispose calls do nothing.
                if (GetLeaveOpen())
                {
                    baseStream.Dispose();
                }
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Data that needs a preset dictionary cannot be decoded here, so the read fails before
            // any output is produced.
            if (inflater.IsNeedingDictionary)
            {
                throw new SharpZipBaseException(ResourceKeyProvider.StringLookup.GetMessage(78334));
            }

            int remaining = count;
            while (true)
            {
                int inflated = inflater.Inflate(buffer, offset, remaining);
                offset += inflated;
                remaining -= inflated;

                // Stops once the caller's count is filled or the deflate data has ended, so a read
                // may return fewer bytes than requested.
                if (remaining == 0 || inflater.IsFinished)
                    break;

                if (inflater.IsNeedingInput)
                {
                    if (!FillInflater())
                    {
                        // The base stream ran out before the end of the deflate data, so the read
                        // returns whatever has been inflated so far, which may be 0.
                        break;
                    }
                }
                else if (inflated == 0)
                {
                    // The inflater neither produced output nor asked for input, and the loop would
                    // otherwise never end.
                    throw new ZipException(ResourceKeyProvider.StringLookup.GetMessage(78372));
                }
            }
            return (count - remaining);
        }
    }
}
