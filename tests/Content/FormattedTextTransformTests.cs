using Xunit;

namespace Tests.Content;

public class FormattedTextTransformTests
{
    // A shown text read into a content tree: one text item.
    static FormattedTexts.FormattedText ReadText() =>
        Assert.IsType<FormattedTexts.FormattedText>(Assert.Single(ContentNodeUnionTests.Read(ContentNodeUnionTests.Text)));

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

    // A new text style with twice the font scale widens the text's box, also after the box
    // was asked for with the old style.
    [Fact]
    public void NewTextStyleRescalesGeometryAskedForBefore()
    {
        var text = ReadText();
        double width = text.GetFormState().Bounds().Width;
        var style = new Rendering.Text.TextStyle(text.GetHost());
        style.SetScale(text.GetHost().GetScale() * 2);
        text.SetHost(style);
        Assert.Equal(width * 2, text.GetFormState().Bounds().Width, 6);
    }
}
