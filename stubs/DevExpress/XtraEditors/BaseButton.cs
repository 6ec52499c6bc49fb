// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the common base of the buttons: a WinForms button.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class BaseButton : Button
    {
    }
}
