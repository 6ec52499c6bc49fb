// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the columns of a TreeList, in order.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();

        private readonly TreeList owner;

        internal TreeListColumnCollection(TreeList owner)
        {
            this.owner = owner;
        }

        public int Count => columns.Count;

        public TreeListColumn this[int index] => columns[index];

        /// <summary>
        /// The column showing the field, or null.
        /// </summary>
        public TreeListColumn this[string fieldName] => columns.Find(column => column.FieldName == fieldName);

        /// <summary>
        /// The column of that name, or null.
        /// </summary>
        public TreeListColumn ColumnByName(string name) => columns.Find(column => column.Name == name);

        public void Add(TreeListColumn column)
        {
            column.AbsoluteIndex = columns.Count;
            columns.Add(column);
            owner.Invalidate();
        }

        public void AddRange(TreeListColumn[] range)
        {
            foreach (TreeListColumn column in range)
                Add(column);
        }

        public IEnumerator<TreeListColumn> GetEnumerator() => columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
