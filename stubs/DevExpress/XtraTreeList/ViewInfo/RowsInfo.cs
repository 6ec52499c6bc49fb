// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: where the rows of a TreeList are drawn, by node; null for a node whose row is hidden in a collapsed parent.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowsInfo
    {
        private readonly TreeList owner;

        internal RowsInfo(TreeList owner)
        {
            this.owner = owner;
        }

        public RowInfo this[TreeListNode node] => owner.GetRowBounds(node) is System.Drawing.Rectangle bounds ? new RowInfo(bounds, System.Drawing.Rectangle.FromLTRB(owner.DataLeft(node), bounds.Top, bounds.Right, bounds.Bottom)) : null;
    }
}
