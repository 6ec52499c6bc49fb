// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the one WinForms tool tip that shows the ToolTip text of the editors.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    internal static class ToolTips
    {
        private static readonly ToolTip toolTip = new ToolTip();

        internal static void Set(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }
    }
}
