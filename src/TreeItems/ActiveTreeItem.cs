/*
 * Node subtype whose operator check always returns true.
 */
namespace TreeItems
{
    internal class ActiveTreeItem : Nodes.NodeBase
    {
        public override bool IsOperator()
        {
            return true;
        }
    }
}
