// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: one command of a context menu; a click runs OnClick.
namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }

        protected virtual void OnClick()
        {
        }

        internal void PerformClick() => OnClick();
    }
}
