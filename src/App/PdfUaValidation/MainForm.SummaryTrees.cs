/*
 * Handles the form's three summary trees and the read-only edit boxes around them. A click or
 * Enter key on a tree row, or a click on one of two summary items, ends in ShowReport with that
 * tree's conformance standard (PdfUa, Wcag or Quality) and a record Id. Enter is turned into a
 * synthetic mouse event so that both paths share the same hit test in RaiseNodeClick. The shared
 * clickEnabled flag gates every row-driven report. Built-in context menus are suppressed or
 * replaced by a single copy command, Ctrl+C is intercepted for two edits, and Dispose releases the
 * summary items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AccessibilityChecker;
using ChoiceDialog;
using PAC;
using Summaries;

namespace App.PdfUaValidation
{
    using Keys = System.Windows.Forms.Keys;

    internal partial class MainForm : XtraForm
    {
        private void OnTreeGetStateImage(object sender, GetStateImageEventArgs e)
        {
            // The state image index is read from the node's cell in the column whose key comes
            // from the string lookup. The cast throws if that cell does not hold a boxed int.
            e.NodeImageIndex = (int)e.Node.GetValue(ResourceKeyProvider.StringLookup.GetMessage(25530));
        }
        
        private void OnTopSummaryItemClick(object sender, EventArgs e)
        {
            // Unlike row clicks, this handler skips the clickEnabled check and always opens the
            // report for the item's own Id.
            ShowReport(StructuralViewForm.ConformanceStandard.Wcag, detailSummaryItem.Id);
        }
        
        private void OnFooterSummaryItemClick(object sender, EventArgs e)
        {
            ShowReport(StructuralViewForm.ConformanceStandard.Quality, footerSummaryItem.Id);
        }
        
        private void OnSummaryTreePopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            // Setting Allow to false hides the tree's built-in context menu, so right-clicking a
            // row shows nothing.
            e.Allow = false;
        }
        
        private void OnEditPopupMenuShowing(object sender, DevExpress.XtraEditors.Events.PopupMenuShowingEventArgs e)
        {
            e.Cancel = true;
        }
        
        private void OnLayoutPopupMenuShowing(object sender, DevExpress.XtraLayout.PopupMenuShowingEventArgs e)
        {
            e.Allow = false;
        }
        
        private void AddCopyMenuItem(DXMenuItemCollection items, string text)
        {
            // Clearing first removes the editor's default items, leaving the copy command as the
            // only entry. The text is captured when the menu opens, not when the entry is chosen.
            items.Clear();
            items.Add(new CopyTextCommand(text));
        }
        
        private void OnTotalEditBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            AddCopyMenuItem(e.Menu.Items, creatorEdit.Text);
        }
        
        private void OnNoteEditBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            AddCopyMenuItem(e.Menu.Items, noteEdit.Text);
        }
        
        private void OnAmountEditBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            AddCopyMenuItem(e.Menu.Items, amountEdit.Text);
        }
        
        private void OnCountEditBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            AddCopyMenuItem(e.Menu.Items, countEdit.Text);
        }
        
        private void OnValueEditBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            AddCopyMenuItem(e.Menu.Items, authorEdit.Text);
        }
        
        private void OnNameEditBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            AddCopyMenuItem(e.Menu.Items, nameEdit.Text);
        }
        
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // This matches only Ctrl+C with no other modifiers; Ctrl+Shift+C, for example, passes
            // through to base.
            if(keyData == (Keys.C | Keys.Control))
            {
                if(creatorEdit.ContainsFocus)
                {
                    // Clipboard.SetText throws on null or empty text, hence the guard. The key is
                    // consumed either way, so an empty edit leaves the clipboard unchanged.
                    if(!string.IsNullOrEmpty(creatorEdit.Text)) Clipboard.SetText(creatorEdit.Text);
                    return true;
                }
                else if(noteEdit.ContainsFocus)
                {
                    if(!string.IsNullOrEmpty(noteEdit.Text)) Clipboard.SetText(noteEdit.Text);
                    return true;
                }
            }
            // Keys not handled above, and Ctrl+C in any other control, keep their normal
            // processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        
        private void OnSummaryTreeClick(object sender, EventArgs e)
        {
            RaiseNodeClick(e, errorTree, errorTreeSource, StructuralViewForm.ConformanceStandard.PdfUa);
        }
        
        private void OnDetailTreeEvent(object sender, EventArgs e)
        {
            RaiseNodeClick(e, detailTree, reportBinding, StructuralViewForm.ConformanceStandard.Wcag);
        }
        
        private void OnFooterTreeClick(object sender, EventArgs e)
        {
            RaiseNodeClick(e, footerTree, infoTreeSource, StructuralViewForm.ConformanceStandard.Quality);
        }
        
        private void OnSummaryTreeKeyDown(object sender, KeyEventArgs e)
        {
            RaiseNodeClickOnEnter(e, errorTree, errorTreeSource, StructuralViewForm.ConformanceStandard.PdfUa);
        }
        
        private void OnDetailTreeKeyDown(object sender, KeyEventArgs e)
        {
            RaiseNodeClickOnEnter(e, detailTree, reportBinding, StructuralViewForm.ConformanceStandard.Wcag);
        }
        
        private void OnFooterTreeKeyDown(object sender, KeyEventArgs e)
        {
            RaiseNodeClickOnEnter(e, footerTree, infoTreeSource, StructuralViewForm.ConformanceStandard.Quality);
        }
        
        private void RaiseNodeClickOnEnter(KeyEventArgs e, TreeList tree, SummaryRecords records, StructuralViewForm.ConformanceStandard standard)
        {
            // KeyData includes modifiers, so Shift+Enter or Ctrl+Enter do not open a report.
            if(e.KeyData != Keys.Return)
            {
                return;
            }
            TreeListNode node = tree.FocusedNode;
            if(node == null)
            {
                return;
            }
            // A point on the focused row is needed because RaiseNodeClick resolves the row by
            // hit-testing a location; the top-left corner of the row's data area lies inside a
            // row cell, so the hit test lands on that node.
            var rowInfo = tree.ViewInfo.RowsInfo[node];
            // With no view info for the focused row there is no point to hit-test, so Enter does
            // nothing.
            if(rowInfo == null)
            {
                return;
            }
            Rectangle reference = rowInfo.DataBounds;
            // No button and zero clicks are used because RaiseNodeClick reads only the location.
            MouseEventArgs args = new MouseEventArgs(MouseButtons.None, 0, reference.X, reference.Y, 0);
            RaiseNodeClick(args, tree, records, standard);
        }
        
        private void RaiseNodeClick(EventArgs e, TreeList tree, SummaryRecords records, StructuralViewForm.ConformanceStandard standard)
        {
            // While clickEnabled is false, row clicks and Enter on all three trees are ignored.
            if(!clickEnabled)
            {
                return;
            }
            System.Windows.Forms.MouseEventArgs args = e as System.Windows.Forms.MouseEventArgs;
            // A location is required for the hit test, so event args that are not mouse args end
            // here.
            if(args == null)
            {
                return;
            }
            TreeListHitInfo hit = tree.CalcHitInfo(args.Location);
            // Clicks on headers, indicators, buttons or empty space below the rows open no report.
            if(!hit.InRowCell)
            {
                return;
            }
            // The node's Id indexes the records collection, so node order must match the record
            // order. The record's own Id, not the node Id, is what ShowReport receives.
            SummaryRecord record = records[hit.Node.Id];
            ShowReport(standard, record.Id);
        }
        
        private void OnRefreshClick(object sender, EventArgs e)
        {
            using(OptionChoiceForm form = new OptionChoiceForm())
            {
                // The dialog is modal and its result is not read. The using block disposes the
                // form once it closes.
                form.ShowDialog();
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only on an explicit Dispose, not from the finalizer
            // path. Each field is checked for null so disposal works even if it was never created.
            if(disposing)
            {
                if(components is null)
                {
                }
                else
                {
                    components.Dispose();
                }
                if(errorIssues is null)
                {
                }
                else
                {
                    errorIssues.Dispose();
                }
                if(detailSummaryItem is null)
                {
                }
                else
                {
                    detailSummaryItem.Dispose();
                }
                if(footerSummaryItem is null)
                {
                }
                else
                {
                    footerSummaryItem.Dispose();
                }
            }
            // The base class disposes the form's controls after these objects.
            base.Dispose(disposing);
        }
    }
}
