using NodeModel;
using PdfArrayBases;

namespace EncodeArrays
{
    /// <summary>
    /// Represents the Encode array of a function.
    /// </summary>
    internal class EncodeArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="EncodeArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static EncodeArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node, so all Encode lookups of a node share it.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new EncodeArray(array));

            // The cast throws when another wrapper type already annotates this array.
            return (EncodeArray)array.GetAnnotation();
        }

        private EncodeArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
