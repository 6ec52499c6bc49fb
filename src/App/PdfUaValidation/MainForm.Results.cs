/*
 * Copies the severities and counts of three result sources into three bound record lists as the
 * sources report updates, and refreshes the bound controls at most once per 100 ms. When a run
 * ends, ShowFinalStatus does a last full sync and refresh, collects termination exceptions,
 * detaches the update handlers and sets each group's caption text and icon from its source's
 * overall severity. The rest handles opening a PDF through a file dialog or Ctrl+O, reloading the
 * current file with F5, and a menu item that copies a stored string to the clipboard.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using PAC.Common;
using PAC.Common.Extensions;
using PAC.Properties;
using PAC.Validation;
using Summaries;

namespace App.PdfUaValidation
{
    using Keys = System.Windows.Forms.Keys;

    internal partial class MainForm
    {
        /// <summary>
        /// Each source feeds one record list, as the detaching in ShowFinalStatus shows:
        /// errorIssues syncs errorTreeSource, detailSummaryItem syncs reportBinding, and
        /// footerSummaryItem syncs infoTreeSource.
        /// </summary>
        private void OnPdfUaUpdated(object sender, EventArgs e) => SyncRecords(errorTreeSource);
        private void OnWcag2Updated(object sender, EventArgs e) => SyncRecords(reportBinding);
        private void OnQualityUpdated(object sender, EventArgs e) => SyncRecords(infoTreeSource);

        private void SyncRecords(SummaryRecords records)
        {
            // Records and flattened nodes are paired by position, so the i-th record must describe
            // the i-th node in GetFlattenedNodes order.
            for (var i = 0; i < records.Count; i++)
            {
                var summaryBlock = records.GetFlattenedNodes().ElementAt(i);
                var record = records[i];
                // Severity maps to a state code: Passed 10, Warned 0, Incomplete 2, Failed 1,
                // Terminated 11; a set none of whose checks applied (NotApplicable) shows as Passed,
                // as in the results in detail. Any other severity throws, so a new CheckSeverity
                // member needs a case here.
                record.RecordState = summaryBlock.Severity switch
                {
                    CheckSeverity.Passed or CheckSeverity.NotApplicable => 10,
                    CheckSeverity.Warned => 0,
                    CheckSeverity.Incomplete => 2,
                    CheckSeverity.Failed => 1,
                    CheckSeverity.Terminated => 11,
                    _ => throw new ArgumentOutOfRangeException()
                };
                // Counts are copied as the node holds them, so each bound row shows that node's
                // own totals.
                record.PassedCount = summaryBlock.PassedCount;
                record.WarnedCount = summaryBlock.WarnedCount;
                record.FailedCount = summaryBlock.FailedCount;
            }
            // This refresh can be skipped by the throttle; ShowFinalStatus resets all bindings
            // unconditionally so nothing skipped stays hidden.
            RefreshBindingsThrottled();
        }

        private void RefreshBindingsThrottled()
        {
            // Example: with lastRefreshTime at 5000, an update at tick 5080 gives 80 and is
            // skipped, while one at 5100 gives 100 and refreshes all three lists.
            if (Environment.TickCount - lastRefreshTime >= 100)
            {
                errorTreeSource.ResetBindings();
                reportBinding.ResetBindings();
                infoTreeSource.ResetBindings();
                // The stamp is taken after the resets, so time spent resetting counts toward the
                // next 100 ms window.
                lastRefreshTime = Environment.TickCount;
            }
        }

        private void ShowFinalStatus()
        {
            SyncRecords(errorTreeSource);
            SyncRecords(reportBinding);
            SyncRecords(infoTreeSource);
            // These resets bypass the throttle, so updates dropped within the last 100 ms still
            // reach the controls.
            errorTreeSource.ResetBindings();
            reportBinding.ResetBindings();
            infoTreeSource.ResetBindings();
            // Terminations from all three sources are appended to exceptions in source order:
            // errorIssues, then detailSummaryItem, then footerSummaryItem.
            var terminations = errorIssues.Terminations
                .Concat(detailSummaryItem.Terminations)
                .Concat(footerSummaryItem.Terminations);
            foreach (var exc in terminations) exceptions.Add(exc);
            // Detaching here keeps any later Updated event from syncing records after the final
            // state has been shown.
            errorIssues.Updated -= OnPdfUaUpdated;
            detailSummaryItem.Updated -= OnWcag2Updated;
            footerSummaryItem.Updated -= OnQualityUpdated;
            allIssues?.Dispose();
            // After a cancellation the cleanup above still runs, but the captions and icons keep
            // whatever they showed before.
            if (cancellation is { IsCancellationRequested: true }) return;
            // Warned gets the same text and check icon as Passed at this level; any severity not
            // listed throws.
            var (pdf_uaSummaryText, pdf_uaSummaryIcon) = errorIssues.Severity switch
            {
                CheckSeverity.Passed or CheckSeverity.Warned => (
                    Resources.ExecutionContext_CheckCompleted_All_automatically_checkable_PDF_UA_requirements_are_met_,
                    Resources.check_on_grey),
                CheckSeverity.Incomplete => (
                    Resources.ExecutionContext_CheckCompleted_It_s_possible_that_some_PDF_UA_requirements_aren_t_met_,
                    Resources.sign_warning_on_grey),
                CheckSeverity.Failed => (
                    Resources.ExecutionContext_CheckCompleted_This_PDF_file_is_not_PDF_UA_compliant_,
                    Resources.delete1),
                CheckSeverity.Terminated => (
                    Resources.ExecutionContext_CheckTerminated,
                    Resources.exception.Colorize()),
                _ => throw new ArgumentOutOfRangeException()
            };
            // The PDF/UA summary is shown in fileSizeCaption, with its icon on errorsGroup.
            fileSizeCaption.Text = pdf_uaSummaryText;
            errorsGroup.CaptionImageOptions.SvgImage = pdf_uaSummaryIcon;
            var (wcag2SummaryText, wcag2SummaryIcon) = detailSummaryItem.Severity switch
            {
                CheckSeverity.Passed or CheckSeverity.Warned => (
                    Resources.ExecutionContext_CheckCompleted_WCAG2_Passed,
                    Resources.check_on_grey),
                CheckSeverity.Incomplete => (
                    Resources.ExecutionContext_CheckCompleted_WCAG2_Warned,
                    Resources.sign_warning_on_grey),
                CheckSeverity.Failed => (
                    Resources.ExecutionContext_CheckCompleted_WCAG2_Failed,
                    Resources.delete1),
                CheckSeverity.Terminated => (
                    Resources.ExecutionContext_CheckTerminated,
                    Resources.exception.Colorize()),
                _ => throw new ArgumentOutOfRangeException()
            };
            // The WCAG2 summary is shown in pathCaption, with its icon on groupTags.
            pathCaption.Text = wcag2SummaryText;
            groupTags.CaptionImageOptions.SvgImage = wcag2SummaryIcon;
            var (qualitySummaryText, qualitySummaryIcon) = footerSummaryItem.Severity switch
            {
                CheckSeverity.Passed or CheckSeverity.Warned => (
                    Resources.ExecutionContext_CheckCompleted_Quality_Passed,
                    Resources.check_on_grey),
                CheckSeverity.Incomplete => (
                    Resources.ExecutionContext_CheckCompleted_Quality_Warned,
                    Resources.sign_warning_on_grey),
                CheckSeverity.Failed => (
                    Resources.ExecutionContext_CheckCompleted_Quality_Failed,
                    Resources.delete1),
                CheckSeverity.Terminated => (
                    Resources.ExecutionContext_CheckTerminated,
                    Resources.exception.Colorize()),
                _ => throw new ArgumentOutOfRangeException()
            };
            // The quality summary goes to detailsCaption and groupDetails.
            detailsCaption.Text = qualitySummaryText;
            groupDetails.CaptionImageOptions.SvgImage = qualitySummaryIcon;
        }

        /// <summary>
        /// A context-menu item under the copy caption that places the string given at construction
        /// on the clipboard when clicked.
        /// </summary>
        private class CopyTextCommand : DXMenuItem
        {
            private readonly string link;

            public CopyTextCommand(string link) : base(Resources.CopyDXMenuItemCaption)
            {
                this.link = link;
            }

            protected override void OnClick() => Clipboard.SetText(link);
        }

        private async void OpenPdfAsync(object sender, EventArgs e)
        {
            // The dialog is owned by the form; anything but OK leaves the current document loaded.
            if (openPdfDialog.ShowDialog(this) != DialogResult.OK) return;
            // Loads with false as the second argument, where the F5 reload passes true for the
            // current file.
            await LoadDocumentAsync(openPdfDialog.FileName, false);
        }

        private async void ProcessKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.O:
                {
                    // Ctrl+O is ignored while ButtonReport is disabled; OpenPdfAsync is async
                    // void, so it is started but not awaited here.
                    if (!e.Control || !ButtonReport.Enabled) break;
                    OpenPdfAsync(null, EventArgs.Empty);
                    break;
                }
                case Keys.F5:
                {
                    // F5 needs no modifier and does nothing until a file path has been set.
                    if (filePath == null) break;
                    await LoadDocumentAsync(filePath, true);
                    break;
                }
            }
        }
    }
}
