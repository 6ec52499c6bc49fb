using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IssueFactoryNs;
using MarkedIsTrueChecks;
using NonStandardStructureTypeChecks;
using PAC.Validation;
using ValidationReport;
using Xunit;

namespace Tests.Checks;

public class ValidationRunTests
{
    // The three roots the main window builds run together over one file. An untagged page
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

    // Validation over a tagged page: every check runs to its end and has a caption. The reserved
    // structure types are hidden strings, so P is not reserved in this build and the remapping
    // check fails on it with its message, read under the name that the resource accessor gives.
    [Fact]
    public async Task TaggedDocumentRunsEveryCheckToItsEnd()
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateDefault(), CheckFactory.CreateExtended(), CheckFactory.CreateBasic());

        await all.ExecuteChecksAsync(new MemoryStream(Reports.TaggedPdf.Build(true, ("Text", null))), CancellationToken.None);

        Assert.Empty(all.Terminations);
        Assert.All(Leaves(all), check => Assert.False(string.IsNullOrEmpty(check.Caption), check.Id));
        var remapped = Leaves(all).OfType<NonStandardStructureTypeIsRemappedCheck>().First();
        Assert.NotEqual(0, remapped.FailedCount);
        Assert.All(remapped.Issues, issue => Assert.False(string.IsNullOrEmpty(issue.Caption)));
    }

    internal static IEnumerable<CheckResult> Leaves(CheckResult node)
    {
        var children = node.ToList();
        return children.Count == 0 ? new[] { node } : children.SelectMany(Leaves);
    }
}
