// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: an editor's context menu is about to open; Cancel stops it.
using System;

namespace DevExpress.XtraEditors.Events
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
