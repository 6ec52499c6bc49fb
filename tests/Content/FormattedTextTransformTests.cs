using System.IO;
using System.Linq;
using System.Text;
using App.Document;
using App.Rendering.Tree;
using ContentInterpretation;
using PdfContentParsing;
using Xunit;

namespace Tests.Content;

public class FormattedTextTransformTests
{
    static string Op(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    // "BT /F1 12 Tf 10 20 Td (Hi) Tj ET" read into a content tree: one text item.
    static FormattedTexts.FormattedText ReadText()
    {
        var resources = new ResourceCache();
        resources.SetFont(App.Caching2.CacheKey.FromName("F1"),
            Pdf.Fonts.Encoded.Type1FontFactory.CreateFromBounds(App.Caching2.CacheKey.Helvetica, App.Caching2.CacheKey.WinAnsiEncoding));
        var builder = new ContentTreeBuilder(resources, null);
        OperatorInterpreter.GetInstance().Process(ContentStreamParser.ReadOperations(new MemoryStream(Encoding.ASCII.GetBytes(
            $"{Op(-944356776 ^ -944300394)} /F1 12 {Op(-288080864 ^ -288005708)} 10 20 {Op(819413927 ^ 819338795)} " +
            $"(Hi) {Op(-1859469589 << 5 ^ 626426108)} {Op(1245591812 << 3 ^ 1374721320)}"))), builder);
        return Assert.IsType<FormattedTexts.FormattedText>(Assert.Single(builder.Document().GetOwnerTree()));
    }

    // Moving the text by a new base transform moves its box, its glyph transforms and glyph
    // boxes with it, also after they were asked for at the old place.
    [Fact]
    public void NewBaseTransformMovesGeometryAskedForBefore()
    {
        var text = ReadText();
        double left = text.GetFormState().Bounds().GetLeft();
        double glyphLeft = text.GetGlyphGeometry(1).Bounds().GetLeft();
        double glyphX = text.ComputeGlyphTransform(1).OffsetX;

        var moved = text.GetBaseTransform().Clone();
        moved.OffsetX += 100;
        text.SetBaseTransform(moved);

        Assert.Equal(left + 100, text.GetFormState().Bounds().GetLeft(), 6);
        Assert.Equal(glyphLeft + 100, text.GetGlyphGeometry(1).Bounds().GetLeft(), 6);
        Assert.Equal(glyphX + 100, text.ComputeGlyphTransform(1).OffsetX, 6);
        Assert.Equal(110d, text.GetGlyphTransform(0).OffsetX);
    }
}
