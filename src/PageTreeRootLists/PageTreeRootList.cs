/*
 * Presents a sequence node as a list of page tree roots, forwarding count, insertion, removal and
 * indexed writes to the wrapped array and wrapping each child as a PageTreeRoot when it is read.
 */
using System.Reflection;

namespace PageTreeRootLists
{
    /// <summary>
    /// DefaultMember marks Item as the default member for reflection, pairing with get_Item and
    /// set_Item.
    /// </summary>
    [DefaultMember("Item")]
    class PageTreeRootList : PdfArrayBases.PdfArrayBase
    {
        internal static PageTreeRootList CreateFromPOS(NodeModel.SequenceNode array)
        {
            if (array.GetAnnotation() == null) array.SetAnnotation(new PageTreeRootList(array));
            return (PageTreeRootList)array.GetAnnotation();
        }

        public static PageTreeRootList Empty()
        {
            return CreateFromPOS(new NodeModel.SequenceNode());
        }

        private PageTreeRootList(NodeModel.SequenceNode array)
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
        public void Add(PageTreeRoots.PageTreeRoot root)
        {
            // push
            GetArray().Add(root.GetDictionary());
        }
        public void Insert(int index, PageTreeRoots.PageTreeRoot root)
        {
            // insert
            GetArray().Insert(index, root.GetDictionary());
        }
        public void RemoveAt(int index)
        {
            // remove
            GetArray().RemoveAt(index);
        }
        /// <summary>
        /// Each read goes through PageTreeRoot.CreateFromPOS, which returns the cached wrapper and
        /// also calls GetOrCreateContext on the child node.
        /// </summary>
        public PageTreeRoots.PageTreeRoot get_Item(int index)
        {
            // get (0..Count-1)
            return PageTreeRoots.PageTreeRoot.CreateFromPOS(GetArray().GetChild(index).AsGroup());
        }
        /// <summary>
        /// Writes the root's GetRootRecord result, while Add and Insert pass its GetDictionary
        /// result.
        /// </summary>
        public void set_Item(int index, PageTreeRoots.PageTreeRoot root)
        {
            // set
            GetArray().SetChild(index, root.GetRootRecord());
        }
    }
}
