// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the columns and rows of a table layout group.
namespace DevExpress.XtraLayout
{
    public class OptionsTableLayoutGroup
    {
        public ColumnDefinitions ColumnDefinitions { get; } = new ColumnDefinitions();

        public RowDefinitions RowDefinitions { get; } = new RowDefinitions();
    }
}
