using StandardGlyphNames;
using Xunit;

namespace Tests.Fonts;

public class GlyphNameTests
{
    // Glyph names from the glyph list the program ships map to their characters and back;
    // a name that is not in it is the unknown glyph.
    [Fact]
    public void GlyphNamesMapToTheirCharactersAndBack()
    {
        Assert.Equal(new[] { 'A' }, GlyphName.FromName("A").GetCharCodes());
        Assert.Equal(new[] { '\u00E4' }, GlyphName.FromName("adieresis").GetCharCodes());
        Assert.Contains(GlyphName.FindAllByCodeUnit(0x20AC), n => n.Name == "Euro");
        Assert.True(GlyphName.FromName("no-such-glyph").IsUnknown());
    }
}
