// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the context menu of an editor, before it is shown, for handlers to change.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors.Controls
{
    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(DXPopupMenu menu)
        {
            Menu = menu;
        }

        public DXPopupMenu Menu { get; }
    }
}
