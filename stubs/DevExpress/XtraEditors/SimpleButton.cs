// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a push button; in a layout item it keeps its own width when AutoWidthInLayoutControl is set.
using System.ComponentModel;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : BaseButton
    {
        public bool AutoWidthInLayoutControl { get; set; }

        /// <summary>
        /// The layout control whose style the button follows; the stand-in keeps it only.
        /// </summary>
        public IComponent StyleController { get; set; }
    }
}
