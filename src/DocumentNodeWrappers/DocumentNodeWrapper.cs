/*
 * Holds one PdfObject node, set at construction from a PdfFunction or a NameWrapper; GetNode
 * returns it and subclasses can replace it through SetNode.
 */
using Model3;
using Naming;

namespace DocumentNodeWrappers
{
    internal class DocumentNodeWrapper
    {
        private PdfObject node;

        internal DocumentNodeWrapper(PdfFunctions.PdfFunction a)
        {
            SetNode(a);
        }

        internal DocumentNodeWrapper(NameWrapper a)
        {
            SetNode(a);
        }

        public PdfObject GetNode()
        {
            return node;
        }

        protected void SetNode(PdfObject a)
        {
            node = a;
        }
    }
}
