using NodeModel;
using PdfArrayBases;

namespace RangeArrays
{
    /// <summary>
    /// Represents the Range array of a function.
    /// </summary>
    internal class RangeArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="RangeArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static RangeArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node, so all Range lookups of a node share it.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new RangeArray(array));

            // The cast throws when another wrapper type already annotates this array.
            return (RangeArray)array.GetAnnotation();
        }

        private RangeArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
