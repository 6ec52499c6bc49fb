// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a three-way switch, Default leaving the choice to the control.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }
}
