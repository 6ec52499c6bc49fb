/*
 * Converts bytes to and from ASCII-85 text. Encode reads the input four bytes at a time and turns
 * each group into five characters, each a base-85 digit plus 33. A full all-zero group becomes the
 * single character 'z', and the output ends with "~>". Decode first drops every byte that
 * ObjectLexer.Whitespace marks and requires "~>" as the last two bytes. It then turns each
 * five-character group, or each 'z', back into four bytes and shortens the final partial group.
 * Both directions write into a ByteBuffer whose starting size is capped at 65536.
 */
using System;
using Crypto.Core;
using Buffers;
using LexicalParsing;
using Runtime;

namespace Ascii85Codec
{
    // This filter decodes ASCII-85 data. The data must end with the ~> marker.
    internal sealed class Ascii85Filter : StreamFilters.IStreamCodec, IDisposable
    {
        public ChunkedByteArray Decode(ChunkedByteArray bytes, long offset, long length)
        {
            var data = RemoveWhitespace(bytes, offset, length);

            // end is the index of the '~' in the trailing "~>", so the decode loop stops before
            // the marker.
            long end = data.Length - 2;
            if (data[end] != 126 || data[end + 1] != 62)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372868098));
            }

            // This estimates the output size: every five characters give at most four bytes, plus
            // four extra, so a length of 10 gives 12.
            long capacity = (length / 5) * 4 + 4;
            var newBuf = new ByteBuffer((int)(capacity > 65536 ? 65536 : capacity));

            for (long i = 0; i < end; i += 5)
            {
                // A 'z' takes one character, not five, so i is moved back by 4 and the loop's i +=
                // 5 advances it by only one.
                if (data[i] == 122)     /* 'z' */
                {
                    BlockWriter.IqHOmc6U8O5(newBuf, new byte[] { 0, 0, 0, 0 }, 0, 4, BlockWriter.kvahlJGnLDK);
                    i -= 4;
                }
                else
                {
                    // This is true once five or fewer characters remain before the marker, so a
                    // closing group of exactly five also goes down this path with remaining = 5.
                    bool last = (i + 5 >= end);
                    if (last)
                    {
                        // last block
                        long remaining = end - i;
                        // validate length
                        if (remaining < 2)
                            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701491224));

                        // Absent characters are filled with 'u' + 1; DecodeBlock range-checks only
                        // the first count characters, so this filler is never rejected.
                        byte[] block = DecodeBlock(data[i],
                            data[i + 1],
                            remaining >= 3 ? data[i + 2] : (byte)('u' + 1),
                            remaining >= 4 ? data[i + 3] : (byte)('u' + 1),
                            remaining >= 5 ? data[i + 4] : (byte)('u' + 1), (int)remaining);

                        // n leftover characters stand for n - 1 bytes, so three trailing
                        // characters produce two bytes and the rest of the block is dropped.
                        BlockWriter.IqHOmc6U8O5(newBuf, block, 0, (int)remaining - 1, BlockWriter.kvahlJGnLDK);
                    }
                    else
                    {
                        byte[] block = DecodeBlock(data[i],
                            data[i + 1],
                            data[i + 2],
                            data[i + 3],
                            data[i + 4], 5);
                        BlockWriter.IqHOmc6U8O5(newBuf, block, 0, block.Length, BlockWriter.kvahlJGnLDK);
                    }
                }
            }

            return newBuf.ToChunkedArray();
        }

        private static ChunkedByteArray RemoveWhitespace(ChunkedByteArray bytes, long offset, long length)
        {
            long end = offset + length;
            var buf = new ByteBuffer((int)(bytes.Length > 65536 ? 65536 : bytes.Length));

            for (long i = offset; i < end; i++)
            {
                if (!ObjectLexer.Whitespace[(int)bytes[i]])
                {
                    ByteWriter.IqHOmc6U8O5(buf, bytes[i], ByteWriter.dlVh23CGRQ3);
                }
            }

            return buf.ToChunkedArray();
        }

        /// <summary>
        /// Each of the first count characters must lie in 33..117 ('!' to 'u'); the first two are
        /// always checked because a group is never shorter than two.
        /// </summary>
        private static byte[] DecodeBlock(byte c1, byte c2, byte c3, byte c4, byte c5, int count)
        {
            if (c1 < 33 || c1 > 117 || c2 < 33 || c2 > 117)
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43232294));
            if (count >= 3 && (c3 < 33 || c3 > 117))
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989885171));
            if (count >= 4 && (c4 < 33 || c4 > 117))
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169171676));
            if (count >= 5 && (c5 < 33 || c5 > 117))
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495469436));

            // The weights are 85^4, 85^3, 85^2, 85 and 1, with the most significant digit first.
            long dec = (c1 - 33) * 52200625L
                     + (c2 - 33) * 614125L
                     + (c3 - 33) * 7225L
                     + (c4 - 33) * 85L
                     + (c5 - 33);

            // This splits the value into four bytes, high byte first, by dividing by 2^24, 2^16
            // and 2^8 in turn.
            long o1 = dec / 0x1000000;
            dec %= 0x1000000;
            long o2 = dec / 0x10000;
            dec %= 0x10000;
            long o3 = dec / 0x100;
            dec %= 0x100;
            long o4 = dec;

            return new byte[] { (byte)o1, (byte)o2, (byte)o3, (byte)o4 };
        }

        public ChunkedByteArray Encode(ChunkedByteArray bytes, long offset, long length)
        {
            long end = offset + length;
            // Each four input bytes give at most five characters, plus five extra for a final
            // partial group.
            long capacity = (length / 4) * 5 + 5;
            var newBuf = new ByteBuffer((int)(capacity > 65536 ? 65536 : capacity));

            for (long i = offset; i < end; i += 4)
            {
                // The group counts as last when four or fewer bytes remain. A final full group of
                // zeros is therefore written as five '!' characters and not as 'z'.
                bool last = (i + 4 >= end);
                if (last)
                {
                    long remaining = end - i;
                    // Missing bytes are zero-filled, and only remaining + 1 characters are kept:
                    // two bytes give three characters. Empty input skips the loop and yields only
                    // "~>".
                    byte[] block = EncodeBlock(bytes[i], remaining >= 2 ? bytes[i + 1] : (byte)0, remaining >= 3 ? bytes[i + 2] : (byte)0, remaining >= 4 ? bytes[i + 3] : (byte)0, false);
                    BlockWriter.IqHOmc6U8O5(newBuf, block, 0, (int)remaining + 1, BlockWriter.kvahlJGnLDK);
                }
                else
                {
                    byte[] block = EncodeBlock(bytes[i], bytes[i + 1], bytes[i + 2], bytes[i + 3], true);
                    BlockWriter.IqHOmc6U8O5(newBuf, block, 0, block.Length, BlockWriter.kvahlJGnLDK);
                }
            }

            ByteWriter.IqHOmc6U8O5(newBuf, 126, ByteWriter.dlVh23CGRQ3);  // '~'
            ByteWriter.IqHOmc6U8O5(newBuf, 62, ByteWriter.dlVh23CGRQ3);  // '>'
            return newBuf.ToChunkedArray();
        }

        private static byte[] EncodeBlock(byte b1, byte b2, byte b3, byte b4, bool allowZeroShortcut)
        {
            if (allowZeroShortcut && b1 == 0 && b2 == 0 && b3 == 0 && b4 == 0)
            {
                return new byte[] { (byte)'z' };
            }

            // This reads the four bytes as a big-endian 32-bit value; 0xFF four times gives
            // 4294967295.
            long dec = b1 * 0x1000000L + b2 * 0x10000L + b3 * 0x100L + b4;

            // Digits are extracted from most significant down, each offset by 33. 4294967295 gives
            // 82, 23, 54, 12, 0, which is "s8W-!".
            long o1 = dec / 52200625 + 33;
            dec %= 52200625;
            long o2 = dec / 614125 + 33;
            dec %= 614125;
            long o3 = dec / 7225 + 33;
            dec %= 7225;
            long o4 = dec / 85 + 33;
            dec %= 85;
            long o5 = dec + 33;

            return new byte[] { (byte)o1, (byte)o2, (byte)o3, (byte)o4, (byte)o5 };
        }

        /// <summary>
        /// There is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        public Ascii85Filter()
        {
            StartupController.Initialize();
        }
    }
}
