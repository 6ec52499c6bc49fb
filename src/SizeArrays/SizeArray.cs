using NodeModel;
using PdfArrayBases;

namespace SizeArrays
{
    /// <summary>
    /// Represents the Size array of a sampled function.
    /// </summary>
    internal class SizeArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="SizeArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static SizeArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node, so all Size lookups of a node share it.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new SizeArray(array));

            // The cast throws when another wrapper type already annotates this array.
            return (SizeArray)array.GetAnnotation();
        }

        private SizeArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
