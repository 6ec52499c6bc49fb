/*
 * Wraps a sequence node as a range array, loading it through InitializeFrom after base
 * construction and caching one wrapper per node in its annotation.
 */
using Pdf.Ranges;
using PdfArrayBases;
using NodeModel;

namespace Pdf.Ranges
{
    internal class RangeArray : PdfArrayBase
    {
        internal static RangeArray CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new RangeArray(array));
            return (RangeArray)(object)array.GetAnnotation();
        }

        private RangeArray(SequenceNode array) : base()
        {
            this.InitializeFrom(array);
        }
    }
}
