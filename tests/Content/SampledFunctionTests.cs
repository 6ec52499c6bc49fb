using App.Caching2;
using NodeModel;
using PdfFunctionCore;
using PdfFunctions;
using PdfIntegers;
using PdfEncodedStreams;
using Tests.Engine1;
using Xunit;

namespace Tests.Content;

public class SampledFunctionTests
{
    static SequenceNode Numbers(params int[] values)
    {
        var array = new SequenceNode();
        foreach (var value in values)
            array.Add(new PdfInteger(value));
        return array;
    }

    // A sampled function (type 0) interpolates linearly between the two samples around the
    // input: with samples 0 and 255, an input a quarter of the way gives a quarter.
    [Fact]
    public void SampledFunctionInterpolatesByThePositionBetweenSamples()
    {
        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.FunctionType, new PdfInteger(0));
        dictionary.SetChild(CacheKey.Domain, Numbers(0, 1));
        dictionary.SetChild(CacheKey.Range, Numbers(0, 1));
        dictionary.SetChild(CacheKey.Size, Numbers(2));
        dictionary.SetChild(CacheKey.BitsPerSample, new PdfInteger(8));
        var stream = new PdfEncodedStream(dictionary, Chunks.Of(new byte[] { 0, 255 }));

        var function = FunctionBase.Create(PdfFunction.CreateFromPOS(stream));
        Assert.Equal(0.25, function.Evaluate(new[] { 0.25 })[0], 6);
    }
}
