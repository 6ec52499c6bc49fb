/*
 * Adapts a PageTreeRoot to the generic TreeNode<int> interface, letting tree code work with
 * integer keys while the data stays in the underlying node. Child nodes are kept in Kids and
 * wrapped on read by Wrap, which caches one wrapper in each node's tag. Pairs are stored flat in
 * Nums as an integer key followed by its value, and the node's key range sits in Limits as Lower
 * and Upper integers.
 */
using System.Collections.Generic;
using NodeTree;
using NumberLists;
using NumberRanges;
using PageTreeRootLists;
using PageTreeRoots;
using PdfIntegers;

namespace IntTrees
{

    internal class IntTreeNode : TreeNode<int>
    {
        readonly PageTreeRoot node;

        /// <summary>
        /// Creates the wrapper only when the node's tag is empty, so every later call for that node
        /// returns the same IntTreeNode.
        /// </summary>
        internal static IntTreeNode Wrap(PageTreeRoot prop)
        {
            if (prop.GetTag() == null)
            {
                prop.SetTag(new IntTreeNode(prop));
            }
            return (IntTreeNode)prop.GetTag();
        }

        #region Constructors

        private IntTreeNode(PageTreeRoot prop)
        {
            node = prop;
        }

        public IntTreeNode()
        {
            node = PageTreeRoot.Empty();
        }
        #endregion

        public PageTreeRoot Node
        {
            get
            {
                return node;
            }
        }

        #region Overriden methods

        public override int Count
        {
            get
            {
                // -1 marks a null Kids list, as after DeleteKids; Reset gives an empty list and a
                // count of 0.
                if (Node.Kids != null)
                {
                    return Node.Kids.Count;
                }
                return -1;
            }
        }

        public override void AddKid(TreeNode<int> kid)
        {
            // The kid must be an IntTreeNode; only its underlying PageTreeRoot is stored in Kids.
            Node.Kids.Add(((IntTreeNode)kid).Node);
        }

        public override void InsertKidAt(int index, TreeNode<int> kid)
        {
            Node.Kids.Insert(index, ((IntTreeNode)kid).Node);
        }

        public override void RemoveKidAt(int i)
        {
            Node.Kids.RemoveAt(i);
        }

        public override TreeNode<int> GetKidAt(int i)
        {
            return Wrap(Node.Kids.get_Item(i));
        }

        public override void SetKidAt(int index, TreeNode<int> kid)
        {
            Node.Kids.set_Item(index, ((IntTreeNode)kid).Node);
        }

        public override void DeleteKids()
        {
            // Leaves Kids null, so the kid methods need Reset to supply an empty list before they
            // can be used again.
            Node.Kids = null;
        }

        public override void Reset()
        {
            Node.Kids = PageTreeRootList.Empty();
        }

        public override int Capacity
        {
            get
            {
                // Nums alternates key and value, so 4 entries mean 2 pairs; -1 means Nums is null,
                // as after ClearPairs, while Flatten gives 0.
                if (Node.Nums != null)
                {
                    return Node.Nums.GetArray().Count / 2;
                }
                return -1;
            }
        }

        public override void AddPair(KeyValuePair<int, Tree.Core.TreeNode> num)
        {
            // Nums must already exist here, as after Flatten; the key is wrapped in a PdfInteger
            // and stored just before its value.
            Node.Nums.GetArray().Add(new PdfInteger(num.Key));
            Node.Nums.GetArray().Add(num.Value);
        }

        public override void InsertPairAt(int index, KeyValuePair<int, Tree.Core.TreeNode> num)
        {
            // The value is inserted at index*2 first and the key then pushed in front of it, so
            // index 2 ends with the key in slot 4 and the value in slot 5.
            Node.Nums.GetArray().Insert(index * 2, num.Value);
            Node.Nums.GetArray().Insert(index * 2, new PdfInteger(num.Key));
        }

        public override void RemovePairAt(int index)
        {
            // Removing the key shifts the value into slot index*2, so the second removal at that
            // slot takes the value.
            Node.Nums.GetArray().RemoveAt(index * 2);
            Node.Nums.GetArray().RemoveAt(index * 2);
        }

        public override KeyValuePair<int, Tree.Core.TreeNode> GetPairAt(int index)
        {
            return new KeyValuePair<int, Tree.Core.TreeNode>
                (Node.Nums.GetArray().GetChild(index * 2).AsInteger().GetIntValue(), Node.Nums.GetArray().GetChild(index * 2 + 1));
        }

        public override void SetPairAt(int index, KeyValuePair<int, Tree.Core.TreeNode> num)
        {
            // The key is changed in place on the existing integer entry, while the value slot is
            // replaced outright.
            Node.Nums.GetArray().GetChild(index * 2).AsInteger().SetIntValue(num.Key);
            Node.Nums.GetArray().SetChild(index * 2 + 1, num.Value);
        }

        public override void ClearPairs()
        {
            Node.Nums = null;
        }

        public override void Flatten()
        {
            Node.Nums = NumberList.Empty();
        }
        #endregion

        public override int Key
        {
            get
            {
                return (int)Node.Limits.Lower.GetInteger();
            }
            set
            {
                // A missing Limits is created with -1 as the other bound, so setting Key to 5 on a
                // fresh node gives limits 5 and -1; Value does the same with the lower bound.
                if (Node.Limits == null)
                    Node.Limits = NumberRange.Create(value, -1);
                else
                    Node.Limits.Lower.GetInteger().SetIntValue(value);
            }
        }

        public override int Value
        {
            get
            {
                return (int)Node.Limits.Upper.GetInteger();
            }
            set
            {
                if (Node.Limits == null)
                    Node.Limits = NumberRange.Create(-1, value);
                else
                    Node.Limits.Upper.GetInteger().SetIntValue(value);
            }
        }
    }
}
