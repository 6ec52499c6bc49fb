using System.IO;
using FontFile;
using GlyphData;
using Xunit;

namespace Tests.Fonts;

public class GlyphRoundTripTests
{
    // A composite glyph that says it has instructions, with none, is written back with its
    // zero count, so the bytes and Length match the glyph read.
    [Fact]
    public void CompositeGlyphWithEmptyInstructionsWritesItsCount()
    {
        // -1 contours, box, flags 0x0103 (word args, xy values, have instructions), glyph 2,
        // offsets 5 and 6, instruction count 0.
        var bytes = Bytes(0xFF, 0xFF, 0, 0, 0, 0, 0, 10, 0, 10, 0x01, 0x03, 0, 2, 0, 5, 0, 6, 0, 0);

        var glyph = GlyphDescription.Read(new FontReader(bytes));

        Assert.Equal(bytes, Written(glyph));
        Assert.Equal((uint)bytes.Length, glyph.Length);
    }

    // 300 points with the same flag need two repeat runs (1 + 255 and 1 + 43); the byte
    // counter must not wrap.
    [Fact]
    public void SimpleGlyphWithMoreThan256EqualFlagsKeepsAllPoints()
    {
        // One contour ending at point 299, no instructions, flag 0x31 (on curve, x and y
        // unchanged) with the repeat bit.
        var bytes = Bytes(0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0x01, 0x2B, 0, 0, 0x39, 255, 0x39, 43);

        var glyph = GlyphDescription.Read(new FontReader(bytes));

        Assert.Equal(bytes, Written(glyph));
        Assert.Equal((uint)bytes.Length, glyph.Length);
    }

    private static byte[] Written(GlyphDescription glyph)
    {
        var output = new MemoryStream();
        glyph.Write(new Writing.FontWriter(output));
        return output.ToArray();
    }

    private static byte[] Bytes(params int[] values)
    {
        var data = new byte[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            data[i] = (byte)values[i];
        }
        return data;
    }
}
