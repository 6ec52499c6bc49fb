using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using FENREZA.Matterhorn.Checks;
using Roles;
using Xunit;

namespace Tests.Checks;

public class OutlinePresenceTests
{
    // A page whose structure tree holds one element of the given role, with no outline.
    internal static Stream Tagged(string role) => TestPdf.Build((r, t, stream) => new List<string>
    {
        $"<< /Type /Catalog /Pages 2 0 {r} /StructTreeRoot 4 0 {r} /MarkInfo << /Marked {t} >> >>",
        $"<< /Type /Pages /Kids [3 0 {r}] /Count 1 >>",
        $"<< /Type /Page /Parent 2 0 {r} /MediaBox [0 0 612 792] >>",
        $"<< /Type /StructTreeRoot /K 5 0 {r} >>",
        $"<< /Type /StructElem /S /{role} /P 4 0 {r} >>",
        "<< >>",
    });

    // The same check run over a document with a heading and then over one without: the first
    // fails for its missing outline, the second, having no heading, passes.
    [Fact]
    public async Task HeadingOfAnEarlierDocumentIsNotCarriedOver()
    {
        using var check = new OutlinePresenceCheck();

        await check.ExecuteChecksAsync(Tagged(RoleName.Reader), CancellationToken.None);
        Assert.Equal((0, 1), (check.PassedCount, check.FailedCount));

        await check.ExecuteChecksAsync(Tagged("P"), CancellationToken.None);
        Assert.Empty(check.Terminations);
        Assert.Equal((1, 1), (check.PassedCount, check.FailedCount));
    }
}
