/*
 * Builds a PDF test report from a template bundled in the resources and opens it after saving.
 * SaveReports picks either the WCAG or the PDF/UA template and fills in its metadata. For each of
 * four text groups it loads a font file from the executable's folder and makes a subset holding
 * only the glyphs that group uses. It then writes the texts, adds a page snapshot and a status
 * stamp as annotations, trims the language sections and builds the outline before saving.
 * TruncateText shortens a string to a maximum length around an ellipsis.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfReport;
using Crypto.Core;
using DevExpress.XtraEditors;
using FontFile;
using GlyphSubsetting;
using Buffers;
using OpenTypeFonts;
using PAC.Properties;

#endregion

namespace App.PdfUaValidation
{
    internal partial class MainForm : XtraForm
    {
        /// <summary>
        /// The wcag flag chooses the template, the default file name, the source of the severity
        /// and the language trimming. Each tuple list is drawn onto the template's first page
        /// through ApplyLabelValues, using the font subset built from that list's own Item2 texts.
        /// </summary>
        private void SaveReports(bool wcag,
            IReadOnlyCollection<(string, string, bool, int)> headings,
            IReadOnlyCollection<(string, string, bool, int)> labels,
            IReadOnlyCollection<(string, string, bool, int)> descriptions,
            IReadOnlyCollection<(string, string, bool, int)> titles)
        {
            var name = Path.GetFileNameWithoutExtension(filePath);
            var t = Path.GetDirectoryName(filePath);
            saveFileDialog.InitialDirectory = t;
            // The suggested name is the analysed file's base name plus a resource suffix that
            // differs for WCAG and PDF/UA reports.
            saveFileDialog.FileName = name + (wcag
                ? ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146631553)
                : ResourceKeyProvider.StringLookup.GetMessage(-1902922417 ^ -1902915397));
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            var r = wcag ? Resources.PAC_report_WCAG_2023 : Resources.PAC_report_PDF_UA_2023;
            // The template bytes are copied into a ChunkedByteArray sized by LongLength so that
            // PageDocument can read them through a ByteBuffer.
            var buffer = new ChunkedByteArray(r.LongLength);
            ChunkedByteArray.CopyFrom(r, 0, buffer, 0L, r.Length);
            var document = PageDocument.OpenStream(new ByteBuffer(buffer));
            // All later drawing, snapshots and stamps target this owner of page 0, so the template
            // is expected to have at least one page.
            var page = document.Pages[0].GetOwner();
            // The structure tree root is shared by ApplyLabelValues and RemoveLanguageSections,
            // which change tagged content through it.
            var o = document.GetCatalog().GetStructureTree();
            document.GetCatalog().Lang = Resources.Template_Language;
            document.GetCatalog().Info.CreationDate = DateTimeOffset.Now;
            document.GetCatalog().Info.Title =
                Resources.Template_H1_PAC_Test_Report_Outline_Prefix + Resources.Template_H1_PAC_Test_Report;
            document.GetCatalog().Info.Creator = Resources.Template_Creator;
            document.GetCatalog().Info.Producer = Resources.Template_Producer;
            var dir = Path.GetDirectoryName(Application.ExecutablePath);
            // GetDirectoryName returns null for a root path. Returning here drops the opened
            // template without saving anything.
            if (dir == null)
            {
                MessageBox.Show(Resources.MainForm_DirectoryNull);
                return;
            }

            // With using var, the font streams and fonts stay open until the method ends, which
            // covers subsetting, drawing and saving.
            using var fileStream = File.OpenRead(Path.Combine(dir,
                ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410721771)));
            using var font = new OpenTypeFont(new FontReader(fileStream));
            // The comparer makes the SortedSet drop duplicate mappings, so a character used many
            // times is collected once.
            var characters = new SortedSet<GlyphSubsetter.GlyphMapping>(
                new GlyphSubsetter.GlyphMappingComparer());
            // Item2 of each tuple is scanned for characters: it is the text that ApplyLabelValues
            // draws with this subset.
            CollectCharacters(characters, font,
                (from u in headings
                    select u.Item2).ToArray());
            var subset = GlyphSubsetter.CreateSubset(font, characters);

            using var fileStream2 = File.OpenRead(Path.Combine(dir,
                ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947577021)));
            using var font2 = new OpenTypeFont(new FontReader(fileStream2));
            var characters2 = new SortedSet<GlyphSubsetter.GlyphMapping>(
                new GlyphSubsetter.GlyphMappingComparer());
            CollectCharacters(characters2, font2,
                (from u in descriptions
                    select u.Item2).ToArray());
            var subset2 = GlyphSubsetter.CreateSubset(font2, characters2);

            using var fileStream3 = File.OpenRead(Path.Combine(dir,
                ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3806779)));
            using var font3 = new OpenTypeFont(new FontReader(fileStream3));
            var characters3 = new SortedSet<GlyphSubsetter.GlyphMapping>(
                new GlyphSubsetter.GlyphMappingComparer());
            CollectCharacters(characters3, font3,
                (from u in labels
                    select u.Item2).ToArray());
            var subset3 = GlyphSubsetter.CreateSubset(font3, characters3);

            using var fileStream4 = File.OpenRead(Path.Combine(dir,
                ResourceKeyProvider.StringLookup.GetMessage((-882225382 + -308846967) ^ -1191064913)));
            using var font4 = new OpenTypeFont(new FontReader(fileStream4));
            var characters4 = new SortedSet<GlyphSubsetter.GlyphMapping>(
                new GlyphSubsetter.GlyphMappingComparer());
            CollectCharacters(characters4, font4,
                (from u in titles
                    select u.Item2).ToArray());
            var subset4 = GlyphSubsetter.CreateSubset(font4, characters4);

            // Each collection must go with the subset built from its own texts: headings/font,
            // descriptions/font2, labels/font3, titles/font4. A mismatched pair would leave glyphs
            // missing from the embedded font.
            ApplyLabelValues(headings, o, page, subset);
            ApplyLabelValues(descriptions, o, page, subset2);
            ApplyLabelValues(labels, o, page, subset3);
            ApplyLabelValues(titles, o, page, subset4);
            var image = RenderPageSnapshot(page, wcag);
            AddAnnotationToNode(ResourceKeyProvider.StringLookup.GetMessage(2049894217 - 1188222874 ^ 861694181),
                document, page, image, Resources.Template_Document_Preview_Alt_Text);
            var stamp = RenderStatusStamp(page, wcag ? detailSummaryItem.Severity : errorIssues.Severity, wcag);
            AddAnnotationToNode(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743857229),
                document, page, stamp,
                GetCheckStatusText(wcag ? detailSummaryItem.Severity : errorIssues.Severity));
            // The third argument is the inverse of wcag.
            RemoveLanguageSections(o, page, !wcag);
            BuildOutline(document.GetCatalog(), wcag);

            // If saving fails, only a message is shown and the method returns before trying to
            // open the file.
            try
            {
                document.Save(saveFileDialog.FileName);
                document.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(Resources.CouldnTSavePDFReportNNExceptionMessage, ex.Message),
                    Resources.MainForm_buttonPdfReport_Click_Error);
                return;
            }

            // The report is already on disk here, so a failure to launch it only produces a
            // message.
            try
            {
                Process.Start(saveFileDialog.FileName);
            }
            catch (Exception ex2)
            {
                MessageBox.Show(
                    string.Format(Resources.CouldnTOpenPDFReportNNExceptionMessage, ex2.Message),
                    Resources.MainForm_buttonPdfReport_Click_Error);
            }
        }

        /// <summary>
        /// Returns a unchanged when it fits in b characters. Otherwise it keeps a head, an ellipsis
        /// and a tail of num characters. When c is set and a contains a dot, the tail also keeps
        /// the text from the last dot on. Example: "annual_financial_report.pdf" (27 chars), b=20,
        /// c=true. The last dot is at 23, so num = 6 + 4 = 10 and num2 = 20 - 10 - 1 = 9. The
        /// result is "annual_fi…report.pdf", which is 20 chars.
        /// </summary>
        private string TruncateText(string a, int b, bool c)
        {
            if (a.Length <= b)
            {
                return a;
            }

            var num = 6;
            if (c && a.Contains('.'))
            {
                num += a.Length - a.LastIndexOf('.');
            }

            // Math.Max keeps the head length from going negative when b is small. In that case the
            // result is longer than b.
            var num2 = Math.Max(0, b - num - 1);
            return a.Substring(0, num2) + "…" + a.Substring(a.Length - num);
        }
    }
}
