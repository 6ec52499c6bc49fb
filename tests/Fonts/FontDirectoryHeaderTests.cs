using System.IO;
using FontCharacterMaps;
using OpenTypeFonts;
using Xunit;

namespace Tests.Fonts;

public class FontDirectoryHeaderTests
{
    // A font of four tables is written with the table directory's binary-search fields:
    // searchRange 16 * 4, entrySelector log2(4) = 2 and rangeShift 4 * 16 - 64 = 0.
    [Fact]
    public void DirectoryOfFourTablesHasItsSearchFields()
    {
        var font = new OpenTypeFont();
        var map = new CharacterMapFormat4(3, 1);
        map.AddDeltaSegment(0xFFFF, 0xFFFF, 1);
        font.CharacterMap = new CharMapContainer.CharMapCollection(font);
        font.CharacterMap.AddSubtable(map);
        font.Head = new FontTables.Head.FontHeaderTable(font) { unitsPerEm = 1000 };
        font.HorizontalHeader = new FontTables.Hhea.HorizontalHeaderTable(font);
        font.MaximumProfile = new FontTables.Maxp.MaximumProfileTable(font) { numGlyphs = 1 };

        var bytes = new MemoryStream();
        font.Write(new Writing.FontWriter(bytes));
        byte[] data = bytes.ToArray();

        int Word(int offset) => (data[offset] << 8) | data[offset + 1];
        Assert.Equal(4, Word(4));
        Assert.Equal(64, Word(6));
        Assert.Equal(2, Word(8));
        Assert.Equal(0, Word(10));
    }
}
