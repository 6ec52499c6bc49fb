/*
 * Converts bytes to and from ASCII85 text, where four bytes become five characters counted up from
 * '!' in base 85. Encode cuts the input into four-byte groups, turns each through BytetoASCII85,
 * and appends the closing "~>". Decode first copies the input without whitespace and requires that
 * copy to end in "~>". It then walks the copy in five-character groups through ASCII85toBase256,
 * reading 'z' as four zero bytes and a short final group as fewer bytes.
 */
using System;
using System.IO.Compression;

namespace Ascii85Filters
{
    internal sealed class Ascii85Codec : StreamFilterBase, IDisposable
    {
        public ByteSequence Decode(ByteSequence bytes, long offset, long length)
        {
            var data = ASCIIHexDecode(bytes, offset, length);

            // e is the index of the '~' in the two-byte terminator, and every group below is read
            // only from bytes before it.
            long e = data.Length - 2;
            if (data.GetByte(e) != 0x7E || data.GetByte(e + 1) != 0x3E) // ~>
            {
                throw new Exception("pdf_ReadASCII85Decode Data Did not begin with character combo '~>'");
            }

            // The starting capacity allows four output bytes per five input characters plus one
            // spare group, capped at 65536; for a length of 10 that is 12.
            long rekt = ((length / 5) * 4) + 4;
            ByteBuffer decoded = new ByteBuffer(rekt > 65536 ? 65536 : (int)rekt);
            for (long i = 0; i < e; i = i + 5)
            {
                if (data.GetByte(i) == 0x7A) // 'z'
                {
                    decoded.Write(new byte[4], 0, 4);
                    // Subtracting 4 before the loop adds 5 moves i forward by exactly one, past
                    // the 'z'.
                    i = i - 4; // 'z' stands for a single character
                    continue;
                }

                // A group is last when it reaches the terminator, which also covers a final group
                // of exactly five characters.
                bool lastGroup = (i + 5) >= e;
                byte[] decodedValues;
                if (lastGroup)
                {
                    long valueCount = e - i;
                    // A single character before the terminator cannot carry a whole byte, so it is
                    // rejected.
                    if (valueCount < 2)
                    {
                        throw new Exception("qErrorPdfReadingFilterType");
                    }
                    // Missing characters of a short group are filled with 0x76, which the range
                    // check skips because only the first valueCount characters are checked; n
                    // characters yield n-1 bytes, so three give two.
                    decodedValues = ASCII85toBase256(data.GetByte(i), data.GetByte(i + 1), valueCount >= 3 ? data.GetByte(i + 2) : (byte)0x76, valueCount >= 4 ? data.GetByte(i + 3) : (byte)0x76, valueCount >= 5 ? data.GetByte(i + 4) : (byte)0x76, (int)valueCount);
                    decoded.Write(decodedValues, 0, (int)valueCount - 1);

                    continue;
                }

                decodedValues = ASCII85toBase256(data.GetByte(i), data.GetByte(i + 1), data.GetByte(i + 2), data.GetByte(i + 3), data.GetByte(i + 4), 5);
                decoded.Write(decodedValues, 0, decodedValues.Length);
            }
            return decoded.ToByteSequence();
        }

        /// <summary>
        /// Copies the bytes from offset up to offset+length, leaving out each byte that
        /// WhitespaceTable marks as whitespace; the buffer capacity follows the whole source
        /// length, capped at 65536.
        /// </summary>
        private static ByteSequence ASCIIHexDecode(ByteSequence bytes, long offset, long length)
        {
            long end = offset + length;

            ByteBuffer decodedStream = new ByteBuffer(bytes.Length > 65536 ? 65536 : (int)bytes.Length);

            for (long i = offset; i < end; i++)
            {
                if (!WhitespaceTable.IsWhitespace[bytes.GetByte(i)])  // skip ignored chars
                {
                    decodedStream.WriteByte(bytes.GetByte(i));
                }
            }

            return decodedStream.ToByteSequence();
        }

