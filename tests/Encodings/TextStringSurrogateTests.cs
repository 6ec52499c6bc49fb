using App.Text;
using PdfTextValues;
using Xunit;

namespace Tests.Encodings;

public class TextStringSurrogateTests
{
    // A UTF-16BE text string (a title, an alternate text) keeps a character beyond the Basic
    // Multilingual Plane, written as a surrogate pair.
    [Fact]
    public void Utf16TextStringKeepsASurrogatePair()
    {
        var bytes = new byte[] { 0xFE, 0xFF, 0x00, 0x41, 0xD8, 0x3D, 0xDE, 0x00 };
        Assert.Equal("A\U0001F600", PdfTextString.Wrap(TextBinding.FromBytes(bytes)).GetText());
    }
}
