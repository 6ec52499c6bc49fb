using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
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
        var pdf = new StringBuilder("%PDF-1.7\n");
        pdf.Append(string.Concat(Objects("R", "true", "stream").Select((o, i) => $"{i + 1} 0 obj\n{o}\nendobj\n")));
        pdf.Append("trailer\n<< /Root 1 0 R >>\n");
        List<string> objects = Objects(Word(-1046580420 ^ -1046567618), Word(75780), Word(unchecked(-1349093218 << 1) ^ 1596843126));
        var offsets = new List<int>();
        for (int i = 0; i < objects.Count; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 {Word(unchecked(-(1902922417)) ^ -1902992997)}\n{objects[i]}\n{Word(unchecked(1534115374 << 3) ^ -612047774)}\n");
        }
        int xref = pdf.Length;
        pdf.Append($"{Word(253858594 ^ -2024833641 ^ -2005940777)}\n0 {objects.Count + 1}\n0000000000 65535 {Word(1410695589 ^ 1410641809)} \n");
        pdf.Append(string.Concat(offsets.Select(offset => $"{offset:D10} 00000 {Word(2039380640 >> 4 ^ 127519108)} \n")));
        pdf.Append($"{Word(-682392722 ^ -682448734)}\n<< /Size {objects.Count + 1} /Root 1 0 {Word(-1046580420 ^ -1046567618)} /Info {objects.Count} 0 {Word(-1046580420 ^ -1046567618)} >>\nstartxref\n{xref}\n%%EOF\n");
        return new MemoryStream(Encoding.ASCII.GetBytes(pdf.ToString()));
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
