/*
 * Reads a byte stream as single bits, most significant bit first. The stream is either a supplied
 * BufferedStream or one built on a ByteBuffer that wraps a ChunkedByteArray. ReadBit keeps the
 * current byte and the index of the next bit within it, and fetches a new byte when that index
 * reaches a multiple of 8. The bulk readers and BitPosition all build on that shared state.
 * Reaching the end of the stream gives a null result instead of an exception.
 */
using System;
using System.IO;
using Buffers;
using Crypto.Core;
using PdfStreams;

namespace App.IO
{
    internal class BitReader : IDisposable
    {
        private readonly BufferedStream bufferedStream;
        private readonly ByteBuffer memoryStream;
        private bool disposed;
        /// <summary>
        /// The byte currently being consumed; it is null until the first read.
        /// </summary>
        private byte? meanByte;
        /// <summary>
        /// Index of the next bit in meanByte, from 0 to 8; a value of 8 means the byte is used up.
        /// </summary>
        private int iterator;
        private bool eofReached;

        public BitReader(BufferedStream stream)
        {
            this.bufferedStream = stream;
        }

        public BitReader(ChunkedByteArray source)
        {
            ByteBuffer dataStream = new ByteBuffer(source);
            // Rewinds so that the first read starts at byte 0.
            dataStream.Position = 0L;
            this.bufferedStream = new BufferedStream(dataStream);
        }

        public bool? ReadBit()
        {
            try
            {
                if (!this.meanByte.HasValue || this.iterator % 8 == 0)
                {
                    int value = this.bufferedStream.ReadByte();
                    if (value == -1)
                    {
                        // Thrown only to reach the catch below, which records the end of stream
                        // and returns null.
                        throw new EndOfStreamException();
                    }
                    this.meanByte = new byte?(Convert.ToByte(value));
                    this.iterator = 0;
                }
                // Bit index 0 is the highest bit. For byte 160 (10100000), successive calls return
                // true, false, true, then false five times.
                int value2 = 7 - this.iterator;
                int num = 1 << value2;
                bool? result = new bool?(Convert.ToBoolean(this.meanByte.GetValueOrDefault() & num));
                this.iterator++;
                return result;
            }
            catch (EndOfStreamException)
            {
                this.eofReached = true;
            }
            return null;
        }

        public bool?[] ReadBits(int numberOfValues)
        {
            // Positions past the end stay null, and each of them still attempts another byte read.
            bool?[] array = new bool?[numberOfValues];
            for (int i = 0; i < numberOfValues; i++)
            {
                bool? flag = this.ReadBit();
                array[i] = flag;
            }
            return array;
        }

        public bool[] ReadAllBits()
        {
            System.Collections.Generic.List<bool> list = new System.Collections.Generic.List<bool>();
            bool? flag;
            // Stops at the first null, so a stream of n bytes yields 8n bits.
            while ((flag = this.ReadBit()) != null)
            {
                list.Add(flag.Value);
            }
            return list.ToArray();
        }

        public long BitPosition()
        {
            // When Position counts bytes consumed, this is the index of the last bit returned.
            // After the first bit (Position 1, iterator 1) it is 0; after the eighth bit it is 7.
            return (this.bufferedStream.Position - 1L) * 8L + (this.iterator - 1);
        }

        public long Length
        {
            get
            {
                return this.bufferedStream.Length * 8L;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (bufferedStream != null)
                    {
                        this.bufferedStream.Close();
                    }
                    if (memoryStream != null)
                    {
                        this.memoryStream.Close();
                    }
                }
                // Set even when disposing is false, so any later call does nothing.
                this.disposed = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
