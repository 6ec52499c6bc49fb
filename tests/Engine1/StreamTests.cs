using System.Linq;
using System.Text;
using App.Caching2;
using Bindings;
using Crypto.Core;
using PdfFilters;
using PdfIntegers;
using PdfEncodedStreams;
using Symbols;
using Xunit;

namespace Tests.Engine1;

public class StreamTests
{
    private static ObjectTree.TreeNode PredictorParameters(int predictor, int columns)
    {
        var parameters = new ObjectTree.TreeNode();
        parameters.SetChild(CacheKey.FromName("Predictor"), new PdfInteger(predictor));
        parameters.SetChild(CacheKey.FromName("Columns"), new PdfInteger(columns));
        return parameters;
    }

    // A new stream with the Flate filter writes Filter, DecodeParms and Length into its
    // dictionary; a stream read from a file with that dictionary and the encoded bytes decodes
    // them back, through the filter chain and the PNG Up predictor of xref streams.
    [Fact]
    public void FlateStreamWithPredictorDecodesWhatItEncoded()
    {
        var rows = Enumerable.Range(0, 400).SelectMany(i => new byte[] { 1, (byte)(i >> 8), (byte)i, 0 }).ToArray();
        var written = new PdfEncodedStream(Chunks.Of(rows), new DeclarationNode(ElementKind.FlateDecode, PredictorParameters(12, 4)));
        var dictionary = written.GetStreamDictionary();
        var encoded = written.GetEncodedData();

        Assert.Equal("FlateDecode", dictionary.GetName(CacheKey.FromName("Filter")).Name);
        Assert.Equal((int)encoded.Length, dictionary.GetInteger(CacheKey.FromName("Length")).GetIntValue());
        Assert.True(encoded.Length < rows.Length / 4);

        var read = new PdfEncodedStream((ObjectTree.TreeNode)dictionary.Clone(), encoded, null);
        Assert.Equal(rows, Chunks.Bytes(read.GetDecodedData()));
    }

    // With Predictor 15 each row names its own PNG filter (Sub, Up, Average, Paeth here); the
    // expected rows were computed with the PNG filter definitions.
    [Fact]
    public void PngRowsAreDecodedByTheFilterTypeEachRowNames()
    {
        var encoded = new byte[] { 1, 10, 10, 10, 2, 1, 2, 3, 3, 0, 248, 242, 4, 195, 156, 206 };
        var decoded = Predictor.Decode(Chunks.Of(encoded), PredictorParameters(15, 3));
        Assert.Equal(new byte[] { 10, 20, 30, 11, 22, 33, 5, 5, 5, 200, 100, 50 }, Chunks.Bytes(decoded));
    }
}
