using CMapModel;
using Xunit;

namespace Tests.Fonts;

public class CidRangeReverseMappingTests
{
    // A cidrange over one-byte codes maps a CID back to a one-byte code, which the same CMap
    // maps forward to that CID again.
    [Fact]
    public void CidOfAOneByteRangeMapsBackToAOneByteCode()
    {
        var cmap = new CMap();
        cmap.AddByteRule(new byte[] { 0x00 }, new byte[] { 0x7F });
        cmap.AddCodePointMapping(new byte[] { 0x20 }, new byte[] { 0x2F }, 100);

        Assert.True(cmap.TryToSequence(105, out var code));
        Assert.Equal(1, code.GetByteCount());
        Assert.Equal(0x25u, code.Decimal);
        Assert.True(cmap.TryToCode(code, out uint cid));
        Assert.Equal(105u, cid);
    }
}
