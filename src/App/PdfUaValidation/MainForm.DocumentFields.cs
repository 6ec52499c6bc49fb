/*
 * Fills and resets the main window's document summary: it rebuilds the three result trees, clears
 * and hides the metadata fields, and sets which buttons are enabled. The Read* helpers take their
 * values from the opened page document and paint a field red when a value is missing, so
 * ResetControlStates should run first to return those fields to grey. The report and structural
 * view buttons open modal dialogs over the same issue collections and documents, and each dialog
 * is disposed once it closes. The structural view opens the page document from filePath on first
 * use and keeps it for later clicks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace App.PdfUaValidation
{
    internal partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        void ResetControlStates(bool clear = false)
        {
            // With the default argument the file path and logo are forgotten as well; passing true
            // keeps them, shows the loading panel and turns off dropping, the report button and
            // the structural view button.
            if (false == clear)
            {
                filePath = null;
                pictureLogo.Image = null;
            }
            // The tree depths 2, 2 and 1 match the levels ShowReport passes for the selected
            // standard.
            errorTreeSource = new Summaries.SummaryRecords(errorIssues, 2);
            this.errorTree.DataSource = errorTreeSource;
            reportBinding = new Summaries.SummaryRecords(detailSummaryItem, 2);
            this.detailTree.DataSource = reportBinding;
            infoTreeSource = new Summaries.SummaryRecords(footerSummaryItem, 1);
            this.footerTree.DataSource = infoTreeSource;
            this.errorsGroup.CaptionImageOptions.Image = null;
            this.fileSizeItem.Visibility = LayoutVisibility.Never;
            this.groupTags.CaptionImageOptions.Image = null;
            this.pathCaptionItem.Visibility = LayoutVisibility.Never;
            this.groupDetails.CaptionImageOptions.Image = null;
            this.itemDetails.Visibility = LayoutVisibility.Never;
            this.loadingPanel.Visible = clear;
            this.buttonExpandAll.Enabled = false;
            this.buttonCollapseAll.Enabled = false;
            this.noteEdit.Text = String.Empty;
            this.noteEdit.Visible = false;
            // The grey undoes the red (209, 65, 41) that ReadTitle sets when the title is missing;
            // amountEdit and authorEdit below are reset the same way for ReadLanguage and
            // ReadTagsCount.
            this.creatorEdit.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.creatorEdit.Text = String.Empty;
            this.creatorEdit.ToolTip = String.Empty;
            this.creatorEdit.Visible = false;
            this.amountEdit.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.amountEdit.Text = String.Empty;
            this.amountEdit.ToolTip = String.Empty;
            this.amountEdit.Visible = false;
            this.countEdit.Text = String.Empty;
            this.countEdit.Visible = false;
            this.nameEdit.Text = String.Empty;
            this.nameEdit.Visible = false;
            this.authorEdit.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.authorEdit.Text = String.Empty;
            this.authorEdit.Visible = false;
            this.AllowDrop = !clear;
            this.ButtonReport.Enabled = !clear;
            this.buttonCancel.Enabled = false;
            this.buttonPrevious.Enabled = false;
            this.buttonNext.Enabled = false;
            this.buttonSave.Enabled = false;
            this.buttonSearch.Enabled = false;
            this.buttonHelp.Enabled = false;
            this.buttonClose.Enabled = false;
            this.buttonExport.Enabled = false;
            this.buttonPaste.Enabled = false;
            this.buttonOpen.Enabled = false;
            this.buttonPrint.Enabled = false;
            this.buttonCopy.Enabled = false;
            this.buttonRefresh.Enabled = false;
            this.buttonStructuralView.Enabled = !clear;
        }

        /// <summary>
        /// Needs document2 to be open already. When there is no structure tree, authorEdit turns
        /// red and the no-tags text is returned instead of a number.
        /// </summary>
        string ReadTagsCount()
        {
            if (document2.GetCatalog().GetStructureTree() != null)
            {
                int c = CountTags(document2.GetCatalog().GetStructureTree().Kids);
                return c.ToString(CultureInfo.CurrentCulture);
            }
            this.authorEdit.ForeColor = System.Drawing.Color.FromArgb(209, 65, 41);
            return PAC.Properties.Resources.MainForm_ReadTagsCount__no_tags_;
        }

        /// <summary>
        /// Counts only grouping kids, at every depth; a kid that is not grouping is skipped along
        /// with anything under it. Example: two grouping kids at the top, one of which holds a
        /// single grouping kid, gives 1 + (1 + 1) = 3.
        /// </summary>
        int CountTags(StructureKidCollections.IKidCollection kids)
        {
            int n = 0;
            foreach (StructureKids.StructureKid k in kids)
            {
                if (k.IsGrouping())
                {
                    global::Tagging.TaggedElement _elem = (global::Tagging.TaggedElement)k;
                    n += CountTags(_elem.Kids);
                    ++n;
                }
            }
            return n;
        }

        /// <summary>
        /// Picks the largest unit under which the size is still below 1024, using integer division,
        /// so the result is truncated. Example: 1536 bytes falls in the second branch and gives
        /// 1536 / 1024 = 1, followed by that unit's suffix.
        /// </summary>
        string ReadFileSize()
        {
            long flen = new FileInfo(filePath).Length;
            string fsize;
            if (flen < 1024)
            {
                // The unit suffix for each branch comes from the string lookup by key rather than
                // from a literal.
                fsize = flen + ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863445285);
            }
            else if (flen < 1024 * 1024)
            {
                fsize = (flen / 1024) + ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66028851);
            }
            else if (flen < 1024 * 1024 * 1024)
            {
                fsize = (flen / 1024 / 1024) + ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630152896);
            }
            else
            {
                // Sizes of 1024^3 bytes and above are always shown in this largest unit, however
                // big they get.
                fsize = (flen / 1024 / 1024 / 1024) + ResourceKeyProvider.StringLookup.GetMessage(-751518312 ^ -371811986 ^ 987908078);
            }
            return fsize;
        }

        string ReadPageCount()
        {
            int pageCount = document2.Pages.Count;
            // Uses the parameterless ToString, which formats with the current culture.
            return pageCount.ToString();
        }

        /// <summary>
        /// Treats an empty language the same as a failure to read the catalog: in both cases
        /// amountEdit turns red and the no-language text is returned.
        /// </summary>
        string ReadLanguage()
        {
            try
            {
                DocumentAccess.IDocumentAccess _catalog = document2.GetCatalog();
                if (!String.IsNullOrEmpty(_catalog.Lang))
                {
                    return _catalog.Lang;
                }
                this.amountEdit.ForeColor = System.Drawing.Color.FromArgb(209, 65, 41);
                return PAC.Properties.Resources.MainForm_ReadLanguage__no_language_;
            }
            catch (Exception)
            {
                this.amountEdit.ForeColor = System.Drawing.Color.FromArgb(209, 65, 41);
                return PAC.Properties.Resources.MainForm_ReadLanguage__no_language_;
            }
        }

        /// <summary>
        /// As in ReadLanguage, an empty title and any exception both give the red no-title text in
        /// creatorEdit.
        /// </summary>
        string ReadTitle()
        {
            try
            {
                if (String.IsNullOrEmpty(document2.Title))
                {
                    this.creatorEdit.ForeColor = System.Drawing.Color.FromArgb(209, 65, 41);
                    return PAC.Properties.Resources.MainForm_ReadTitle__no_title_;
                }
                return document2.Title;
            }
            catch (Exception)
            {
                this.creatorEdit.ForeColor = System.Drawing.Color.FromArgb(209, 65, 41);
                return PAC.Properties.Resources.MainForm_ReadTitle__no_title_;
            }
        }

        /// <summary>
        /// The dialog gets all three issue collections; only the one matching the chosen standard
        /// gets a nonzero level (2, 2 or 1), and the others get 0. selectedId says which entry to
        /// select first.
        /// </summary>
        void ShowReport(AccessibilityChecker.StructuralViewForm.ConformanceStandard standard, string selectedId)
        {
            AccessibilityChecker.StructuralViewForm dlg = new AccessibilityChecker.StructuralViewForm(
                new[]
                {
                    (errorIssues, AccessibilityChecker.StructuralViewForm.ConformanceStandard.PdfUa, standard == AccessibilityChecker.StructuralViewForm.ConformanceStandard.PdfUa ? 2 : 0),
                    (detailSummaryItem, AccessibilityChecker.StructuralViewForm.ConformanceStandard.Wcag, standard == AccessibilityChecker.StructuralViewForm.ConformanceStandard.Wcag ? 2 : 0),
                    (footerSummaryItem, AccessibilityChecker.StructuralViewForm.ConformanceStandard.Quality, standard == AccessibilityChecker.StructuralViewForm.ConformanceStandard.Quality ? 1 : 0)
                },
                exceptions,
                document,
                selectedId);
            try
            {
                // The caption is the report caption resource followed by the bare file name,
                // without its folder.
                dlg.Text = PAC.Properties.Resources.WindowCaptionReport + Path.GetFileName(filePath);
                dlg.ShowDialog(this);
            }
            finally
            {
                // Disposing in finally frees the dialog even when ShowDialog throws.
                if (dlg != null)
                {
                    ((IDisposable)dlg).Dispose();
                }
            }
        }

        void OnReportButtonClick(object sender, EventArgs e)
        {
            // The report button always opens on the PDF/UA standard, with errorIssues selected.
            ShowReport(AccessibilityChecker.StructuralViewForm.ConformanceStandard.PdfUa, errorIssues.Id);
        }

        void OnStructuralViewClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The page document is opened only on the first click and then reused, so the file
                // is parsed once.
                if (document2 == null)
                {
                    document2 = PdfReport.PageDocument.OpenFile(filePath);
                }
            }
            catch (App.Errors.PageException)
            {
                // A document that fails to parse is disposed and cleared, so the next click tries
                // to open the file again.
                if (document2 != null)
                {
                    ((IDisposable)document2).Dispose();
                }
                document2 = null;
                MessageBox.Show(this,
                    PAC.Properties.Resources.MainForm_buttonStructuralView_Click_PDF_not_parsable_,
                    PAC.Properties.Resources.MainForm_buttonStructuralView_Click_Parsing_Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.Arrow;
            // Nothing further is done without a document; the structural view needs both the page
            // document and the document field.
            if (document2 == null)
            {
                return;
            }

            App.DocumentStructure.StructuralViewForm _dlg = new App.DocumentStructure.StructuralViewForm(document2, document);
            try
            {
                _dlg.Text = PAC.Properties.Resources.WindowCaptionStructuralView + Path.GetFileName(filePath);
                _dlg.ShowDialog(this);
            }
            finally
            {
                if (_dlg != null)
                {
                    ((IDisposable)_dlg).Dispose();
                }
            }
        }

        void OnDragEnter(object sender, DragEventArgs e)
        {
            // While dropping is turned off the effect is left as it was and the drag is not
            // accepted here.
            if (!this.AllowDrop)
            {
                return;
            }
            // Only file-list data is accepted, and then as a copy; any other kind of drag data
            // gets no effect.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }
    }
}
