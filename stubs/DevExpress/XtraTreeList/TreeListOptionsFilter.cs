// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how a TreeList filters; kept only (see FilterMode).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
    }
}
