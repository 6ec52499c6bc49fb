// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how a TreeList filters its rows; the stand-in has no filter row, so the mode is only kept.
namespace DevExpress.XtraTreeList
{
    public enum FilterMode
    {
        Default,
        ExtendedContains
    }
}
