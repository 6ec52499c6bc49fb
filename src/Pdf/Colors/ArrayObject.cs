/*
 * Wraps a sequence node as an array object, caching the wrapper in the node's annotation so that
 * each node yields one shared wrapper.
 */
using Pdf.Colors;
using NodeModel;
using PdfArrayBases;

namespace Pdf.Colors
{
    internal class ArrayObject : PdfArrayBase
    {
        internal static ArrayObject CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new ArrayObject(array));
            return (ArrayObject)(object)array.GetAnnotation();
        }

        private ArrayObject(SequenceNode array) : base()
        {
            this.InitializeFrom(array);
        }
    }
}
