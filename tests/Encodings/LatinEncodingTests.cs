using App.Caching2;
using App.Text;
using NodeModel;
using ObjectTree;
using PdfIntegers;
using Pdf.Fonts.Encoded;
using PdfNames;
using PdfTextValues;
using StandardFonts;
using Xunit;

namespace Tests.Encodings;

public class LatinEncodingTests
{
    // A text string without the UTF-16 byte order mark (a document's title, an alternate text)
    // reads as PDFDocEncoding, whose codes 0x80 to 0xA0 are not those of Latin-1.
    [Fact]
    public void PdfDocEncodedTextStringDecodes()
    {
        var bytes = new byte[] { 0x43, 0x61, 0x66, 0xE9, 0x20, 0x80, 0x20, 0x8D, 0x93, 0xA0, 0x8E, 0x00 };
        Assert.Equal("Caf\u00e9 \u2022 \u201c\ufb01\u20ac\u201d", PdfTextString.Wrap(TextBinding.FromBytes(bytes)).GetText());
    }

    // A non-embedded Helvetica with WinAnsiEncoding (the program's default text style) measures
    // each code by the glyph WinAnsiEncoding gives it: through StandardEncoding's code where it
    // has one, else by the glyph's name.
    [Fact]
    public void NonEmbeddedHelveticaWithWinAnsiGivesItsWidths()
    {
        var helvetica = Type1FontFactory.CreateFromBounds(CacheKey.Helvetica, CacheKey.WinAnsiEncoding);
        Assert.Equal(0.556, helvetica.GetWidth(0xE9), 3); // eacute
        Assert.Equal(0.191, helvetica.GetWidth(0x27), 3); // quotesingle, 0xA9 in StandardEncoding
        Assert.Equal(0.222, helvetica.GetWidth(0x92), 3); // quoteright, 0x27 in StandardEncoding
    }

    // A /Differences entry names the glyph of a code; its width is that glyph's, found at the
    // glyph's code in the font's built-in encoding, not at the code the entry sets.
    [Fact]
    public void DifferencesGlyphTakesItsOwnWidth()
    {
        var differences = new SequenceNode();
        differences.Add(new PdfInteger(200));
        differences.Add(new PdfName("A"));
        var encoding = new TreeNode();
        encoding.SetChild(CacheKey.Differences, differences);
        var font = new TreeNode();
        font.SetChild(CacheKey.Type, new PdfName(CacheKey.Font));
        font.SetChild(CacheKey.Subtype, new PdfName(CacheKey.Type1));
        font.SetChild(CacheKey.BaseFont, new PdfName(CacheKey.Helvetica));
        font.SetChild(CacheKey.Encoding, encoding);
        font.GetOrCreateContext();

        var helvetica = Type1FontFactory.GetOrCreate(StandardFont.CreateFromPOS(font));
        Assert.Equal(0.667, helvetica.GetWidth(200), 3);
    }
}
