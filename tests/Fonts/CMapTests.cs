using CMapModel;
using Xunit;

namespace Tests.Fonts;

public class CMapTests
{
    // The rules a CMap is built from (codespacerange, bfchar, bfrange, cidrange) map byte codes
    // to Unicode text and to CIDs; codes outside the codespace or without a rule fail.
    [Fact]
    public void CodesMapToUnicodeAndCidsByTheirRules()
    {
        var cmap = new CMap();
        cmap.AddByteRule(new byte[] { 0x00 }, new byte[] { 0x7F });
        cmap.AddCharMapping(new byte[] { 0x01 }, new byte[] { 0x01 }, new byte[] { 0x00, 0x41 });
        cmap.AddCharSequenceMapping(new byte[] { 0x02 }, new byte[] { 0x02 }, new[] { new byte[] { 0x00, 0x66, 0x00, 0x66 } });
        cmap.AddCharMapping(new byte[] { 0x10 }, new byte[] { 0x12 }, new byte[] { 0x00, 0x61 });
        cmap.AddCodePointMapping(new byte[] { 0x20 }, new byte[] { 0x2F }, 100);

        Assert.True(cmap.TryDecodeBytes(new byte[] { 0x01, 0x02, 0x10, 0x12 }, out string text));
        Assert.Equal("Affac", text);
        Assert.True(cmap.TryDecodeToCodes(new byte[] { 0x20, 0x2F }, out uint[] cids));
        Assert.Equal(new uint[] { 100, 115 }, cids);
        Assert.False(cmap.TryDecodeBytes(new byte[] { 0x03 }, out _));
        Assert.False(cmap.TryDecodeBytes(new byte[] { 0x90 }, out _));
    }
}
