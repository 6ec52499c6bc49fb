using System;
using System.Linq;
using System.Text;
using App.Caching2;
using Crypto.Cipher;
using Crypto.Keys;
using PdfIntegers;
using PdfNames;
using PdfReferences;
using PdfEncodedStreams;
using PdfStrings;
using Xunit;

namespace Tests.Engine1;

public class EncodedStreamTests
{
    private static byte[] Hex(string hex) =>
        Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();

    // The stream of object 7 in a file encrypted with RC4 128 bits (the encryption dictionary of
    // SecurityTests) decodes to its plain bytes through the file's security handler.
    [Fact]
    public void StreamOfAnEncryptedFileDecodesToItsPlainBytes()
    {
        var encryption = new ObjectTree.TreeNode();
        encryption.SetChild(CacheKey.FromName("Filter"), new PdfName(CacheKey.FromName("Standard")));
        encryption.SetChild(CacheKey.FromName("V"), new PdfInteger(2));
        encryption.SetChild(CacheKey.FromName("R"), new PdfInteger(3));
        encryption.SetChild(CacheKey.FromName("Length"), new PdfInteger(128));
        encryption.SetChild(CacheKey.FromName("P"), new PdfInteger(-1028));
        encryption.SetChild(CacheKey.FromName("O"), new PdfString(Hex("566fa873ee33c797cd3b904fdadf814afa34df9a38f6ed41b984e2c6da2aa6f5")));
        encryption.SetChild(CacheKey.FromName("U"), new PdfString(Hex("eb6fe224acaea28cc9798e599041d89400000000000000000000000000000000")));
        using CipherTransform cipher = CipherTransform.Create(StreamDictionary.CreateFromPOS(encryption), Hex("101112131415161718191a1b1c1d1e1f"));

        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.Length, new PdfInteger(10));
        var stream = new PdfEncodedStream(dictionary, Chunks.Of(Hex("430175c666b298d23093")), cipher);
        var reference = new ObjectReference(null, stream);
        reference.SetObjectNumber(7UL << 32);

        Assert.Equal("Hello, PDF", Encoding.ASCII.GetString(Chunks.Bytes(stream.GetDecodedData())));
    }

    // A stream that encodes only on request hands a copy the data last set, not the bytes it
    // was created with.
    [Fact]
    public void CopyOfAStreamCarriesTheDecodedDataSetLast()
    {
        var stream = new PdfEncodedStream(Chunks.Of(new byte[] { 1, 2, 3 }), new ObjectTree.TreeNode());
        stream.SetDecodedData(Chunks.Of(new byte[] { 4, 5 }));

        var copy = (PdfEncodedStream)stream.Clone();
        Assert.Equal(new byte[] { 4, 5 }, Chunks.Bytes(copy.GetDecodedData()));
        var deepCopy = (PdfEncodedStream)stream.DeepCopy();
        Assert.Equal(new byte[] { 4, 5 }, Chunks.Bytes(deepCopy.GetDecodedData()));
    }

    // A stream read from a file whose filter the reader cannot decode (DCTDecode) stops with the
    // error when its filters are to be replaced, and keeps the Filter entry of its bytes.
    [Fact]
    public void FiltersOfAStreamThatCannotBeDecodedAreNotReplaced()
    {
        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.Filter, new PdfName(CacheKey.FromName("DCTDecode")));
        var stream = new PdfEncodedStream(dictionary, Chunks.Of(new byte[] { 0xFF, 0xD8 }), null);

        Assert.ThrowsAny<Exception>(() => stream.SetFilters(null));
        Assert.NotNull(dictionary.GetChild(CacheKey.Filter));
    }
}
