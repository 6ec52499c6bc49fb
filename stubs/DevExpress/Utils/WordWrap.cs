// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: whether text breaks into lines.
namespace DevExpress.Utils
{
    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }
}
