/*
 * Presents a sequence node as a list of tree-node items and caches that wrapper in the node's
 * annotation. Item indices count only tree-node elements, so GetArrayIndex maps them to raw
 * positions in an array that may hold other entries, such as numeric nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TypedElements
{
    internal class TypedElementList : PdfArrayBases.PdfArrayBase
    {
        /// <summary>
        /// The wrapper is created only when the node has no annotation, so later calls return the
        /// same instance.
        /// </summary>
        internal static TypedElementList CreateFromPOS(NodeModel.SequenceNode array)
        {
            if (array.GetAnnotation() is null)
            {
                array.SetAnnotation(new TypedElementList(array));
            }

            return ((TypedElementList)array.GetAnnotation());
        }

        public static TypedElementList CreateEmpty()
        {
            return CreateFromPOS(new NodeModel.SequenceNode());
        }

        private TypedElementList(NodeModel.SequenceNode a)
        {
            InitializeFrom(a);
        }

        private IEnumerable<ObjectTree.TreeNode> GetElements()
        {
            return GetArray().Where(element => element is ObjectTree.TreeNode).Cast<ObjectTree.TreeNode>();
        }

        /// <summary>
        /// Looks up the item object by IndexOf to find its raw position, so with raw [A, 5, B]
        /// index 1 maps to raw position 2.
        /// </summary>
        private int GetArrayIndex(int a)
        {
            var odd = GetElements().ToArray();
            var pac = odd[a];
            return GetArray().IndexOf(pac);
        }

        public int Count
        {
            get
            {
                return GetElements().Count();
            }
        }

        public void AddItem(Pdf.Attributes.NodeItem a)
        {
            GetArray().Add(a.GetDictionary());
        }

        /// <summary>
        /// Inserts before the item currently at that index, so the index must name an existing
        /// item.
        /// </summary>
        public void InsertItem(int a, Pdf.Attributes.NodeItem b)
        {
            GetArray().Insert(GetArrayIndex(a), b.GetDictionary());
        }

        /// <summary>
        /// A numeric node right after the item is removed with it, and it goes first so the item's
        /// raw position stays valid; removing index 0 from [A, 5, B] leaves [B].
        /// </summary>
        public void RemoveItem(int a)
        {
            var pacz = GetArrayIndex(a);
            var pacz2 = pacz + 1;
            if (pacz2 < GetArray().Count && (GetArray().GetChild(pacz2) is Tree.Numerics.NumericNode))
            {
                GetArray().RemoveAt(pacz2);
            }

            GetArray().RemoveAt(pacz);
        }

        public Pdf.Attributes.NodeItem this[int index]
        {
            get
            {
                return Pdf.Attributes.NodeItem.CreateFromPOS(GetElements().ToArray()[index].AsGroup());
            }

            set
            {
                // The raw position is taken before the removal, so the new value takes the old
                // one's place.
                var pacz = GetArrayIndex(index);
                RemoveItem(index);
                GetArray().Insert(pacz, value.GetDictionary());
            }
        }
    }
}
