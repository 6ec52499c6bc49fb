using System;
using System.IO;

namespace Writing
{
    /// <summary>
    /// Writes the big-endian values of a font file to a stream. The stream stays the caller's:
    /// Dispose leaves it open, so its bytes can still be read once the font is written.
    /// </summary>
    internal class FontWriter : IDisposable
    {
        private readonly Stream stream;

        public FontWriter(Stream stream)
        {
            this.stream = stream;
        }

        public long Position()
        {
            return stream.Position;
        }

        public long GetPosition()
        {
            return stream.Position;
        }

        public void Seek(long position)
        {
            stream.Position = position;
        }

        /// <summary>
        /// The stream written to, for reading back what is already written.
        /// </summary>
        public Stream InputAsTtfFontStream()
        {
            return stream;
        }

        public void Write(byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        public void WriteBytes(byte[] data)
        {
            Write(data);
        }

        public void WriteByte(byte value)
        {
            stream.WriteByte(value);
        }

        private void WriteBigEndian(ulong value, int count)
        {
            for (int i = count - 1; i >= 0; i--)
            {
                stream.WriteByte((byte)(value >> (i * 8)));
            }
        }

        public void WriteInt16(short value)
        {
            WriteBigEndian((ushort)value, 2);
        }

        public void WriteUInt16(ushort value)
        {
            WriteBigEndian(value, 2);
        }

        public void WriteUInt32(uint value)
        {
            WriteBigEndian(value, 4);
        }

        public void WriteUInt64(ulong value)
        {
            WriteBigEndian(value, 8);
        }

        public void Dispose()
        {
            stream.Flush();
        }
    }
}
