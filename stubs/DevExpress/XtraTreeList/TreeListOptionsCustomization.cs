// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: what a user may change of a TreeList's columns; the stand-in offers none of it, so the switches are only kept.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;

        public bool AllowFilter { get; set; } = true;

        public bool AllowQuickHideColumns { get; set; } = true;

        public bool AllowSort { get; set; } = true;
    }
}
