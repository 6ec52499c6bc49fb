using PdfIntegers;
using Xunit;

namespace Tests.Engine1;

public class IntegerNodeTests
{
    // x++ and x-- yield the old value and leave a node that another holder shares unchanged.
    [Fact]
    public void PostfixStepsYieldOldValueAndLeaveSharedNodeAlone()
    {
        var shared = new PdfInteger(5);
        PdfInteger x = shared, y = shared;
        Assert.Equal(5, x++.GetIntValue());
        Assert.Equal(5, y--.GetIntValue());
        Assert.Equal((6, 4, 5), (x.GetIntValue(), y.GetIntValue(), shared.GetIntValue()));
    }
}
