using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Ascii85Codec;
using AsciiHexCodec;
using Ciphers;
using Crypto.Core;
using InflateStreams;
using Xunit;

namespace Tests.Engine1;

public class FilterTests
{
    private static byte[] AllByteValues()
    {
        var bytes = new byte[300];
        for (int i = 0; i < bytes.Length; i++)
        {
            bytes[i] = (byte)(i * 7);
        }
        // A run of zeros, which ASCII85 writes as 'z'.
        Array.Clear(bytes, 40, 8);
        return bytes;
    }

    // ASCII85 as the PDF filter writes it: whitespace is ignored, 'z' is four zero bytes and a
    // final group of n characters gives n-1 bytes.
    [Fact]
    public void Ascii85DecodesKnownTextAndRoundTripsEveryByteValue()
    {
        using var filter = new Ascii85Filter();
        var text = Encoding.ASCII.GetBytes("87cURD]i,\n\"Ebo7~>");
        Assert.Equal("Hello World", Encoding.ASCII.GetString(Chunks.Bytes(filter.Decode(Chunks.Of(text), 0, text.Length))));
        var zeros = Encoding.ASCII.GetBytes("z@:E^~>");
        Assert.Equal(new byte[] { 0, 0, 0, 0, 97, 98, 99 }, Chunks.Bytes(filter.Decode(Chunks.Of(zeros), 0, zeros.Length)));

        var data = AllByteValues();
        var encoded = filter.Encode(Chunks.Of(data), 0, data.Length);
        Assert.Equal(data, Chunks.Bytes(filter.Decode(encoded, 0, encoded.Length)));
    }

    // ASCIIHex: digits of either case, whitespace between them, '>' ends the data and an odd
    // last digit is the high nibble of a final byte.
    [Fact]
    public void AsciiHexDecodesMixedCaseSpacedAndOddDigitsAndRoundTrips()
    {
        using var filter = new AsciiHexFilter();
        var text = Encoding.ASCII.GetBytes("48 65 6c6C\r\n6F7>");
        Assert.Equal(new byte[] { 0x48, 0x65, 0x6C, 0x6C, 0x6F, 0x70 }, Chunks.Bytes(filter.Decode(Chunks.Of(text), 0, text.Length)));

        var data = AllByteValues();
        var encoded = filter.Encode(Chunks.Of(data), 0, data.Length);
        Assert.Equal(data, Chunks.Bytes(filter.Decode(encoded, 0, encoded.Length)));
    }

    // RC4 is the cipher of the standard security handler up to revision 4.
    [Fact]
    public void Rc4MatchesTheKnownTestVectorAndDecryptsWhatItEncrypted()
    {
        var key = Encoding.ASCII.GetBytes("Key");
        var plain = Encoding.ASCII.GetBytes("Plaintext");
        var cipher = new byte[plain.Length];
        var rc4 = new Rc4Cipher();
        rc4.InitializeKey(key, 0, key.Length);
        rc4.Encrypt(plain, 0, plain.Length, cipher, 0);
        Assert.Equal(new byte[] { 0xBB, 0xF3, 0x16, 0xE8, 0xD9, 0x40, 0xAF, 0x0A, 0xD3 }, cipher);

        var chunkedOut = new ChunkedByteArray((long)plain.Length);
        rc4.InitializeKey(key, 0, key.Length);
        rc4.Encrypt(Chunks.Of(cipher), 0, cipher.Length, chunkedOut, 0);
        Assert.Equal(plain, Chunks.Bytes(chunkedOut));
    }

    // Raw deflate data, as a stream that lost its zlib header, is read back by the project's
    // inflating stream.
    [Fact]
    public void RawDeflateDataInflatesToTheOriginalBytes()
    {
        var data = Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("BT /F1 12 Tf (Hello) Tj ET\n", 200)));
        var compressed = new MemoryStream();
        using (var deflate = new DeflateStream(compressed, CompressionLevel.Optimal, true))
        {
            deflate.Write(data, 0, data.Length);
        }
        compressed.Position = 0;
        var inflated = new MemoryStream();
        using (var inflate = new InflateReadStream(compressed))
        {
            inflate.CopyTo(inflated);
        }
        Assert.Equal(data, inflated.ToArray());
    }
}
