using System;
using System.Collections.Generic;
using System.IO;

namespace FontFile
{
    /// <summary>
    /// Reads the big-endian values of a font file from a stream, with a stack of saved positions
    /// so a table can jump to an offset and come back. The stream stays the caller's: Dispose
    /// leaves it open (a writer's checksum pass reads the stream it is still writing).
    /// </summary>
    internal class FontReader : IDisposable
    {
        private readonly Stream stream;
        private readonly Stack<long> positions = new Stack<long>();

        public FontReader(Stream stream)
        {
            this.stream = stream;
        }

        public FontReader(byte[] data)
            : this(new MemoryStream(data, false))
        {
        }

        public long Position
        {
            get => stream.Position;
            set => stream.Position = value;
        }

        public long GetPosition()
        {
            return Position;
        }

        public void Seek(long position)
        {
            Position = position;
        }

        public void PushPosition()
        {
            positions.Push(Position);
        }

        public void PopPosition()
        {
            Position = positions.Pop();
        }

        public void PushSeekPosition()
        {
            PushPosition();
        }

        public void PopSeekPosition()
        {
            PopPosition();
        }

        /// <summary>
        /// Reads count bytes; fewer are returned only at the end of the stream.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    Array.Resize(ref buffer, read);
                    break;
                }
                read += n;
            }
            return buffer;
        }

        public byte[] ReadByteArray(int count)
        {
            return ReadBytes(count);
        }

        public byte ReadByte()
        {
            int value = stream.ReadByte();
            if (value < 0)
            {
                throw new EndOfStreamException();
            }
            return (byte)value;
        }

        public sbyte ReadInt8()
        {
            return (sbyte)ReadByte();
        }

        private ulong ReadBigEndian(int count)
        {
            ulong value = 0;
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | ReadByte();
            }
            return value;
        }

        public ushort ReadUInt16()
        {
            return (ushort)ReadBigEndian(2);
        }

        public ushort ReadUnsignedInt16()
        {
            return ReadUInt16();
        }

        public short ReadInt16()
        {
            return (short)ReadBigEndian(2);
        }

        public uint ReadUInt32()
        {
            return (uint)ReadBigEndian(4);
        }

        public uint ReadUnsignedInt32()
        {
            return ReadUInt32();
        }

        public ulong ReadUInt64()
        {
            return ReadBigEndian(8);
        }

        public void Dispose()
        {
            positions.Clear();
        }
    }
}
