/*
 * Gives typed access to a dictionary node whose entries each hold a tree node: destinations,
 * appearances, scripts, pages, templates, ID and URL trees, embedded files, alternate
 * presentations and renditions. Each accessor reads or writes one key of the root record. A
 * present child is wrapped through PageTreeNode.CreateFromPOS, and null is returned when the key
 * is absent. One wrapper is cached per node as its annotation, so CreateFromPOS returns the same
 * object for the same node. The ID and URL trees use Get/Set method pairs instead of properties
 * but work the same way.
 */
using DictionaryBases;
using ObjectTree;
using App.Caching2;
using PageTrees;

namespace Pdf.Catalog
{
    internal class PdfNamesDictionary : DictionaryBase
    {
        /// <summary>
        /// Creates the wrapper only if the node has no annotation yet. Otherwise it returns the
        /// existing annotation cast to this type, so later calls on one node share a single
        /// instance.
        /// </summary>
        internal static PdfNamesDictionary CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfNamesDictionary(dict));
            }

            return (PdfNamesDictionary) dict.GetAnnotation();
        }

        /// <summary>
        /// Binds the node first and then attaches this instance to the root record, so the wrapper
        /// is registered before CreateFromPOS also stores it on the node.
        /// </summary>
        private PdfNamesDictionary(TreeNode dict)
        {
            SetDictionary(dict);
            GetRootRecord().SetAnnotation(this);
        }

        /// <summary>
        /// Wraps a fresh empty node, so every key starts absent and each getter returns null until
        /// a setter fills it.
        /// </summary>
        public static PdfNamesDictionary CreateDefault()
        {
            return CreateFromPOS(new TreeNode());
        }

        public PageTreeNode Dests
        {
            get
            {
                // A missing Dests key yields null here rather than an empty tree, so callers must
                // check before walking it.
                TreeNode dictField = GetRootRecord().GetNode(CacheKey.Dests);
                if (dictField != null)
                {
                    return PageTreeNode.CreateFromPOS(dictField);
                }

                return null;
            }
            // The setter stores the wrapped node, not the wrapper, and a null value is passed on
            // to SetChild as null.
            set => GetRootRecord().SetChild(CacheKey.Dests, value?.GetDictionary());
        }

        /// <summary>
        /// The named destinations of the Dests tree, looked up by name; null when the tree is absent.
        /// </summary>
        public DestinationStores.DestinationStore GetDestinations()
        {
            // Reads the Dests property twice, which repeats the key lookup each time. A null tree
            // returns null before FromSource is called.
            return Dests == null ? null : DestinationStores.DestinationStore.FromSource(Dests);
        }

         public PageTreeNode Appearances
         {
             get
             {
                 TreeNode dictField = GetRootRecord().GetNode(CacheKey.AP);
                 if (dictField != null)
                 {
                     return PageTreeNode.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.AP, value?.GetDictionary());
         }

         public PageTreeNode JavaScript
         {
             get
             {
                 TreeNode dictField = GetRootRecord().GetNode(CacheKey.JavaScript);
                 if (dictField != null)
                 {
                     return PageTreeNode.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.JavaScript, value?.GetDictionary());
         }

         public PageTreeNode Pages
         {
             get
             {
                 TreeNode dictField = GetRootRecord().GetNode(CacheKey.Pages);
                 if (dictField != null)
                 {
                     return PageTreeNode.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.Pages, value?.GetDictionary());
         }

         public PageTreeNode Templates
         {
             get
             {
                 TreeNode dictField = GetRootRecord().GetNode(CacheKey.Templates);
                 if (dictField != null)
                 {
                     return PageTreeNode.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.Templates, value?.GetDictionary());
         }

         /// <summary>
         /// Follows the same pattern as the properties: the IDS key is looked up and wrapped, and
         /// an absent entry gives null.
         /// </summary>
         public PageTreeNode GetIdTree()
         {
             TreeNode dictField = GetRootRecord().GetNode(CacheKey.IDS);
             if (dictField != null)
             {
                 return PageTreeNode.CreateFromPOS(dictField);
             }

             return null;
         }

         public void SetIdTree(PageTreeNode tree)
         {
             // tree?.GetDictionary() passes null on to SetChild when tree is null, as the property
             // setters do.
             GetRootRecord().SetChild(CacheKey.IDS, tree?.GetDictionary());
         }

         public PageTreeNode GetUrlTree()
         {
             TreeNode dictField = GetRootRecord().GetNode(CacheKey.URLS);
             if (dictField != null)
             {
                 return PageTreeNode.CreateFromPOS(dictField);
             }

             return null;
         }

         public void SetUrlTree(PageTreeNode tree)
         {
             GetRootRecord().SetChild(CacheKey.URLS, tree?.GetDictionary());
         }

         public PageTreeNode EmbeddedFiles
         {
             get
             {
                 TreeNode dictField = GetRootRecord().GetNode(CacheKey.EmbeddedFiles);
                 if (dictField != null)
                 {
                     return PageTreeNode.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.EmbeddedFiles, value?.GetDictionary());
         }

         public PageTreeNode AlternatePresentations
         {
             get
             {
                 TreeNode dictField = GetRootRecord().GetNode(CacheKey.AlternatePresentations);
                 if (dictField != null)
                 {
                     return PageTreeNode.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.AlternatePresentations, value?.GetDictionary());
         }

         public PageTreeNode Renditions
         {
             get
             {
                 TreeNode dictField = GetRootRecord().GetNode(CacheKey.Renditions);
                 if (dictField != null)
                 {
                     return PageTreeNode.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.Renditions, value?.GetDictionary());
         }
    }
}
