// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: how an SvgImageBox fits its picture: Clip draws it at its own size, Squeeze shrinks it to fit when it is larger.
namespace DevExpress.XtraEditors
{
    public enum SvgImageSizeMode
    {
        Clip,
        Squeeze
    }
}
