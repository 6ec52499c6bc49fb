/*
 * Exposes a sequence node as a list of page tree nodes: Count, Add, Insert and RemoveAt act
 * directly on the wrapped array, and each item is wrapped as a PageTreeNode when read.
 */
using System.Reflection;

namespace PageNodeLists
{
    /// <summary>
    /// DefaultMember names Item as the default member for reflection-based callers, matching the
    /// get_Item and set_Item pair below.
    /// </summary>
    [DefaultMember("Item")]
    class PageNodeList : PdfArrayBases.PdfArrayBase
    {
        internal static PageNodeList CreateFromPOS(NodeModel.SequenceNode array)
        {
            if (array.GetAnnotation() == null) array.SetAnnotation(new PageNodeList(array));
            return (PageNodeList)array.GetAnnotation();
        }

        public static PageNodeList Empty()
        {
            return CreateFromPOS(new NodeModel.SequenceNode());
        }

        private PageNodeList(NodeModel.SequenceNode array)
            : base()
        {
            InitializeFrom(array);
        }
        public int Count
        {
            get
            {
                // return length
                return GetArray().Count;
            }
        }
        /// <summary>
        /// Appends the node's stored dictionary, so the list holds the same node that the
        /// PageTreeNode wraps.
        /// </summary>
        public void Add(PageTrees.PageTreeNode node)
        {
            // push
            GetArray().Add(node.GetDictionary());
        }
        public void Insert(int index, PageTrees.PageTreeNode node)
        {
            // insert
            GetArray().Insert(index, node.GetDictionary());
        }
        public void RemoveAt(int index)
        {
            // remove
            GetArray().RemoveAt(index);
        }
        /// <summary>
        /// Calls AsGroup on the child and wraps it through CreateFromPOS, so reading one index
        /// twice returns the same cached PageTreeNode.
        /// </summary>
        public PageTrees.PageTreeNode get_Item(int index)
        {
            // get (0..Count-1)
            return PageTrees.PageTreeNode.CreateFromPOS(GetArray().GetChild(index).AsGroup());
        }
        public void set_Item(int index, PageTrees.PageTreeNode node)
        {
            // set
            GetArray().SetChild(index, node.GetRootRecord());
        }
    }
}
