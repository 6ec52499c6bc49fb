using System.IO;
using System.Linq;
using System.Text;
using PdfContentParsing;
using Xunit;

namespace Tests.Content;

public class CalRgbMatrixTests
{
    // The CalRGB Matrix is [XA YA ZA XB YB ZB XC YC ZC]: its first three entries are what a
    // full red contributes to x, y and z, the next three green's and the last three blue's.
    [Fact]
    public void CalRgbColourTakesEachChannelsXyzFromItsOwnMatrixThree()
    {
        // The space's array, read as the operand of an operation (the operator name is a hidden
        // string, as in ContentStreamTests).
        string content = "[/CalRGB << /WhitePoint [1 1 1] /Gamma [1 1 1] "
            + "/Matrix [0.4124 0.2126 0.0193 0.3576 0.7152 0.1192 0.1805 0.0722 0.9505] >>] "
            + ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673421394);
        var array = (NodeModel.SequenceNode)ContentStreamParser.ReadOperations(new MemoryStream(Encoding.ASCII.GetBytes(content)))
            .Single().GetOperands().Single();
        var space = new ColorConversions.CalRgb.CalRgbConversion(CalRgbModel.CalRgbSpace.CreateFromPOS(array));

        Assert.Equal(new[] { 0.4124, 0.2126, 0.0193 }, space.CreateFromComponents(new[] { 1d, 0d, 0d }).GetOutputValues(), new Tolerance());
        Assert.Equal(new[] { 0.3576, 0.7152, 0.1192 }, space.CreateFromComponents(new[] { 0d, 1d, 0d }).GetOutputValues(), new Tolerance());
        Assert.Equal(new[] { 0.1805, 0.0722, 0.9505 }, space.CreateFromComponents(new[] { 0d, 0d, 1d }).GetOutputValues(), new Tolerance());
    }

    private class Tolerance : System.Collections.Generic.IEqualityComparer<double>
    {
        public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-9;
        public int GetHashCode(double value) => 0;
    }
}
