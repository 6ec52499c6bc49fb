/*
 * Represents the top of an outline hierarchy, a node without a Parent entry, and adds one extra
 * Type property stored as a name under key Type.
 */
using System;
using App.Caching2;
using BookmarkBase;
using Naming;
using PdfNames;

namespace Roots {
    internal class OutlineRoot : OutlineNode {
        internal static OutlineRoot CreateFromPOS(ObjectTree.TreeNode dict) {
            if (dict.GetAnnotation() == null) {
                dict.SetAnnotation(new OutlineRoot(dict));
            }
            return (OutlineRoot)dict.GetAnnotation();
        }

        /// <summary>
        /// Creates a root on an empty node, sets Type to the Outlines name, and only then calls
        /// GetOrCreateContext on the dictionary; OutlineItem.CreateWithTitle makes those two calls
        /// in the opposite order.
        /// </summary>
        public static OutlineRoot CreateDefault() {
            ObjectTree.TreeNode cos = new ObjectTree.TreeNode();
            OutlineRoot root = OutlineRoot.CreateFromPOS(cos);
            root.Type = NameWrapper.FromKey(CacheKey.Outlines);
            root.GetDictionary().GetOrCreateContext();
            return root;
        }

        private OutlineRoot(ObjectTree.TreeNode dict) : base(dict) {
            Runtime.StartupController.Initialize();
        }

        public NameWrapper Type {
            get {
                PdfName name = this.GetRootRecord().GetName(CacheKey.Type);
                NameWrapper result;
                if (name != null) {
                    result = NameWrapper.CreateFromPOS(name);
                } else {
                    result = null;
                }
                return result;
            }
            set {
                this.GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
            }
        }
    }
}
