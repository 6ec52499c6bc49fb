/*
 * Wraps a single MarkedContentElement in a node; the constructor stores it through the
 * MarkedContent property, which can be replaced later.
 */
using MarkedContentElements;
using Nodes;

#pragma warning disable 1591
namespace PdfMarkedContent
{
    internal class MarkedContentOperation : NodeBase
    {
        private MarkedContentElement markedContent;
        public MarkedContentOperation(MarkedContentElement content)
          : base()
        {
            MarkedContent = content;
        }

        public MarkedContentElement MarkedContent
        {
            get
            {
                return markedContent;
            }
            set
            {
                markedContent = value;
            }
        }

        /// <summary>
        /// IsLiteral returns true for every instance, whatever element is wrapped.
        /// </summary>
        public override bool IsLiteral()
        {
            return true;
        }
    }
}
#pragma warning restore 1591
