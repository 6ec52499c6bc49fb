// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the columns of a table layout group, in order.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    public class ColumnDefinitions : List<ColumnDefinition>
    {
    }
}
