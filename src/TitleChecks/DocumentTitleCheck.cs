namespace TitleChecks
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Warns when the document title looks machine-generated: it names a known producer, or it has
    /// the form of a Windows drive path.
    /// </summary>
    class DocumentTitleCheck : AccessibilityCheckBase
    {
        /// <summary>
        /// This pattern matches the product name anywhere in the title, with case-sensitive
        /// comparison.
        /// </summary>
        private static readonly Regex sProducerWordRegex = new Regex(@"(Muhimbi PDF Converter|TallComponents PDFRasterizer)", RegexOptions.CultureInvariant);
        /// <summary>
        /// This pattern needs a drive letter of either case, a colon and a backslash at the start, then
        /// folders with no reserved characters. For example "c:\docs\report" and "C:\docs\report"
        /// match, but "report" does not.
        /// </summary>
        private static readonly Regex sFilenameOrPathRegex = new Regex(@"^[a-zA-Z]:\\(?:[^\\/:*?""<>|\r\n]+\\)*[^\\/:*?""<>|\r\n]*$", RegexOptions.CultureInvariant);
        public override void OnDocumentStart()
        {
            // An empty or whitespace-only title produces neither a pass nor a fail here, so no
            // result is recorded for it.
            if (CurrentDocument.Title.IsNullOrWhitespace())
            {
                return;
            }
            // The extension is removed before matching, so the path pattern tests "c:\docs\report"
            // for the title "c:\docs\report.pdf".
            string stringWithoutExtension = CurrentDocument.Title.WithoutExtension();
            if (sProducerWordRegex.IsMatch(stringWithoutExtension) || sFilenameOrPathRegex.IsMatch(stringWithoutExtension))
            {
                // The -1 and the nulls mean this failure is reported for the whole document, not
                // for a single structure element.
                AddFailedCheck(FENREZA.Matterhorn.Properties.Resources.CheckWarningDocumentTitleIsFilenameOrPath, -1, null, null);
                // This return keeps one document from getting both a fail and a pass.
                return;
            }
            AddPassedCheck();
        }

        public override string Id
        {
            get
            {
                return "PDFUA1_CHECK_TITLE_NOT_FILENAME_OR_PATH";
            }
        }

        public override string Caption
        {
            get
            {
                return FENREZA.Matterhorn.Properties.Resources.CheckCaptionDocumentTitleIsNotGenerated;
            }
        }

        public override uint UAWeight => 1;
    }
}
