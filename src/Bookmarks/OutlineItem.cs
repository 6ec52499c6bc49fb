/*
 * Exposes one outline entry as typed properties over its record: title, parent, siblings, action,
 * colour and flags. Each getter looks up a keyed child and wraps it through that type's
 * CreateFromPOS, which reuses the wrapper cached on the node, and returns null if the child is
 * absent. Setters write the value's underlying node back under the same key.
 */
using Actions;
using App.Caching2;
using App.Text;
using BookmarkBase;
using NodeModel;
using Payloads;
using PdfIntegers;
using PdfIntegerNumbers;
using RgbArrays;

namespace Bookmarks {
    internal class OutlineItem : OutlineNode {
        internal static OutlineItem CreateFromPOS(ObjectTree.TreeNode dict) {
            if (dict.GetAnnotation() == null) {
                dict.SetAnnotation(new OutlineItem(dict));
            }
            return (OutlineItem)dict.GetAnnotation();
        }

        /// <summary>
        /// Builds an item on a fresh, empty node and calls GetOrCreateContext on its record before
        /// the title is written. The title is the only entry set, so the parent, sibling and count
        /// links stay absent until they are assigned.
        /// </summary>
        public static OutlineItem CreateWithTitle(TextBinding title) {
            ObjectTree.TreeNode cos = new ObjectTree.TreeNode();
            OutlineItem item = OutlineItem.CreateFromPOS(cos);
            item.GetRootRecord().GetOrCreateContext();
            item.Title = title;
            return item;
        }

        private OutlineItem(ObjectTree.TreeNode dict) : base(dict) {
            Runtime.StartupController.Initialize();
        }

        public TextBinding Title {
            get {
                BlobNode blobNode = this.GetRootRecord().GetString(CacheKey.Title);
                TextBinding result;
                if (blobNode != null) {
                    result = TextBinding.CreateFromPOS(blobNode);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.Title, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Typed as OutlineNode because the parent may be the root or another item;
        /// OutlineNode.CreateFromPOS picks between them by whether the parent node itself has a
        /// Parent entry.
        /// </summary>
        public OutlineNode Parent {
            get {
                ObjectTree.TreeNode cos = this.GetRootRecord().GetNode(CacheKey.Parent);
                OutlineNode result;
                if (cos != null) {
                    result = OutlineNode.CreateFromPOS(cos);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.Parent, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Setting Prev or Next writes only this item's record, so the neighbour's opposite link
        /// has to be assigned separately.
        /// </summary>
        public OutlineItem Prev {
            get {
                ObjectTree.TreeNode cos = this.GetRootRecord().GetNode(CacheKey.Prev);
                OutlineItem result;
                if (cos != null) {
                    result = OutlineItem.CreateFromPOS(cos);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.Prev, value?.GetDictionary());
            }
        }

        public OutlineItem Next {
            get {
                ObjectTree.TreeNode cos = this.GetRootRecord().GetNode(CacheKey.Next);
                OutlineItem result;
                if (cos != null) {
                    result = OutlineItem.CreateFromPOS(cos);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.Next, value?.GetDictionary());
            }
        }

        public PdfAction Action {
            get {
                ObjectTree.TreeNode cos = this.GetRootRecord().GetNode(CacheKey.A);
                PdfAction result;
                if (cos != null) {
                    result = PdfAction.CreateFromPOS(cos);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                // Unlike the other setters, this one stores the action through its GetRootRecord
                // node under key A.
                this.GetRootRecord().SetChild(CacheKey.A, value?.GetRootRecord());
            }
        }

        /// <summary>
        /// The colour lives under key C as an array and is wrapped as RgbArray; a null value is
        /// handed to SetChild as null.
        /// </summary>
        public RgbArray Color {
            get {
                SequenceNode sequence = this.GetRootRecord().GetArray(CacheKey.C);
                RgbArray result;
                if (sequence != null) {
                    result = RgbArray.CreateFromPOS(sequence);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.C, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Flags are read from key F as an integer; the setter stores the wrapper's GetInteger
        /// result rather than a dictionary node.
        /// </summary>
        public PdfIntegerNumber Flags {
            get {
                PdfInteger integer = this.GetRootRecord().GetInteger(CacheKey.F);
                PdfIntegerNumber result;
                if (integer != null) {
                    result = PdfIntegerNumber.CreateFromPOS(integer);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.F, value?.GetInteger());
            }
        }
    }
}
