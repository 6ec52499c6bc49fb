// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the program names this namespace in a using directive and uses none of its types; this empty class only makes the namespace exist.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    internal static class ErrorProviderNamespace
    {
    }
}
