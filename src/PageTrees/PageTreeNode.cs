/*
 * Wraps a dictionary node as a page tree node with Kids, Limits and Names entries; each getter
 * fetches the array under its key, wraps it, and returns null when GetArray yields none. Unlike
 * PageTreeRoot, creating this wrapper does not call GetOrCreateContext.
 */
namespace PageTrees
{
    class PageTreeNode : DictionaryBases.DictionaryBase
    {
        public static PageTreeNode CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null) dict.SetAnnotation(new PageTreeNode(dict));
            return (PageTreeNode)dict.GetAnnotation();
        }

        public static PageTreeNode Empty()
        {
            return CreateFromPOS(new ObjectTree.TreeNode());
        }

        private PageTreeNode(ObjectTree.TreeNode dict)
            : base()
        {
            SetDictionary(dict);
        }
        public PageNodeLists.PageNodeList Kids
        {
            get
            {
                // get /Kids
                var array = GetRootRecord().GetArray(App.Caching2.CacheKey.Kids);
                // Each child in the returned list is read back as a PageTreeNode, so kids form a
                // nested tree of this same type.
                return array != null ? PageNodeLists.PageNodeList.CreateFromPOS(array) : null;
            }
            set
            {
                // set /Kids
                GetRootRecord().SetChild(App.Caching2.CacheKey.Kids, value?.GetDictionary());
            }
        }
        public Ranges.LimitsArray Limits
        {
            get
            {
                // get /Limits
                var array = GetRootRecord().GetArray(App.Caching2.CacheKey.Limits);
                // Limits come back as a LimitsArray over the same array, not as a copy.
                return array != null ? Ranges.LimitsArray.CreateFromPOS(array) : null;
            }
            // Stores the node of the given LimitsArray; a null value is passed straight to
            // SetChild.
            set
            {
                // set /Limits
                GetRootRecord().SetChild(App.Caching2.CacheKey.Limits, value?.GetDictionary());
            }
        }
        public NameLists.NameList Names
        {
            get
            {
                // get /Names
                var array = GetRootRecord().GetArray(App.Caching2.CacheKey.Names);
                // The names array is wrapped as a NameList that is cached on that same array node.
                return array != null ? NameLists.NameList.CreateFromPOS(array) : null;
            }
            set
            {
                // set /Names
                GetRootRecord().SetChild(App.Caching2.CacheKey.Names, value?.GetDictionary());
            }
        }
    }
}
