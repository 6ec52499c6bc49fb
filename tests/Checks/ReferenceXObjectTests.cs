using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FENREZA.CheckerLib.Tests.Complex;
using IssueFactoryNs;
using Xunit;

namespace Tests.Checks;

public class ReferenceXObjectTests
{
    static string Word(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    // A page (as tests/Reports/TaggedPdf.cs writes it) that draws one form XObject, with or
    // without the Ref entry that makes it a reference XObject.
    static Stream Page(bool reference)
    {
        string content = $"/Fm1 {Word(-1743864113 ^ -1743789535)}\n";
        List<string> Objects(string r, string t, string stream) => new List<string>
        {
            $"<< /Type /Catalog /Pages 2 0 {r} /Lang (en) /StructTreeRoot 5 0 {r} /MarkInfo << /Marked {t} >> >>",
            $"<< /Type /Pages /Kids [3 0 {r}] /Count 1 >>",
            $"<< /Type /Page /Parent 2 0 {r} /MediaBox [0 0 595 842] /Resources << /XObject << /Fm1 4 0 {r} >> >> /Contents 6 0 {r} >>",
            $"<< /Type /XObject /Subtype /Form /BBox [0 0 100 100]" + (reference ? " /Ref << /F (other.pdf) /Page 0 >>" : "") + $" /Length 0 >>\n{stream}\n\nendstream",
            $"<< /Type /StructTreeRoot /K 7 0 {r} >>",
            $"<< /Length {content.Length} >>\n{stream}\n{content}endstream",
            $"<< /Type /StructElem /S /Document /P 5 0 {r} >>",
            "<< >>",
        };
        return TestPdf.Build(Objects);
    }

    // A form XObject with a Ref entry is a reference XObject, which PDF/UA forbids; a plain form
    // passes.
    [Theory]
    [InlineData(false, 1, 0)]
    [InlineData(true, 0, 1)]
    public async Task OnlyAFormWithARefEntryFails(bool reference, int passed, int failed)
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateDefault());

        await all.ExecuteChecksAsync(Page(reference), CancellationToken.None);

        var check = ValidationRunTests.Leaves(all).OfType<NoReferenceXObjectsCheck>().First();
        Assert.Equal((passed, failed), (check.PassedCount, check.FailedCount));
    }
}
