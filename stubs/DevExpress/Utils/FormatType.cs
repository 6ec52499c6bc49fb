// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how a column formats its values (see FormatInfo).
namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric
    }
}
