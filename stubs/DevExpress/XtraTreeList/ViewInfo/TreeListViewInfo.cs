// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the drawn layout of a TreeList.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList owner)
        {
            RowsInfo = new RowsInfo(owner);
        }

        public RowsInfo RowsInfo { get; }
    }
}
