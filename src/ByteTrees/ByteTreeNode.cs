/*
 * Adapts a PageTreeNode to the generic TreeNode<byte[]> interface, so tree code can work with
 * byte-array keys while the data stays in the underlying node. Child nodes live in its Kids list
 * and are wrapped on read through Wrap, which keeps one wrapper in each node's tag and reuses it.
 * Key/value pairs sit in the flat Names array as a key entry followed by its value, and the node's
 * key range is held in Limits as Lower and Upper.
 */
using System.Collections.Generic;
using App.Text;
using NameLists;
using NodeTree;
using PageNodeLists;
using PageTrees;
using Ranges;

namespace ByteTrees;

internal class ByteTreeNode : TreeNode<byte[]>
{
    readonly PageTreeNode node;

    /// <summary>
    /// Returns the wrapper stored in the node's tag, creating and storing it on the first call, so
    /// repeated lookups of one node yield the same ByteTreeNode.
    /// </summary>
    internal static ByteTreeNode Wrap(PageTreeNode prop)
    {
        if (prop.GetTag() == null)
        {
            prop.SetTag(new ByteTreeNode(prop));
        }
        return (ByteTreeNode)prop.GetTag();
    }

    #region Properties

    public PageTreeNode Node
    {
        get
        {
            return node;
        }
    }

    private ByteTreeNode(PageTreeNode dict)
    {
        node = dict;
    }

    public ByteTreeNode()
    {
        node = PageTreeNode.Empty();
    }

    public override int Count
    {
        get
        {
            // A null Kids list (after DeleteKids) gives -1, kept apart from an empty list (after
            // Reset), which gives 0.
            if (Node.Kids != null)
            {
                return Node.Kids.Count;
            }
            return -1;
        }
    }
    #endregion

    #region Overriden methods
    public override void AddKid(TreeNode<byte[]> kid)
    {
        // The kid must be a ByteTreeNode; its underlying node, not the wrapper, is what gets
        // stored.
        Node.Kids.Add(((ByteTreeNode)kid).Node);
    }

    public override void InsertKidAt(int index, TreeNode<byte[]> kid)
    {
        Node.Kids.Insert(index, ((ByteTreeNode)kid).Node);
    }

    public override void RemoveKidAt(int i)
    {
        Node.Kids.RemoveAt(i);
    }

    public override TreeNode<byte[]> GetKidAt(int i)
    {
        return ByteTreeNode.Wrap(Node.Kids.get_Item(i));
    }

    public override void SetKidAt(int index, TreeNode<byte[]> kid)
    {
        Node.Kids.set_Item(index, ((ByteTreeNode)kid).Node);
    }

    public override void DeleteKids()
    {
        Node.Kids = null;
    }

    public override void Reset()
    {
        Node.Kids = PageNodeList.Empty();
    }

    public override int Capacity
    {
        get
        {
            // Names holds key and value in turn, so the pair count is half its length, for example
            // 6 entries give 3; -1 means Names is null, as after ClearPairs, while Flatten gives
            // 0.
            if (Node.Names != null)
            {
                return Node.Names.GetArray().Count / 2;
            }
            return -1;
        }
    }

    public override void AddPair(KeyValuePair<byte[], Tree.Core.TreeNode> num)
    {
        if (Node.Names == null)
        {
            Node.Names = NameList.Empty();
        }
        Node.Names.GetArray().Add(TextBinding.FromBytes(num.Key).Buffer());
        Node.Names.GetArray().Add(num.Value);
    }

    public override void InsertPairAt(int index, KeyValuePair<byte[], Tree.Core.TreeNode> num)
    {
        if (Node.Names == null)
        {
            Node.Names = NameList.Empty();
        }
        // Both inserts use slot index*2: the value goes in first, then the key is placed before
        // it, so index 1 fills slot 2 with the key and slot 3 with the value.
        Node.Names.GetArray().Insert(index * 2, num.Value);
        Node.Names.GetArray().Insert(index * 2, TextBinding.FromBytes(num.Key).Buffer());
    }

    public override void RemovePairAt(int index)
    {
        // After the key is removed the value shifts down into the same slot, so removing index*2
        // twice drops the whole pair.
        Node.Names.GetArray().RemoveAt(index * 2);
        Node.Names.GetArray().RemoveAt(index * 2);
    }

    public override KeyValuePair<byte[], Tree.Core.TreeNode> GetPairAt(int index)
    {
        return new KeyValuePair<byte[], Tree.Core.TreeNode>
            (Node.Names.GetArray().GetChild(index * 2).AsSlot().GetData(),
            Node.Names.GetArray().GetChild(index * 2 + 1));
    }

    public override void SetPairAt(int index, KeyValuePair<byte[], Tree.Core.TreeNode> num)
    {
        Node.Names.GetArray().SetChild(index * 2, TextBinding.FromBytes(num.Key).Buffer());
        Node.Names.GetArray().SetChild(index * 2 + 1, num.Value);
    }

    public override void ClearPairs()
    {
        Node.Names = null;
    }

    public override void Flatten()
    {
        Node.Names = NameList.Empty();
    }
    #endregion

    public override byte[] Key
    {
        get
        {
            return Node.Limits.Lower.Buffer().GetData();
        }
        set
        {
            // If Limits is absent it is created with this bound set and the other bound null.
            if (Node.Limits == null)
                Node.Limits = LimitsArray.Create(
                    TextBinding.FromBytes(value), null);
            else
                Node.Limits.Lower = TextBinding.FromBytes(value);
        }
    }

    public override byte[] Value
    {
        get
        {
            return Node.Limits.Upper.Buffer().GetData();
        }
        set
        {
            if (Node.Limits == null)
                Node.Limits = LimitsArray.Create(
                    null, TextBinding.FromBytes(value));
            else
                Node.Limits.Upper = TextBinding.FromBytes(value);
        }
    }
}
