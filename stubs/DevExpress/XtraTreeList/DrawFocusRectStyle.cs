// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how a TreeList marks its focused row; None leaves it unmarked.
namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle
    {
        RowFocus,
        RowFullFocus,
        CellFocus,
        None
    }
}
