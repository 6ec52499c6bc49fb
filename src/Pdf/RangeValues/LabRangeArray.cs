/*
 * Wraps a sequence node as a Lab range array, passing the node straight to the base constructor
 * and caching one wrapper per node in its annotation.
 */
using Pdf.RangeValues;
using PdfArrayBases;
using NodeModel;

namespace Pdf.RangeValues
{
    internal class LabRangeArray : PdfArrayBase
    {
        internal static LabRangeArray CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new LabRangeArray(array));
            return (LabRangeArray)(object)array.GetAnnotation();
        }

        private LabRangeArray(SequenceNode array) : base(array)
        {
        }
    }
}
