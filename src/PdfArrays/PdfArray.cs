/*
 * Wraps a sequence node as a PdfArray and caches the wrapper on the node's annotation, so repeated
 * CreateFromPOS calls on one node return one instance.
 */
using NodeModel;
using PdfArrayBases;

namespace PdfArrays
{
    internal class PdfArray : PdfArrayBase
    {
        internal static PdfArray CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new PdfArray(array));
            }
            return (PdfArray)array.GetAnnotation();
        }
        private PdfArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
