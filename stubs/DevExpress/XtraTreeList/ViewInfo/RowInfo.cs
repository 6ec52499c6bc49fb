// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: where one row of a TreeList is drawn.
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(Rectangle bounds, Rectangle dataBounds)
        {
            Bounds = bounds;
            DataBounds = dataBounds;
        }

        public Rectangle Bounds { get; }

        // The part of the row right of the indicator and the tree indent, where the cells are drawn.
        public Rectangle DataBounds { get; }
    }
}
