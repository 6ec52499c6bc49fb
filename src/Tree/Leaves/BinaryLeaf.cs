using Tree.Core;

namespace Tree.Leaves;

/// <summary>
/// Leaf node of the null object: it holds the bytes of the keyword null and writes them to a
/// sink unchanged.
/// </summary>
internal class BinaryLeaf : TreeNode
{
    private readonly byte[] data = { (byte)'n', (byte)'u', (byte)'l', (byte)'l' };

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsLeafNode()
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsRaw()
    {
        return false;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsEmpty()
    {
        return false;
    }

    protected internal override void Freeze()
    {
        SetFrozen(value: true);
    }

    public override TreeNode Clone()
    {
        return new BinaryLeaf();
    }

    public override TreeNode DeepCopy()
    {
        return new BinaryLeaf();
    }

    public override void Write(ByteSinks.IByteSink sink)
    {
        // Writes the whole buffer; the bytes are emitted as stored, with no escaping or framing.
        sink.Write(data, 0, data.Length);
    }

    public override void Accept(Visitors.IPdfVisitor visitor)
    {
        visitor.Visit(this);
    }
}
