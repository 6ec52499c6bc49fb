// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a right click on a LayoutControl; the stand-in has no menu of its own, and Allow is only kept.
using System;

namespace DevExpress.XtraLayout
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public bool Allow { get; set; } = true;
    }
}
