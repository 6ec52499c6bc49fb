// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the part of a TreeList under a point.
namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Column,
        RowIndicator,
        Button,
        StateImage,
        SelectImage,
        Cell,
        Empty
    }
}
