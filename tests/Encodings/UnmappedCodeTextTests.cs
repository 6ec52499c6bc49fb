using FontEncodings;
using Xunit;

namespace Tests.Encodings;

public class UnmappedCodeTextTests
{
    // StandardEncoding has no glyph at code 0: among other codes it gives no text, as it does
    // alone, and no character of its own.
    [Fact]
    public void UnmappedCodeInACodeSequenceGivesNoText()
    {
        var encoding = FontEncoding.GetBuiltInEncoding();

        Assert.Equal("", encoding.ToUnicode(0));
        Assert.Equal("AB", encoding.ToUnicode(new ushort[] { 'A', 0, 'B' }));
    }
}
