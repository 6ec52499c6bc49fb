/*
 * Wraps a page-tree dictionary node in typed accessors for its Type, Parent, Kids, Count,
 * Resources, MediaBox, CropBox and Rotate entries. CreateFromPOS stores the wrapper in the node's
 * annotation slot, so later lookups of the same node reuse that wrapper instead of building
 * another. CreateRoot builds a fresh node and fills in the starting entries through the same
 * setters callers use. Each getter reads one entry from GetRootRecord() by its CacheKey and wraps
 * it with that type's CreateFromPOS, or returns null when the entry is absent. Each setter writes
 * value?.GetDictionary() back under the same key.
 */
using PdfPages;
using PdfPageTree2;
namespace PdfPageTree2
{
    internal class PageTreeNode : DictionaryBases.DictionaryBase
    {
        /// <summary>
        /// The first call on a node creates the wrapper and stores it as the annotation; later
        /// calls return the stored object, so two calls on one node give the same instance. The
        /// cast throws InvalidCastException if the annotation already holds an object that is not a
        /// PageTreeNode.
        /// </summary>
        internal static PageTreeNode CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PageTreeNode(dict));
            }
            return (PageTreeNode)dict.GetAnnotation();
        }
        public static PageTreeNode CreateRoot()
        {
            ObjectTree.TreeNode dict = new ObjectTree.TreeNode();
            // This runs on the bare node before the node is wrapped and before any entry is
            // written to it.
            dict.GetOrCreateContext();
            // The node is new and has no annotation, so this call attaches a new wrapper to it.
            PageTreeNode root = PageTreeNode.CreateFromPOS(dict);
            // A new root gets a Type of the Pages key, a Count of 0 and an empty Kids list, so the
            // count matches the zero children it starts with.
            root.Type = Naming.NameWrapper.FromKey(App.Caching2.CacheKey.Pages);
            root.Count = PdfIntegerNumbers.PdfIntegerNumber.FromInt(0);
            root.Kids = PdfTagging.StructKidList.CreateEmpty();
            return root;
        }
        /// <summary>
        /// The constructor is private so that wrappers come only from CreateFromPOS, which keeps
        /// one wrapper per node.
        /// </summary>
        private PageTreeNode(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }
        public Naming.NameWrapper Type
        {
            get
            {
                PdfNames.PdfName name = GetRootRecord().GetName(App.Caching2.CacheKey.Type);
                if (name != null)
                {
                    Naming.NameWrapper wrapper = Naming.NameWrapper.CreateFromPOS(name);
                    return wrapper;
                }
                return null;
            }
            set
            {
                // A null value reaches SetChild as null through the ?. operator; otherwise the
                // wrapper's underlying object is stored under the Type key.
                GetRootRecord().SetChild(App.Caching2.CacheKey.Type, value?.GetDictionary());
            }
        }
        public PageTreeNode Parent
        {
            get
            {
                ObjectTree.TreeNode node = GetRootRecord().GetNode(App.Caching2.CacheKey.Parent);
                if (node != null)
                {
                    // The parent goes through CreateFromPOS, so the getter returns the parent
                    // node's cached wrapper and attaches one if the node has none yet.
                    PageTreeNode parent = CreateFromPOS(node);
                    return parent;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Parent, value?.GetDictionary());
            }
        }
        public PdfTagging.StructKidList Kids
        {
            get
            {
                // Kids is read as an array entry; null means the key is missing or GetArray yields
                // nothing for it.
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.Kids);
                if (sequence != null)
                {
                    PdfTagging.StructKidList kids = PdfTagging.StructKidList.CreateFromPOS(sequence);
                    return kids;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Kids, value?.GetDictionary());
            }
        }
        public PdfIntegerNumbers.PdfIntegerNumber Count
        {
            get
            {
                // Count is read through GetInteger, which returns a PdfInteger.
                PdfIntegers.PdfInteger integer = GetRootRecord().GetInteger(App.Caching2.CacheKey.Count);
                if (integer != null)
                {
                    PdfIntegerNumbers.PdfIntegerNumber number = PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(integer);
                    return number;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Count, value?.GetDictionary());
            }
        }
        public PageResources.ResourceDictionary Resources
        {
            get
            {
                ObjectTree.TreeNode node = GetRootRecord().GetNode(App.Caching2.CacheKey.Resources);
                if (node != null)
                {
                    PageResources.ResourceDictionary resources = PageResources.ResourceDictionary.CreateFromPOS(node);
                    return resources;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Resources, value?.GetDictionary());
            }
        }
        public PdfGeometry.TransformMatrix MediaBox
        {
            get
            {
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.MediaBox);
                if (sequence != null)
                {
                    PdfGeometry.TransformMatrix box = PdfGeometry.TransformMatrix.CreateFromPOS(sequence);
                    return box;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.MediaBox, value?.GetDictionary());
            }
        }
        public PdfGeometry.TransformMatrix CropBox
        {
            get
            {
                NodeModel.SequenceNode sequence = GetRootRecord().GetArray(App.Caching2.CacheKey.CropBox);
                if (sequence != null)
                {
                    PdfGeometry.TransformMatrix box = PdfGeometry.TransformMatrix.CreateFromPOS(sequence);
                    return box;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.CropBox, value?.GetDictionary());
            }
        }
        /// <summary>
        /// Rotate uses the same integer read and wrap path as Count.
        /// </summary>
        public PdfIntegerNumbers.PdfIntegerNumber Rotate
        {
            get
            {
                PdfIntegers.PdfInteger integer = GetRootRecord().GetInteger(App.Caching2.CacheKey.Rotate);
                if (integer != null)
                {
                    PdfIntegerNumbers.PdfIntegerNumber number = PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(integer);
                    return number;
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(App.Caching2.CacheKey.Rotate, value?.GetDictionary());
            }
        }
    }
}
