using System.IO;
using System.Linq;
using System.Text;
using PdfContentParsing;
using Xunit;

namespace Tests.Content;

public class LabColourTests
{
    // A Lab colour holds L* 0..100 and a*, b* within the space's Range, so L* 50, a* 0, b* 0
    // gives f = 66/116 for all three, whose cube (about 0.1842) scales the white point.
    [Fact]
    public void LabColourConvertsToXyzFromItsOwnComponents()
    {
        // The space's array, read as the operand of an operation (the operator name is a hidden
        // string, as in ContentStreamTests).
        string content = "[/Lab << /WhitePoint [0.9505 1 1.089] /Range [-100 100 -100 100] >>] "
            + ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673421394);
        var array = (NodeModel.SequenceNode)ContentStreamParser.ReadOperations(new MemoryStream(Encoding.ASCII.GetBytes(content)))
            .Single().GetOperands().Single();
        var space = new ColorConversions.Lab.LabConversion(Pdf.Lab.LabColorSpace.CreateFromPOS(array));

        double[] xyz = space.CreateFromComponents(new[] { 50d, 0d, 0d }).GetOutputValues();

        double y = 66d / 116 * (66d / 116) * (66d / 116);
        Assert.Equal(new[] { 0.9505 * y, y, 1.089 * y }, xyz, new Tolerance());
    }

    private class Tolerance : System.Collections.Generic.IEqualityComparer<double>
    {
        public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-9;
        public int GetHashCode(double value) => 0;
    }
}
