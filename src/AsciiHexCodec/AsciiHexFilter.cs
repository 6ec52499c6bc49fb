/*
 * Converts bytes to and from hexadecimal text. Encode writes two uppercase digits per byte and
 * then '>'. Decode skips whitespace and pairs the digits into bytes, returning as soon as it
 * reaches '>'. A lone digit before '>' is read as if followed by '0'. If the range ends with no
 * '>', Decode throws, and any character that is not a hex digit also throws.
 */
using System;
using Crypto.Core;
using Buffers;
using LexicalParsing;
using Runtime;

namespace AsciiHexCodec
{
    // This filter decodes ASCII hexadecimal data.  Decoding terminates when the end-of-data marker (>) is found.
    internal class AsciiHexFilter : StreamFilters.IStreamCodec, IDisposable
    {
        public ChunkedByteArray Decode(ChunkedByteArray bytes, long offset, long length)
        {
            // Every two input characters give one output byte; the starting size is capped at
            // 65536.
            long bufferLength = length / 2;
            if (bufferLength > 65536)
                bufferLength = 65536;
            var newBuf = new ByteBuffer((int)bufferLength);

            long end = offset + length;
            // c1 holds the first digit of the current pair; n1 is 0 or 1, the number of digits
            // already read for that pair.
            byte c1 = 0;
            int n1 = 0;
            for (long i = offset; i < end; i++)
            {
                if (!ObjectLexer.Whitespace[(int)bytes[i]])
                {
                    if (bytes[i] == '>')
                    {
                        // An odd digit count is finished with '0', so "A>" decodes to 0xA0.
                        if (n1 == 1)
                            ByteWriter.IqHOmc6U8O5(newBuf, MakeByte(c1, (byte)'0'), ByteWriter.dlVh23CGRQ3);
                        return newBuf.ToChunkedArray();
                    }

                    if (n1 == 0)
                    {
                        c1 = bytes[i];
                    }
                    else
                    {
                        byte c2 = bytes[i];
                        ByteWriter.IqHOmc6U8O5(newBuf, MakeByte(c1, c2), ByteWriter.dlVh23CGRQ3);
                    }

                    n1++;
                    n1 %= 2;
                }
            }

            // This is reached only when the range ends without a '>' marker.
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319616550));
        }

        private static byte MakeByte(byte high, byte low)
            => (byte)(GetHexValue(high) * 16 + GetHexValue(low));

        /// <summary>
        /// Upper- and lowercase digits are both accepted; any other byte throws, with a message
        /// that includes the value.
        /// </summary>
        private static int GetHexValue(byte value)
        {
            if (value >= '0' && value <= '9')
                return value - '0';
            if (value >= 'A' && value <= 'F')
                return value - 'A' + 10;
            if (value >= 'a' && value <= 'f')
                return value - 'a' + 10;

            throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(-942206744 ^ -942260732), SharedStateHolder69.IqHOmc6U8O5(ref value, SharedStateHolder69.Instance), SingletonHolder101.Instance4));
        }

        public ChunkedByteArray Encode(ChunkedByteArray bytes, long offset, long length)
        {
            // Every input byte becomes two characters; the starting size is capped at 65536.
            long bufferLength = length * 2;
            if (bufferLength > 65536)
                bufferLength = 65536;
            var buffer = new ByteBuffer((int)bufferLength);

            long end = offset + length;
            for (long i = offset; i < end; i++)
            {
                var pair = ToHexPair(bytes[i]);
                BlockWriter.IqHOmc6U8O5(buffer, pair, 0, 2, BlockWriter.kvahlJGnLDK);
            }
            // 62 is '>', the end marker that Decode needs.
            ByteWriter.IqHOmc6U8O5(buffer, 62, ByteWriter.dlVh23CGRQ3);
            return buffer.ToChunkedArray();
        }

        private static byte[] ToHexPair(byte value)
        {
            // The high nibble is value / 16 and the low nibble is the remainder: 0x3C gives 3 and
            // 12, which is "3C".
            int high = value / 16;
            int low = value - high * 16;
            return new byte[] { ToHexChar(high), ToHexChar(low) };
        }

        private static byte ToHexChar(int value)
        {
            if (value >= 0 && value <= 9)
                return (byte)(value + '0');
            // Nibbles 10 to 15 map to 'A' to 'F', always uppercase.
            if (value >= 10 && value <= 16)
                return (byte)(value - 10 + 'A');

            throw new Exception(SingletonHolder101.CreateBandTemplate(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383130523), SingletonHolder095.IqHOmc6U8O5(ref value, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
        }

        public void Dispose()
        {
            SharedStateHolder77.IqHOmc6U8O5(this, SharedStateHolder77.Secondary);
        }

        public AsciiHexFilter()
        {
            StartupController.Initialize();
        }
    }
}
