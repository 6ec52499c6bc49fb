using App.Caching2;
using NodeModel;
using PdfFunctionCore;
using PdfFunctions;
using PdfIntegers;
using Xunit;

namespace Tests.Content;

public class ExponentialFunctionTests
{
    static SequenceNode Numbers(params int[] values)
    {
        var array = new SequenceNode();
        foreach (var value in values)
            array.Add(new PdfInteger(value));
        return array;
    }

    // An exponential function (type 2) without C0 and C1 takes their defaults [0] and [1], so
    // it gives x to the power N.
    [Fact]
    public void ExponentialFunctionWithoutC0AndC1UsesZeroAndOne()
    {
        var dictionary = new ObjectTree.TreeNode();
        dictionary.SetChild(CacheKey.FunctionType, new PdfInteger(2));
        dictionary.SetChild(CacheKey.Domain, Numbers(0, 1));
        dictionary.SetChild(CacheKey.N, new PdfInteger(2));

        var function = FunctionBase.Create(PdfFunction.CreateFromPOS(dictionary));
        Assert.Equal(new[] { 0.25 }, function.Evaluate(new[] { 0.5 }));
    }
}
