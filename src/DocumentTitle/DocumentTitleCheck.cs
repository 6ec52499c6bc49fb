/*
 * Warns when the trimmed document title is a Windows drive path or a Unix-style path, and counts a
 * pass for any other non-blank title; a missing or blank title gives neither result.
 */
using FENREZA.Matterhorn.Properties;
using System;
using System.Text.RegularExpressions;

namespace DocumentTitle
{
    class DocumentTitleCheck : CheckVisitors.PdfCheckBase
    {
        private static readonly Regex windowsDrivePathRegex = new Regex(@"^[a-zA-Z]:\\(((?![<>:""/\\|?*]).)+(?<![ .])\\)*((?![<>:""/\\|?*]).)*$", RegexOptions.CultureInvariant);
        /// <summary>
        /// Accepts only a lone slash or slash-separated segments of letters, digits, underscore and
        /// hyphen, so "/home/user/report" matches but "/home/report.pdf" does not, because a dot is
        /// not allowed.
        /// </summary>
        private static readonly Regex unixPathRegex = new Regex("^(\\/|(\\/[a-zA-Z_0-9-]+)+)$", RegexOptions.CultureInvariant);

        #region Overrides
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(182672);

        public override string Caption => Resources.CheckCaptionDocumentTitleIsNotGenerated;

        public override uint UAWeight => 1;

        #endregion Overrides

        public override void OnDocumentStart()
        {
            if (string.IsNullOrWhiteSpace(CurrentDocument.Title))
            {
                return;
            }

            string title = CurrentDocument.Title.Trim();

            // Check if the title is a file name
            if (windowsDrivePathRegex.IsMatch(title) || unixPathRegex.IsMatch(title))
            {
                AddWarning(Resources.CheckWarningDocumentTitleIsFilenameOrPath, -1, null, null);
            }
            else
            {
                IncrementPassed();
            }
        }
    }
}
