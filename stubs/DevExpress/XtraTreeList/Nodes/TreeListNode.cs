// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: one row of a TreeList: its values (a bound record, or one value per column), child nodes, images, expansion and a tag.
using System.ComponentModel;
using System.Collections;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly TreeList tree;
        private bool expanded;
        private bool hasChildren;
        private int imageIndex = -1;
        private int selectImageIndex = -1;
        private int stateImageIndex = -1;

        internal TreeListNode(TreeList tree, TreeListNode parentNode, int id, object data)
        {
            this.tree = tree;
            ParentNode = parentNode;
            Id = id;
            Data = data;
            Nodes = new TreeListNodes(tree, this);
            Level = parentNode == null ? 0 : parentNode.Level + 1;
        }

        /// <summary>
        /// For a bound list, the index of the node's record in it; otherwise a number unique in the
        /// tree, given in the order the nodes are added.
        /// </summary>
        public int Id { get; }

        public TreeListNode ParentNode { get; }

        public TreeListNodes Nodes { get; }

        public object Tag { get; set; }

        public TreeList TreeList => tree;

        public int ImageIndex
        {
            get => imageIndex;
            set { imageIndex = value; tree.Invalidate(); }
        }

        public int SelectImageIndex
        {
            get => selectImageIndex;
            set { selectImageIndex = value; tree.Invalidate(); }
        }

        public int StateImageIndex
        {
            get => stateImageIndex;
            set { stateImageIndex = value; tree.Invalidate(); }
        }

        /// <summary>
        /// Expanding raises the tree's BeforeExpand first, so that handlers can add the children.
        /// </summary>
        public bool Expanded
        {
            get => expanded;
            set => tree.SetExpanded(this, value);
        }

        /// <summary>
        /// True when the node has child nodes, or is said to have some that are not loaded yet.
        /// </summary>
        public bool HasChildren
        {
            get => hasChildren || Nodes.Count > 0;
            set { hasChildren = value; tree.Invalidate(); }
        }

        internal int Level { get; }

        internal object Data { get; }

        internal void SetExpandedState(bool value) => expanded = value;

        /// <summary>
        /// The value in a column, given as the column, its field name or its index: a bound
        /// record's property of that name, or the value at the column's place. Null when there
        /// is none.
        /// </summary>
        public object GetValue(object column)
        {
            TreeListColumn target = column as TreeListColumn;
            if (column is string fieldName)
            {
                // A column is found by its field name, else by its own name.
                target = tree.Columns[fieldName] ?? tree.Columns.ColumnByName(fieldName);
                if (target == null && !(Data is IList))
                    return PropertyValue(fieldName);
            }
            else if (column is int index)
            {
                target = index >= 0 && index < tree.Columns.Count ? tree.Columns[index] : null;
            }
            if (target == null)
                return null;
            if (Data is IList values)
                return target.AbsoluteIndex >= 0 && target.AbsoluteIndex < values.Count ? values[target.AbsoluteIndex] : null;
            return PropertyValue(target.FieldName);
        }

        private object PropertyValue(string name)
        {
            if (Data == null || string.IsNullOrEmpty(name))
                return null;
            return TypeDescriptor.GetProperties(Data)[name]?.GetValue(Data);
        }
    }
}
