using Pdf.RangeValues;
using PdfArrayBases;
using NodeModel;

namespace Pdf.RangeValues
{
    internal class RangeValues2 : PdfArrayBase
    {
        /// <summary>
        /// Returns the wrapper cached on the node, creating it on first call.
        /// </summary>
        internal static RangeValues2 CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new RangeValues2(array));
            return (RangeValues2)(object)array.GetAnnotation();
        }

        /// <summary>
        /// The node is handed to the base constructor instead of being set afterwards.
        /// </summary>
        private RangeValues2(SequenceNode array) : base(array)
        {
        }
    }
}