        /// <summary>
        /// Checks that the first i characters lie in 33..117, reads all five as base-85 digits with
        /// a first, and splits the value into four big-endian bytes; "!!!!\"" gives value 1 and
        /// bytes 0,0,0,1.
        /// </summary>
        private static byte[] ASCII85toBase256(byte a, byte b, byte c, byte d, byte e, int i)
        {
            if (a < 33 || a > 117 || b < 33 || b > 117)
            {
                throw new Exception("bad pdf encoding");
            }
            if (i >= 3)
            {
                if (c < 33 || c > 117)
                {
                    throw new Exception("bad pdf encoding");
                }
            }
            if (i >= 4)
            {
                if (d < 33 || d > 117)
                {
                    throw new Exception("bad pdf encoding");
                }
            }
            if (i >= 5)
            {
                if (e < 33 || e > 117)
                {
                    throw new Exception("bad pdf encoding");
                }
            }
            long value = (a - 33) * (85L * 85 * 85 * 85) + (b - 33) * (85L * 85 * 85) + (c - 33) * (85 * 85) + (d - 33) * (85) + (e - 33);
            long val1 = value / (256L * 256 * 256);
            value %= (256L * 256 * 256);
            long val2 = value / (256L * 256);
            value %= (256L * 256);
            long val3 = value / (256L);
            value %= (256L);
            long val4 = value;


            return new byte[] { (byte)val1, (byte)val2, (byte)val3, (byte)val4 };
        }

        /// <summary>
        /// A full group yields five characters, or one 'z' when all four bytes are zero; the last
        /// group, full or partial, is zero-padded, never becomes 'z', and writes one more character
        /// than it has bytes, so two bytes give three characters.
        /// </summary>
        public ByteSequence Encode(ByteSequence bytes, long offset, long length)
        {
            long end = offset + length;
            long final = (length / 4 * 5) + 5;
            ByteBuffer encoded = new ByteBuffer(final > 65536 ? 65536 : (int)final);
            for (long i = offset; i < end; i = i + 4)
            {
                bool lastGroup = (i + 4) >= end;

                if (lastGroup)
                {
                    long valueCount = end - i;
                    var data = BytetoASCII85(bytes.GetByte(i), valueCount >= 2 ? bytes.GetByte(i + 1) : (byte)0, valueCount >= 3 ? bytes.GetByte(i + 2) : (byte)0, valueCount >= 4 ? bytes.GetByte(i + 3) : (byte)0, false);
                    encoded.Write(data, 0, (int)valueCount + 1);
                    continue;
                }
                var data2 = BytetoASCII85(bytes.GetByte(i), bytes.GetByte(i + 1), bytes.GetByte(i + 2), bytes.GetByte(i + 3), true);
                encoded.Write(data2, 0, data2.Length);
            }
            encoded.WriteByte(0x7E); // ~>
            encoded.WriteByte(0x3E);
            return encoded.ToByteSequence();
        }

        /// <summary>
        /// Packs the bytes big-endian into one value and writes it as five base-85 digits plus 33,
        /// so bytes 0,0,0,1 give characters 33,33,33,33,34.
        /// </summary>
        private static byte[] BytetoASCII85(byte a, byte b, byte c, byte d, bool encodeZero)
        {
            if (encodeZero && a == 0 && b == 0 && c == 0 && d == 0)
            {
                return new byte[] { 0x7A }; // 'z'
            }
            long value = (a * 256L * 256 * 256) + (b * 256L * 256) + (c * 256) + d;

            long val1 = (value / (85L * 85 * 85 * 85)) + 33;
            value %= (85L * 85 * 85 * 85);
            long val2 = (value / (85L * 85 * 85)) + 33;
            value %= (85L * 85 * 85);
            long val3 = (value / (85L * 85)) + 33;
            value %= (85L * 85);
            long val4 = (value / 85L) + 33;
            value %= 85L;
            long val5 = (value) + 33;

            return new byte[] { (byte)val1, (byte)val2, (byte)val3, (byte)val4, (byte)val5 };
        }

        public void Dispose()
        {
        }
    }
}
