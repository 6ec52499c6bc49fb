using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IssueFactoryNs;
using Xunit;

namespace Tests.Checks;

public class DocumentTitlePathTests
{
    static string Word(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    // The quality set warns of a title that is a file path, and only of such a title: a
    // slash inside a title or a question mark after a drive prefix is no path, and the check
    // ends in time on the latter.
    [Theory]
    [InlineData(@"C:\Reports\Review", 0, 1)]
    [InlineData("/home/user/reports", 0, 1)]
    [InlineData("Input/Output", 1, 0)]
    [InlineData(@"C:\Reports\Is the quarterly review of our department ready?", 1, 0)]
    public void TitlesThatArePathsWarn(string title, int passed, int warned)
    {
        using var quality = CheckFactory.CreateBasic();
        var run = quality.ExecuteChecksAsync(PdfWithTitle(title), CancellationToken.None);

        Assert.True(run.Wait(TimeSpan.FromSeconds(30)));
        var check = ValidationRunTests.Leaves(quality).OfType<DocumentTitle.DocumentTitleCheck>().Single();
        Assert.Equal((passed, warned), (check.PassedCount, check.WarnedCount));
    }

    // A one-page PDF as TestPdf writes it, with a document information dictionary holding the
    // title as a hex string.
    private static Stream PdfWithTitle(string title)
    {
        string hex = string.Concat(Encoding.ASCII.GetBytes(title).Select(b => b.ToString("X2")));
        string[] objects =
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] >>",
            $"<< /Title <{hex}> >>",
        };
        string obj = Word(unchecked(-(1902922417)) ^ -1902992997);
        string endObj = Word(unchecked(1534115374 << 3) ^ -612047774);
        string reference = Word(-1046580420 ^ -1046567618);
        var pdf = new StringBuilder("%PDF-1.7\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Length; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 {obj}\n{objects[i].Replace(" R", " " + reference)}\n{endObj}\n");
        }
        for (int i = 0; i < objects.Length; i++)
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        pdf.Append("trailer\n<< /Root 1 0 R >>\n");
        int xref = pdf.Length;
        pdf.Append($"{Word(253858594 ^ -2024833641 ^ -2005940777)}\n0 {objects.Length + 1}\n0000000000 65535 {Word(1410695589 ^ 1410641809)}\n");
        foreach (int offset in offsets)
            pdf.Append($"{offset:D10} 00000 {Word(2039380640 >> 4 ^ 127519108)}\n");
        pdf.Append($"{Word(-682392722 ^ -682448734)}\n<< /Size {objects.Length + 1} /Root 1 0 {reference} /Info 4 0 {reference} >>\nstartxref\n{xref}\n%%EOF\n");
        return new MemoryStream(Encoding.ASCII.GetBytes(pdf.ToString()));
    }
}
