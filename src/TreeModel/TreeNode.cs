/*
 * Tree node that holds a mutable child list plus next and previous links. The two links are set
 * separately, so callers must keep them consistent.
 */
using System.Collections.Generic;
using Nodes;

namespace TreeModel
{
    internal class TreeNode
    {
        public TreeNode Next { get; set; }

        public TreeNode GetPreviousNode()
        {
            return _previousNode;
        }

        public void SetPreviousNode(TreeNode value)
        {
            _previousNode = value;
        }

        /// <summary>
        /// Returns the live list, so callers add or remove children in place.
        /// </summary>
        public List<NodeBase> GetChildren()
        {
            return _children;
        }

        private void SetChildren(List<
            NodeBase
        > value)
        {
            _children = value;
        }
        /// <summary>
        /// Starts with an empty list, and the setter is private, so GetChildren never returns null.
        /// </summary>
        public TreeNode()
        {
            SetChildren(new List<
                NodeBase
            >());
        }

        public virtual bool IsLeaf()
        {
            return false;
        }

        /// <summary>
        /// The cast through object compiles for any target type, but it succeeds at runtime only
        /// when this instance really is that type.
        /// </summary>
        public PdfGraphicsStates.GraphicsStateSnapshot AsTreeNodeInterface()
        {
            return (PdfGraphicsStates.GraphicsStateSnapshot)(object)this;
        }
        
        private global::TreeModel.TreeNode _previousNode;
        
        private global::System.Collections.Generic.List<global::Nodes.NodeBase> _children;
    }
}
