// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how a layout group places its items: at their own locations (Regular) or in the cells of a table.
namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutMode
    {
        Regular,
        Table
    }
}
