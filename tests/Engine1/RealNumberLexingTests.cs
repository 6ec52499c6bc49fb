using System.IO;
using System.Text;
using LexicalParsing;
using Pdf.Utilities;
using Xunit;

namespace Tests.Engine1;

public class RealNumberLexingTests
{
    // A real with more than nine digits after the point keeps its value and sign.
    [Theory]
    [InlineData("0.333333333333", 0.333333333333)]
    [InlineData("-1.23456789012", -1.23456789012)]
    public void LongFractionsKeepTheirValue(string text, double value)
    {
        var token = new ObjectLexer(new MemoryStream(Encoding.ASCII.GetBytes(text))).NextSignificantToken();

        Assert.Equal(TypeValuePair.PairKind.Real, token.Type);
        Assert.Equal(value, (double)token.GetValue(), 12);
    }
}
