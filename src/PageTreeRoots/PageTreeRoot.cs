/*
 * Wraps a dictionary node as a page tree root with Kids, Limits and Nums entries; each getter
 * reads the array under its cache key and wraps it as the matching list or range type. A getter
 * returns null when GetArray finds no array, and a setter stores the given wrapper's node or null.
 */
namespace PageTreeRoots
{
    class PageTreeRoot : DictionaryBases.DictionaryBase
    {
        internal static PageTreeRoot CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null) dict.SetAnnotation(new PageTreeRoot(dict));
            // Runs on every call, not only when the wrapper is first created, so a node that is
            // already wrapped still gets GetOrCreateContext before it is returned.
            dict.GetOrCreateContext();
            return (PageTreeRoot)dict.GetAnnotation();
        }

        public static PageTreeRoot Empty()
        {
            return CreateFromPOS(new ObjectTree.TreeNode());
        }

        private PageTreeRoot(ObjectTree.TreeNode dict)
            : base()
        {
            SetDictionary(dict);
        }
        public PageTreeRootLists.PageTreeRootList Kids
        {
            get
            {
                // get /Kids
                var array = GetRootRecord().GetArray(App.Caching2.CacheKey.Kids);
                return array != null ? PageTreeRootLists.PageTreeRootList.CreateFromPOS(array) : null;
            }
            set
            {
                // set /Kids
                GetRootRecord().SetChild(App.Caching2.CacheKey.Kids, value?.GetDictionary());
            }
        }
        public NumberRanges.NumberRange Limits
        {
            get
            {
                // get /Limits
                var array = GetRootRecord().GetArray(App.Caching2.CacheKey.Limits);
                // Limits is read here as an integer NumberRange, whose indexes 0 and 1 hold the
                // lower and upper bounds.
                return array != null ? NumberRanges.NumberRange.CreateFromPOS(array) : null;
            }
            set
            {
                // set /Limits
                GetRootRecord().SetChild(App.Caching2.CacheKey.Limits, value?.GetDictionary());
            }
        }
        public NumberLists.NumberList Nums
        {
            get
            {
                // get /Nums
                var array = GetRootRecord().GetArray(App.Caching2.CacheKey.Nums);
                return array != null ? NumberLists.NumberList.CreateFromPOS(array) : null;
            }
            set
            {
                // set /Nums
                GetRootRecord().SetChild(App.Caching2.CacheKey.Nums, value?.GetDictionary());
            }
        }
    }
}
