namespace BitStreams
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Provides bits and bytes data based on its underlying stream.
    /// </summary>
    internal class BitReader : IDisposable
    {
        /// <summary>
        /// Construct a reader with a BufferedStream
        /// </summary>
        /// <param name="bufferedStream"></param>
        public BitReader(BufferedStream bufferedStream)
        {
            Runtime.StartupController.Initialize();
            _stream = bufferedStream;
        }

        /// <summary>
        /// Construct a reader over a byte array
        /// </summary>
        /// <param name="byteStreamValue"></param>
        public BitReader(Crypto.Core.ChunkedByteArray byteStreamValue)
        {
            Runtime.StartupController.Initialize();
            var originStream = new Buffers.ByteBuffer(byteStreamValue);
            StreamSeeker.Invoke(originStream, 0L, StreamSeeker.SetPosition);
            var bufferedStream = new BufferedStream(originStream);
            _stream = bufferedStream;
        }

        /// <summary>
        /// Move forward until an bit can be read. Return null if the stream ends.
        /// </summary>
        /// <returns>true if the bit is 1. false if the bit is 0.</returns>
        public bool? ReadBit()
        {
            try
            {
                const int highestBit = 7;
                // A byte is fetched only before the first read and after all eight bits of the
                // previous byte are used; the position then restarts at 0.
                if (!_currentByte.HasValue || _bitPosition % 8 == 0)
                {
                    var byteR = SingletonHolder090.Invoke(_stream, SingletonHolder090.Instance);
                    if (byteR == -1)
                    {
                        // The end of the stream is turned into the null result by the catch below,
                        // so callers see null rather than an exception.
                        throw new EndOfStreamException();
                    }
                    
                    _currentByte = (byte)(InstanceHolder74.Invoke(byteR, InstanceHolder74.Slot1));
                    _bitPosition = 0;
                }
                int? byteValue = _currentByte;
                // Bits come out most significant first: position 0 masks 0x80 and position 7 masks
                // 0x01.
                int mask = (1 << (highestBit - _bitPosition));
                var bitMask = byteValue & mask;
                var bitValue = SingletonHolder006.Invoke((object)bitMask, InstanceHolder24.Invoke(InstanceHolder24.Slot1), SingletonHolder006.Instance);
                _bitPosition += 1;
                return bitValue;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        public bool? [] ReadBits(int count)
        {
            // Once the stream ends, every later slot holds null; the array always has count
            // entries.
            var bits = new bool? [count];
            for (var i = 0; i < count; i++)
            {
                var bit = ReadBit();
                bits[i] = bit;
            }
            return bits;
        }

        public bool [] ReadAllBits()
        {
            var bits = new List<bool>();
        
            while (true)
            {
                var bit = ReadBit();
                // Stops at the first null, so the result holds only bits actually read and is
                // empty for an empty stream.
                if (bit == null)
                {
                    break;
                }
                bits.Add((bool)bit);
            }
            return bits.ToArray();
        }

        public long GetPosition()
        {
            // Works out a bit index from the stream position minus one byte plus the bit offset
            // minus one. For example, with the stream at byte 3 and two bits read from the current
            // byte, the result is 2*8 + 1 = 17.
            return (InstanceHolder40.Invoke(_stream, InstanceHolder40.Slot3) - 1L) * 8L + (_bitPosition - 1);
        }

        public long Length
        {
            // Length is in bits: eight per byte of the stream.
            get { return InstanceHolder40.Invoke(_stream, InstanceHolder40.Slot4) * 8L; }
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing, so the stream is released at most once.
            if (_disposed)
                return;
            if (disposing && _stream != null)
            {
                DisposeHelper.Invoke(_stream, DisposeHelper.Slot12);
            }
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            SharedStateHolder77.Invoke(this, SharedStateHolder77.Secondary);
        }

        /// <summary> The BufferedStream which the reader is based on </summary>
        private readonly System.IO.BufferedStream _stream;

        /// <summary> Whether the object has been disposed </summary>
        private bool _disposed;

        /// <summary> The byte currently being read </summary>
        private byte? _currentByte;

        /// <summary> Position in current byte being read </summary>
        private int _bitPosition = 0;
    }
}
