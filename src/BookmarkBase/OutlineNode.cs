/*
 * Gives outline dictionary nodes a typed view that is cached in the node's annotation slot, so
 * each node yields one wrapper object however often it is looked up. CreateFromPOS chooses the
 * concrete class: a node with a Parent child becomes an outline item, and one without becomes the
 * root. First, Last and Count map entries of the underlying record to wrappers and return null
 * when an entry is missing.
 */
using System;
using App.Caching2;
using Bookmarks;
using DictionaryBases;
using PdfIntegers;
using PdfIntegerNumbers;

namespace BookmarkBase {
    /// <summary>
    /// Class describing nodes in the outline hierarchy 
    /// </summary>
    internal abstract class OutlineNode : DictionaryBase {
        /// <summary>
        /// Only the first call for a node decides its wrapper type; if the node is already
        /// annotated with some other object, the final cast throws InvalidCastException.
        /// </summary>
        internal static OutlineNode CreateFromPOS(ObjectTree.TreeNode dict) {
            if (dict.GetAnnotation() == null) {
                if (dict.AsGroup().GetChild(CacheKey.Parent) != null) {
                    dict.SetAnnotation(Bookmarks.OutlineItem.CreateFromPOS(dict));
                } else {
                    dict.SetAnnotation(Roots.OutlineRoot.CreateFromPOS(dict));
                }
            }
            return (OutlineNode)dict.GetAnnotation();
        }

        protected OutlineNode(ObjectTree.TreeNode dict) {
            Runtime.StartupController.Initialize();
            this.SetDictionary(dict);
        }

        public OutlineItem First {
            get {
                ObjectTree.TreeNode cos = this.GetRootRecord().GetNode(CacheKey.First);
                OutlineItem result;
                if (cos != null) {
                    result = OutlineItem.CreateFromPOS(cos);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                // A null value is passed on to SetChild rather than skipped, and the item's
                // dictionary node is stored, not the wrapper itself.
                this.GetRootRecord().SetChild(CacheKey.First, value?.GetDictionary());
            }
        }

        public OutlineItem Last {
            get {
                ObjectTree.TreeNode cos = this.GetRootRecord().GetNode(CacheKey.Last);
                OutlineItem result;
                if (cos != null) {
                    result = OutlineItem.CreateFromPOS(cos);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.Last, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Count {
            get {
                PdfInteger integer = this.GetRootRecord().GetInteger(CacheKey.Count);
                PdfIntegerNumber result;
                if (integer != null) {
                    result = PdfIntegerNumber.CreateFromPOS(integer);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.Count, value?.GetDictionary());
            }
        }
    }
}
