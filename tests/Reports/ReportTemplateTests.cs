using System;
using System.IO;
using System.Linq;
using System.Text;
using Buffers;
using Crypto.Core;
using PdfReport;
using YwM3BDvj1rkiBmEhBMN;
using Xunit;

namespace Tests.Reports;

public class ReportTemplateTests
{
    private static string Hex(string text) => "<" + string.Concat(Encoding.ASCII.GetBytes(text).Select(b => b.ToString("X2"))) + ">";

    // Jobs 4 and 5: a report is opened from a one-page tagged template over a chunked copy of its
    // bytes, given the language, title and creation date the report sets, and written to a file.
    [Fact]
    public void ReportIsWrittenFromATemplate()
    {
        byte[] template = TaggedPdf.Build(true, ("Result", null));
        var buffer = new ChunkedByteArray(template.LongLength);
        ChunkedByteArray.CopyFrom(template, 0, buffer, 0L, template.Length);
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        try
        {
            using (IPdfFile report = PageDocument.OpenStream(new ByteBuffer(buffer)))
            {
                report.GetCatalog().Lang = "de-DE";
                report.GetCatalog().Info.CreationDate = new DateTimeOffset(2024, 5, 6, 7, 8, 9, TimeSpan.Zero);
                report.GetCatalog().Info.Title = "Report of a small document";
                report.Save(path);
            }
            string written = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF-", written);
            // The writer gives text strings in hex.
            Assert.Contains(Hex("Report of a small document"), written);
            Assert.Contains(Hex("de-DE"), written);
            Assert.Contains(Hex("D:20240506070809Z"), written);
            Assert.Contains("(Result)", written);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
