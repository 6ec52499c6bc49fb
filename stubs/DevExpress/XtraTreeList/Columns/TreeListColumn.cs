// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: one column of a TreeList: the field (a bound record's property, or the value at the column's place in a row's values) it shows, its header, width, format and appearance.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }

        public string FieldName { get; set; } = "";

        /// <summary>
        /// The header text; when not set, the field name.
        /// </summary>
        public string Caption { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>
        /// The place among the shown columns; -1 keeps the order of the Columns collection.
        /// </summary>
        public int VisibleIndex { get; set; } = -1;

        public int Width { get; set; } = 100;

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public FormatInfo Format { get; } = new FormatInfo();

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        public UnboundColumnType UnboundType { get; set; }

        /// <summary>
        /// The column's place in the Columns collection, which is also the place of its value in
        /// a row's values.
        /// </summary>
        public int AbsoluteIndex { get; internal set; } = -1;

        internal string HeaderText => Caption ?? FieldName;
    }
}
