/*
 * Adds tree-list entries for the artifact marked-content sections of a PDF content container,
 * labelling each with text gathered from its descendants. Marked content that has no element in
 * the document's structure tree is searched recursively for further artifacts. Escape closes the
 * form, and disposing releases its components.
 */
namespace App.DocumentStructure
{
    using PdfFiles;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using TallComponents.PDF;
    using System.Text;
    using global::Model;
    using MarkedContentElements;
    using PdfTextLayout;

    internal partial class StructuralViewForm : DevExpress.XtraEditors.XtraForm
    {
        private void AddMarkedNodes(TreeListNode parentNode, ContentContainer container)
        {
            // A node qualifies as an artifact entry only if it has children, is marked content and
            // is an artifact. Any other childless node is skipped.
            foreach (ContentNode node in container)
                if (node.HasChildren() && node.AsContainer().IsMarkedContent && node.AsReferenceable().IsArtifact())
                {
                    StringBuilder text = new StringBuilder();
                    AppendNodeText(node.AsReferenceable().AsStructureNode(), text);
                    // The gathered text fills the new node's single column value.
                    TreeListNode treeNode = symbolTree.AppendNode(new object[1] { text.ToString() }, parentNode);
                    treeNode.ImageIndex = 1;
                    // The Tag links the tree entry back to its content node.
                    treeNode.Tag = node;
                }
                else if (node.HasChildren() && node.AsContainer().IsMarkedContent)
                {
                    MarkedContentElement element = (MarkedContentElement)(object)node;
                    // The recursion passes the same parentNode, so nested artifacts appear
                    // flattened under it. Marked content that does have a structure element is
                    // skipped entirely.
                    if (element.FindElement(document.GetCatalog().GetStructureTree()) == null)
                        AddMarkedNodes(parentNode, element);
                }
        }

        private void AppendNodeText(ContentContainer container, StringBuilder builder)
        {
            // The walk is depth-first and only the first matching test adds text. For example, a
            // node with a path appends its Unicode text even if it is also a graphic. Leaves
            // without resources add nothing.
            foreach (ContentNode node in container)
                if (node.HasChildren())
                    AppendNodeText(node.AsContainer(), builder);
                else if (node.HasResources() && node.AsDisplayable().HasPath())
                    builder.Append(node.AsDisplayable().GetColorState().UnicodeText);
                else if (node.HasResources() && node.AsDisplayable().IsGraphic())
                    builder.Append(ResourceKeyProvider.StringLookup.GetMessage(8404));
                else if (node.HasResources() && node.AsDisplayable().HasColor())
                    builder.Append(ResourceKeyProvider.StringLookup.GetMessage(8420));
                else if (node.HasResources() && node.AsDisplayable().HasShading())
                    builder.Append(ResourceKeyProvider.StringLookup.GetMessage(8438));
                else if (node.HasResources() && node.AsDisplayable().HasText())
                    builder.Append(ResourceKeyProvider.StringLookup.GetMessage(8460));
                else if (node.HasResources() && node.AsDisplayable().HasForm())
                    builder.Append(ResourceKeyProvider.StringLookup.GetMessage(8476));
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form but is still passed on to the base handler.
            if (keyData == Keys.Escape)
                Close();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
