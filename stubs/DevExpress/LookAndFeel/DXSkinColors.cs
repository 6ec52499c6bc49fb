// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: named colours of the look and feel; a question's text takes the system's hot-track (link) colour.
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public static class DXSkinColors
    {
        public static class ForeColors
        {
            public static Color Question => SystemColors.HotTrack;
        }
    }
}
