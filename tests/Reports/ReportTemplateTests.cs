using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using App.PdfUaValidation;
using Buffers;
using Crypto.Core;
using OutlineModel;
using PAC.Properties;
using PdfReport;
using YwM3BDvj1rkiBmEhBMN;
using Xunit;

namespace Tests.Reports;

public class ReportTemplateTests
{
    private static string Hex(string text) => "<" + string.Concat(Encoding.ASCII.GetBytes(text).Select(b => b.ToString("X2"))) + ">";

    // Opens a template as SaveReports does: over a chunked copy of its bytes.
    private static IPdfFile OpenTemplate()
    {
        byte[] template = TaggedPdf.Build(true, ("Result", null));
        var buffer = new ChunkedByteArray(template.LongLength);
        ChunkedByteArray.CopyFrom(template, 0, buffer, 0L, template.Length);
        return PageDocument.OpenStream(new ByteBuffer(buffer));
    }

    // Jobs 4 and 5: a report is opened from a one-page tagged template, given the language, title
    // and creation date the report sets, and written to a file.
    [Fact]
    public void ReportIsWrittenFromATemplate()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        try
        {
            using (IPdfFile report = OpenTemplate())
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

    // The report's outline: the heading entry, open on its three section entries.
    [Fact]
    public void ReportOutlineHasTheHeadingAndItsThreeSections()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        var form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        try
        {
            using (IPdfFile report = OpenTemplate())
            {
                typeof(MainForm).GetMethod("BuildOutline", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { report.GetCatalog(), true });
                OutlineNode heading = report.GetCatalog().Outlines.First;
                Assert.Equal(Resources.Template_H1_PAC_Test_Report_Outline_Prefix + Resources.Template_H1_PAC_Test_Report, heading.Title);
                Assert.Null(heading.Next);
                var sections = new List<string>();
                for (OutlineNode node = heading.First; node != null; node = node.Next)
                {
                    sections.Add(node.Title);
                }
                Assert.Equal(new[] { Resources.Template_H2_Document, Resources.Template_H2_Result, Resources.Template_H2_About_PAC }, sections);
                // Open, the heading shows its sections: four visible entries.
                Assert.Equal(4, report.GetCatalog().Outlines.Count);
                report.Save(path);
            }
            string written = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            Assert.Contains("/Outlines", written);
            Assert.Contains(Hex(Resources.Template_H2_About_PAC), written);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
