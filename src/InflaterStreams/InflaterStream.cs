/*
 * Presents a compressed stream as a read-only stream of inflated bytes, using a SharpZipLib
 * Inflater fed from an InflaterInputBuffer that reads the base stream 4096 bytes at a time. Read
 * drives the inflater and calls RefillInput whenever it needs more input. Seeking, writing and
 * Length are unsupported, and Position reports the base stream's position. pdf_FlateDecodeSetPos
 * skips bytes on the base stream directly, not through the inflater.
 */
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Remoting.Messaging;

namespace InflaterStreams
{
    internal class InflaterStream : Stream
    {
        private readonly Stream _baseStream;
        private bool _HasEnded;
        protected Inflater inflater;
        protected InflaterInputBuffer inputBuffer;
        /// <summary>
        /// Returns 1 until the inflater reaches the end of the compressed data, then 0; the value
        /// is a flag, not a byte count.
        /// </summary>
        public virtual int GetAvailable()
        {
            if (!inflater.IsFinished)
                return 1;
            return 0;
        }

        private bool _CanDispose;

        /// <summary>
        /// The constructor sets this to true; set it to false to leave the base stream open after
        /// this stream is disposed.
        /// </summary>
        public bool OwnsBaseStream
        {
            get { return _CanDispose; }
            set { _CanDispose = value; }
        }

        public InflaterStream(Stream a)
        {
            _CanDispose = true; // By default, dispose.
            _baseStream = a ?? throw new ArgumentNullException(
                      "pdf_FlateDecodeStream Base Input Data Stream can't be null.");
            inflater = new Inflater();
            inputBuffer = new InflaterInputBuffer(a, 4096);
        }

        public override bool CanRead => _baseStream.CanRead;

        public override bool CanSeek => false;

        public override bool CanWrite => false;

        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => _baseStream.Position;
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Skips pos bytes and returns how many were skipped: a seekable base stream moves relative
        /// to its current position, any other is read into a scratch buffer of at most 2048 bytes.
        /// For pos 5000 the reads ask for 2048, 2048 and 904, and an early end of stream stops the
        /// loop with a smaller count.
        /// </summary>
        public long pdf_FlateDecodeSetPos(long pos)
        {
            if (pos <= 0)
                throw new ArgumentOutOfRangeException("pdf_FlateDecodeSetPos Input setPos Value cannot be less than zero.");
            if (_baseStream.CanSeek)
            {
                _baseStream.Seek(pos, SeekOrigin.Current);
                return pos;
            }
            int buffer = 2048;
            if (pos < buffer)
                buffer = (int)pos;
            byte[] data = new byte[buffer];
            int len = 1;
            long left = pos;
            for (; left > 0 && len > 0; left -= len)
            {
                if (left < buffer)
                    buffer = (int)left;
                len = _baseStream.Read(data, 0, buffer);
            }
            return pos - left;
        }

        /// <summary>
        /// Stops decrypting the input data.
        /// </summary>
        protected void FillInput()
        {
            inputBuffer.CryptoTransform = null;
        }
        /// <summary>
        /// Refills from the base stream only once the buffered input is used up, returning false
        /// when none is left; otherwise the buffered bytes are handed to the inflater.
        /// </summary>
        protected bool RefillInput()
        {
            if (inputBuffer.Available <= 0)
            {
                inputBuffer.Fill();
                if (inputBuffer.Available <= 0)
                    return false;
            }
            // Now inflate it.
            inputBuffer.SetInflaterInput(inflater);
            return true;
        }

        public override void Flush()
        {
            _baseStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override void WriteByte(byte value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// _HasEnded makes every Dispose call after the first do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_HasEnded)
                return;
            _HasEnded = true;
            if (OwnsBaseStream)
                _baseStream.Dispose();
        }

        /// <summary>
        /// Returns the count of inflated bytes written, which falls short of amountToBeRead only
        /// when the compressed data finishes or the input runs out.
        /// </summary>
        public override int Read(byte[] destination, int offset, int amountToBeRead)
        {

            if (inflater.IsNeedingDictionary)
            {
                throw new SharpZipBaseException("testtest");
            }


            int readValue = amountToBeRead;

            while (true)
            {
                int readNumber = inflater.Inflate(destination, offset, readValue);
                offset = offset + readNumber;
                readValue = readValue - readNumber;
                if (readValue == 0 || inflater.IsFinished)
                {
                    break;
                }
                else if (inflater.IsNeedingInput)
                {
                    if (!RefillInput())
                    {
                        break; // end of data
                    }
                }
                else
                {
                    // The inflater gave no output yet needs no input, so looping again would spin
                    // forever; this is treated as invalid data.
                    if (readNumber == 0)
                    {
                        throw new ZipException("Failed to read expected number of bytes"); // Invalid data.
                    }
                }
            }

            return (amountToBeRead - readValue);
        }
    }
}
