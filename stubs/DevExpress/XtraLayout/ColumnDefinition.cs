// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: one column of a table layout group: a fixed width (Absolute or AutoSize, whose width is the one given) or a share of what is left (Percent).
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class ColumnDefinition
    {
        public SizeType SizeType { get; set; } = SizeType.Percent;

        public double Width { get; set; } = 100d;
    }
}
