// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: one page of an XtraTabControl.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        /// <summary>
        /// Makes the page's handle again when it was made before its tab control's (a window
        /// that calls CreateGraphics on a page in its constructor): Mono never shows such a page.
        /// </summary>
        internal void RecreateEarlyHandle()
        {
            if (IsHandleCreated)
                RecreateHandle();
        }
    }
}
