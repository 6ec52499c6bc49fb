using App.Caching2;
using App.Pdf.Graphics;
using PdfIntegers;
using PdfNames;
using Pdf.GraphicsState;
using Xunit;
using Dictionary = ObjectTree.TreeNode;

namespace Tests.Content;

public class GraphicsStateParameterTests
{
    // A graphics state parameter dictionary as a file gives it (the gs operator's resource): its
    // keys are the PDF's short names, and a blend mode of Normal and a soft mask of None are the
    // ones a fresh state has.
    [Fact]
    public void ParametersAreReadUnderTheirPdfKeys()
    {
        var dictionary = new Dictionary();
        dictionary.SetChild(CacheKey.FromName("Type"), new PdfName("ExtGState"));
        dictionary.SetChild(CacheKey.FromName("LW"), new PdfInteger(3));
        dictionary.SetChild(CacheKey.FromName("BM"), new PdfName("Normal"));
        dictionary.SetChild(CacheKey.FromName("SMask"), new PdfName("None"));

        var state = new ExtGState(ExtGStateDictionary.CreateFromPOS(dictionary));

        Assert.Equal(3.0, state.GetLineWidth());
        Assert.True(BlendMode.AreEquivalent(new BlendMode(default(BlendModeName)), state.GetBlendMode()));
        Assert.True(SoftMask.AreEquivalent(new SoftMask(), state.GetSoftMask()));
    }
}
