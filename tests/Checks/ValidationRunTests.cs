using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IssueFactoryNs;
using MarkedIsTrueChecks;
using PAC.Validation;
using ValidationReport;
using Xunit;

namespace Tests.Checks;

public class ValidationRunTests
{
    // Job 2: the three roots the main window builds run together over one file. An untagged page
    // has no MarkInfo, metadata or title, so the PDF/UA and WCAG sets fail, the quality set warns
    // of the missing headings, and no check stops on an error.
    [Fact]
    public async Task UntaggedDocumentFailsPdfUaAndWcag()
    {
        var pdfUa = CheckFactory.CreateDefault();
        var wcag = CheckFactory.CreateExtended();
        var quality = CheckFactory.CreateBasic();
        using var all = CheckFactory.CreateNamed("", pdfUa, wcag, quality);

        await all.ExecuteChecksAsync(TestPdf.Untagged(), CancellationToken.None);

        Assert.Empty(all.Terminations);
        Assert.Equal(CheckSeverity.Failed, pdfUa.Severity);
        Assert.Equal(CheckSeverity.Failed, wcag.Severity);
        Assert.Equal(CheckSeverity.Warned, quality.Severity);
        Assert.Equal(pdfUa.FailedCount + wcag.FailedCount + quality.FailedCount, all.FailedCount);
        // The marked check stands in both sets; it runs once and the other copy mirrors it.
        var marked = Leaves(all).OfType<MarkedIsTrueCheck>().ToList();
        Assert.Equal(2, marked.Count);
        Assert.All(marked, check => Assert.Equal((0, 1), (check.PassedCount, check.FailedCount)));
    }

    internal static IEnumerable<CheckResult> Leaves(CheckResult node)
    {
        var children = node.ToList();
        return children.Count == 0 ? new[] { node } : children.SelectMany(Leaves);
    }
}
