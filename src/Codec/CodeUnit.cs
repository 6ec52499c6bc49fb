using System;
using System.Linq;
using System.Text;

namespace Codec
{
    /// <summary>
    /// Encoded text.
    /// </summary>
    internal struct CodeUnit
    {

        /// <summary>
        /// The data of the encoded text.
        /// </summary>
        private readonly byte[] data;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeUnit"/> structure.
        /// </summary>
        /// <param name="data">The data.</param>
        public CodeUnit(byte[] data)
        {
            this.data = data;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeUnit"/> structure.
        /// </summary>
        /// <param name="unicode">The Unicode text.</param>
        public CodeUnit(char unicode)
        {
            // BitConverter gives the char in machine byte order, little-endian on the usual .NET
            // Framework platforms, so the reversal yields big-endian UTF-16; for example 'A'
            // (0x0041) becomes bytes 00 41.
            var d = BitConverter.GetBytes(unicode);
            Array.Reverse(d, 0, d.Length);
            data = d;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeUnit"/> structure.
        /// </summary>
        /// <param name="source">The source data.</param>
        /// <param name="position">Position.</param>
        /// <param name="length">Length.</param>
        public CodeUnit(byte[] source, int position, int length)
        {
            // Copies the slice, so later changes to the source buffer do not reach this unit.
            data = new byte[length]; Array.Copy(source, position, data, 0, length);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeUnit"/> structure.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="bytes">The code length.</param>
        public CodeUnit(uint code, int bytes)
        {
            data = new byte[bytes];
            for (int i = 0; i < bytes; i++)
            {
                // Writes the low 'bytes' bytes of code, most significant first; for example code
                // 0x1234 with bytes 3 gives 00 12 34, and with bytes 1 only 34 is kept.
                data[i] = (byte)((code >> (((bytes - 1) - i) * 8)) & 0xff);
            }
        }

        /// <summary>
        /// Gets the encoded length in bytes.
        /// </summary>
        public int GetLength()
        {
            return data.Length;
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        public byte[] GetBytes()
        {
            // Returns the internal array itself, so a caller that writes to it changes this unit.
            return data;
        }

        /// <summary>
        /// Gets the code by interpreting the encoded data by big-endian.
        /// </summary>
        public uint Decimal
        {
            get
            {
                uint n = 0;
                for (int i = 0; i < data.Length; i++)
                    n += (uint)data[data.Length - i - 1] << (i * 8);
                return n;
            }
        }

        /// <summary>
        /// Returns whether this text is the same as another.
        /// </summary>
        /// <param name="text">The other text.</param>
        /// <returns></returns>
        public bool SameBytesAs(CodeUnit text)
        {
            // Units of different length never match, even when their numeric values are equal, so
            // 00 41 and 41 are different.
            if (text.GetLength() != GetLength()) return false;
            for (int i = 0; i < data.Length; i++)
                if (data[i] != text.data[i])
                    return false;
            return true;
        }
    }
}
