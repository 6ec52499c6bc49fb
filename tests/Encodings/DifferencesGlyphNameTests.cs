using App.Caching2;
using NodeModel;
using ObjectTree;
using PdfIntegers;
using Pdf.Fonts.Encoded;
using PdfNames;
using StandardFonts;
using Xunit;

namespace Tests.Encodings;

public class DifferencesGlyphNameTests
{
    // A /Differences glyph name of five letters starting with "u" that is no hex code point
    // reads as U+FFFD instead of failing the text extraction.
    [Fact]
    public void DifferencesNameLikeAUCodeButNotHexGivesReplacementCharacter()
    {
        var differences = new SequenceNode();
        differences.Add(new PdfInteger(65));
        differences.Add(new PdfName("uline"));
        var encoding = new TreeNode();
        encoding.SetChild(CacheKey.Differences, differences);
        var font = new TreeNode();
        font.SetChild(CacheKey.Type, new PdfName(CacheKey.Font));
        font.SetChild(CacheKey.Subtype, new PdfName(CacheKey.Type1));
        font.SetChild(CacheKey.BaseFont, new PdfName(CacheKey.Helvetica));
        font.SetChild(CacheKey.Encoding, encoding);
        font.GetOrCreateContext();

        var helvetica = Type1FontFactory.GetOrCreate(StandardFont.CreateFromPOS(font));
        Assert.False(helvetica.TryCodeToChars(65, out char[] chars));
        Assert.Equal(new[] { '\uFFFD' }, chars);
    }
}
