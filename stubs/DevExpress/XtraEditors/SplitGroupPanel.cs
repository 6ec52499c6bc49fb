// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: one of the two panels of a SplitContainerControl.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
