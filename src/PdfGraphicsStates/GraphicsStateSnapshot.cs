/*
 * Holds a matrix list, a font tag and a stroke colour entry behind plain get/set pairs that accept
 * any value, including null.
 */
using App.Elements;
using NodeEntries;
using NodeTags;
using TreeModel;

#pragma warning disable 1591
namespace PdfGraphicsStates
{
    internal class GraphicsStateSnapshot : TreeNode
    {
        private ElementList matrix;
        private NodeTag font;
        private NodeEntry strokeColor;
        public ElementList GetMatrix()
        {
            return matrix;
        }

        public void SetMatrix(ElementList value)
        {
            matrix = value;
        }

        public NodeTag GetFont()
        {
            return font;
        }

        public void SetFont(NodeTag value)
        {
            font = value;
        }

        public NodeEntry GetStrokeColor()
        {
            return strokeColor;
        }

        public void SetStrokeColor(NodeEntry value)
        {
            strokeColor = value;
        }

        /// <summary>
        /// IsLeaf returns true unconditionally, whatever the three fields hold.
        /// </summary>
        public override bool IsLeaf()
        {
            return true;
        }
    }
}
#pragma warning restore 1591
