using App.Caching2;
using Pdf.Fonts.Encoded;
using Xunit;

namespace Tests.Fonts2;

public class StandardFontWidthTests
{
    // A standard font that the file does not embed takes its widths from the tables the program
    // ships, by code in the font's built-in encoding.
    [Fact]
    public void NonEmbeddedHelveticaGivesItsWidths()
    {
        var helvetica = Type1FontFactory.CreateFromBounds(CacheKey.Helvetica, CacheKey.StandardEncoding);
        Assert.Equal(0.667, helvetica.GetWidth('A'), 3);
        Assert.Equal(0.278, helvetica.GetWidth(' '), 3);
    }
}
