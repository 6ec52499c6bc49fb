// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how a TreeList reacts; its cells are never edited in the stand-in.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool AllowExpandOnDblClick { get; set; } = true;

        public bool Editable { get; set; } = true;
    }
}
