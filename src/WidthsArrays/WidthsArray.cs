/*
 * Wraps an array node of font widths; CreateFromPOS caches one instance per array on its
 * annotation, and the constructor passes the array to InitializeFrom.
 */
using NodeModel;
using PdfArrayBases;

namespace WidthsArrays
{
    internal class WidthsArray : PdfArrayBase
    {
        internal static WidthsArray CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new WidthsArray(array));
            return (WidthsArray)array.GetAnnotation();
        }

        internal WidthsArray(SequenceNode a)
        {
            InitializeFrom(a);
        }
    }
}
