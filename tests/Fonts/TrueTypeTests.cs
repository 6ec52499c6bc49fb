using System.Collections.Generic;
using System.IO;
using FontCharacterMaps;
using FontFile;
using FontGlyphs;
using GlyphData;
using OpenTypeFonts;
using Xunit;

namespace Tests.Fonts;

public class TrueTypeTests
{
    // A font written out by OpenTypeFont and read back keeps its cmap: table directory,
    // checksums and offsets (ArchiveFile), the cmap header (CharMapCollection) and format 4.
    [Fact]
    public void CmapWrittenWithTheFontMapsTheSameCodesWhenReadBack()
    {
        var font = new OpenTypeFont();
        var map = new CharacterMapFormat4(3, 1);
        map.AddDeltaSegment('A', 'C', 5 - 'A');
        map.AddDeltaSegment(0xFFFF, 0xFFFF, 1);
        var cmap = new CharMapContainer.CharMapCollection(font);
        cmap.AddSubtable(map);
        font.CharacterMap = cmap;

        var bytes = new MemoryStream();
        font.Write(new Writing.FontWriter(bytes));
        using var read = new OpenTypeFont(bytes.ToArray());

        var subtable = read.CharacterMap.GetSubtable(3, 1);
        Assert.Equal(5u, subtable.GetGlyphIndex('A'));
        Assert.Equal(7u, subtable.GetGlyphIndex('C'));
        Assert.Equal(0u, subtable.GetGlyphIndex('D'));
        Assert.Equal(new List<uint> { 'B' }, subtable.GetCodePoints(6));
        Assert.Null(read.CharacterMap.GetSubtable(1, 0));
    }

    // Subsetting keeps the glyphs asked for and the components of composite glyphs, numbers
    // them from 1 in the old order and points the composite at its component's new id.
    [Fact]
    public void SubsetKeepsAskedGlyphsAndTheirComponentsRenumbered()
    {
        var font = CompositeFont();
        var subsetter = new FontSubsetting.TrueTypeSubsetter(font);
        var subset = (OpenTypeFont)subsetter.BuildGlyphMap(new SortedSet<uint> { 3 });

        Assert.Equal(new Dictionary<uint, uint> { { 2, 1 }, { 3, 2 } }, subsetter.GetCharacterMap());
        Assert.Equal(3, subset.Glyphs.GetCount());
        Assert.Equal(1, ((CompositeGlyph)subset.Glyphs.GetGlyph(2)).GetComponent(0).parentGlyph);
        Assert.Equal(300, subset.HorizontalMetrics.GetAdvanceWidth(2));
        Assert.Equal(2u, subset.CharacterMap.GetSubtable(3, 1).GetGlyphIndex('D'));
        Assert.Equal(0u, subset.CharacterMap.GetSubtable(3, 1).GetGlyphIndex('A'));
    }

    // The same font subset a second time keeps glyph 2 as the composite's component: the
    // first subset leaves the source glyph's component id as it was.
    [Fact]
    public void SecondSubsetOfTheSameFontKeepsTheCompositesComponent()
    {
        var font = CompositeFont();
        new FontSubsetting.TrueTypeSubsetter(font).BuildGlyphMap(new SortedSet<uint> { 3 });
        var subsetter = new FontSubsetting.TrueTypeSubsetter(font);
        subsetter.BuildGlyphMap(new SortedSet<uint> { 3 });

        Assert.Equal(new Dictionary<uint, uint> { { 2, 1 }, { 3, 2 } }, subsetter.GetCharacterMap());
        Assert.Equal(2, ((CompositeGlyph)font.Glyphs.GetGlyph(3)).GetComponent(0).parentGlyph);
    }

    // Glyphs 0-2 simple, glyph 3 a composite of glyph 2; 'A'-'D' map to glyphs 0-3.
    private static OpenTypeFont CompositeFont()
    {
        var font = new OpenTypeFont();
        var glyphs = new GlyphTables.GlyphCollection(font);
        for (int i = 0; i < 3; i++)
        {
            glyphs.AddGlyph(Glyph(0, 1, 0, 0, 0, 0, 0, 10, 0, 10, 0, 0, 0, 0, 1, 0, 0, 0, 0));
        }
        // One component (glyph 2, x/y words), no more components.
        glyphs.AddGlyph(Glyph(0xFF, 0xFF, 0, 0, 0, 0, 0, 10, 0, 10, 0, 3, 0, 2, 0, 0, 0, 0));
        font.Glyphs = glyphs;
        var map = new CharacterMapFormat4(3, 1);
        map.AddDeltaSegment('A', 'D', -'A');
        map.AddDeltaSegment(0xFFFF, 0xFFFF, 1);
        font.CharacterMap = new CharMapContainer.CharMapCollection(font);
        font.CharacterMap.AddSubtable(map);
        var metrics = new FontTables.Hmtx.HorizontalMetricsTable(font);
        for (ushort i = 0; i < 4; i++)
        {
            metrics.Add(new FontTables.Hmtx.HorizontalMetricsTable.MetricEntry((ushort)(100 * i), 0));
        }
        font.HorizontalMetrics = metrics;
        font.Post = new global::Fonts.Post.PostTable(font, 4);
        font.Head = new FontTables.Head.FontHeaderTable(font) { unitsPerEm = 1000 };
        font.HorizontalHeader = new FontTables.Hhea.HorizontalHeaderTable(font);
        font.MaximumProfile = new FontTables.Maxp.MaximumProfileTable(font) { numGlyphs = 4 };
        return font;
    }

    private static GlyphDescription Glyph(params int[] bytes)
    {
        var data = new byte[bytes.Length];
        for (int i = 0; i < bytes.Length; i++)
        {
            data[i] = (byte)bytes[i];
        }
        return GlyphDescription.Read(new FontReader(data));
    }
}
