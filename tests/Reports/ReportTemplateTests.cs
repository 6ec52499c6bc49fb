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
using FontFile;
using GlyphSubsetting;
using OpenTypeFonts;
using OutlineModel;
using PAC.Properties;
using ParentTrees;
using PdfReport;
using ResourceKeyProvider;
using PdfFiles;
using Xunit;

namespace Tests.Reports;

public class ReportTemplateTests
{
    private static string Hex(string text) => "<" + string.Concat(Encoding.ASCII.GetBytes(text).Select(b => b.ToString("X2"))) + ">";

    // Opens a template the program ships as SaveReports does: over a chunked copy of its bytes.
    private static IPdfFile OpenTemplate(byte[] template)
    {
        var buffer = new ChunkedByteArray(template.LongLength);
        ChunkedByteArray.CopyFrom(template, 0, buffer, 0L, template.Length);
        return PageDocument.OpenStream(new ByteBuffer(buffer));
    }

    private static object Call(MainForm form, string name, params object[] args) =>
        typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

    // The PDF/UA template is given the language, title and creation date the report sets,
    // a row's value is written in the row's element with a subset of a report font beside the
    // program, the other languages' sections are removed, and the report is written to a file.
    [Fact]
    public void ReportIsWrittenFromATemplate()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        var form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        try
        {
            using (IPdfFile report = OpenTemplate(Resources.PAC_report_PDF_UA_2023))
            using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringLookup.GetMessage(26264))))
            using (var font = new OpenTypeFont(new FontReader(file)))
            {
                report.GetCatalog().Lang = "de-DE";
                report.GetCatalog().Info.CreationDate = new DateTimeOffset(2024, 5, 6, 7, 8, 9, TimeSpan.Zero);
                report.GetCatalog().Info.Title = "Report of a small document";
                var rows = new[] { (StringLookup.GetMessage(26772), "small.pdf", false, 0) };
                var characters = new SortedSet<GlyphSubsetter.GlyphMapping>(new GlyphSubsetter.GlyphMappingComparer());
                Call(form, "CollectCharacters", characters, font, new[] { "small.pdf" });
                ConstraintHost page = report.Pages[0].GetOwner();
                Call(form, "ApplyLabelValues", rows, report.GetCatalog().GetStructureTree(), page, GlyphSubsetter.CreateSubset(font, characters));
                Call(form, "RemoveLanguageSections", report.GetCatalog().GetStructureTree(), page, true);
                report.Save(path);
            }
            string written = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF-", written);
            // The writer gives text strings in hex.
            Assert.Contains(Hex("Report of a small document"), written);
            Assert.Contains(Hex("de-DE"), written);
            Assert.Contains(Hex("D:20240506070809Z"), written);
            // Shown text is a string before the text-showing operator (a placeholder as well).
            string tj = StringLookup.GetMessage(-1859469589 << 5 ^ 626426108);
            Assert.Contains("(small.pdf)" + tj, written);
            Assert.DoesNotContain("(" + StringLookup.GetMessage(25596) + ")" + tj, written);
            Assert.Contains("(" + StringLookup.GetMessage(26004) + ")" + tj, written);
        }
        finally
        {
            File.Delete(path);
        }
    }

    // The WCAG report's outline, the heading entry, open on its three section entries.
    [Fact]
    public void ReportOutlineHasTheHeadingAndItsThreeSections()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        var form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        try
        {
            using (IPdfFile report = OpenTemplate(Resources.PAC_report_WCAG_2023))
            {
                Call(form, "BuildOutline", report.GetCatalog(), true);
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
