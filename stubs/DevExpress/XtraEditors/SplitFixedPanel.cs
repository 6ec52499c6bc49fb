// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: which panel of a SplitContainerControl keeps its size when the control is resized; None shares the change.
namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel
    {
        Panel1,
        Panel2,
        None
    }
}
