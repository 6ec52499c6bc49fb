// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: one row of a table layout group: a fixed height (Absolute or AutoSize, whose height is the one given) or a share of what is left (Percent).
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class RowDefinition
    {
        public SizeType SizeType { get; set; } = SizeType.Percent;

        public double Height { get; set; } = 100d;
    }
}
