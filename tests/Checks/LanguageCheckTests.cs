using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IssueFactoryNs;
using PdfLanguageChecks;
using Xunit;

namespace Tests.Checks;

public class LanguageCheckTests
{
    // A three-letter primary tag passes when ISO 639-3 lists it, though no culture of the
    // framework knows it, and fails when no list has it; neither stops the check on an error.
    [Theory]
    [InlineData("aaa", 1, 0)]
    [InlineData("qqq", 0, 1)]
    public async Task ThreeLetterLanguageTagsAreJudgedByTheLists(string tag, int passed, int failed)
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateDefault());

        await all.ExecuteChecksAsync(TestPdf.Untagged($" /Lang ({tag})"), CancellationToken.None);

        Assert.Empty(all.Terminations);
        var check = ValidationRunTests.Leaves(all).OfType<LanguageValidationCheck>().First(leaf => leaf.ShadowCheck == null);
        Assert.Equal((passed, failed), (check.PassedCount, check.FailedCount));
    }

    // A tag of BCP 47 syntax with two-letter primary and region subtags passes; the
    // singletons i and x reach their own warning and failure.
    [Theory]
    [InlineData("de-DE", 1, 0, 0)]
    [InlineData("i-klingon", 0, 1, 0)]
    [InlineData("x-private", 0, 0, 1)]
    public async Task StandardLanguageTagSyntaxIsAccepted(string tag, int passed, int warned, int failed)
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateDefault());

        await all.ExecuteChecksAsync(TestPdf.Untagged($" /Lang ({tag})"), CancellationToken.None);

        Assert.Empty(all.Terminations);
        var check = ValidationRunTests.Leaves(all).OfType<LanguageValidationCheck>().First(leaf => leaf.ShadowCheck == null);
        Assert.Equal((passed, warned, failed), (check.PassedCount, check.WarnedCount, check.FailedCount));
    }

    // The expansion-text check counts the elements that have an expansion text (E): an element
    // with an actual text alone is neither passed nor failed.
    [Fact]
    public async Task ExpansionTextCheckLeavesActualTextAlone()
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateDefault());

        await all.ExecuteChecksAsync(new MemoryStream(Reports.TaggedPdf.Build(true, ("Text", "Spoken"))), CancellationToken.None);

        var check = ValidationRunTests.Leaves(all).OfType<FENREZA.CheckerLib.Tests.Complex.ExpansionTextLanguageCheck>().First();
        Assert.Equal((0, 0), (check.PassedCount, check.FailedCount));
    }
}
