// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: the child nodes of a node, or the root nodes of a TreeList, in order.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        private readonly TreeList tree;

        private readonly TreeListNode parent;

        internal TreeListNodes(TreeList tree, TreeListNode parent)
        {
            this.tree = tree;
            this.parent = parent;
        }

        public int Count => nodes.Count;

        public TreeListNode this[int index] => nodes[index];

        /// <summary>
        /// Adds a node holding the values (one per column, in the columns' order).
        /// </summary>
        public TreeListNode Add(object nodeData) => tree.CreateNode(this, parent, nodeData);

        public void Clear() => tree.ClearNodes(this);

        public int IndexOf(TreeListNode node) => nodes.IndexOf(node);

        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal List<TreeListNode> Items => nodes;
    }
}
