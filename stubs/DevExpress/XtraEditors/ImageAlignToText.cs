// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: where a label's image stands beside its text.
namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText
    {
        Default,
        LeftCenter
    }
}
