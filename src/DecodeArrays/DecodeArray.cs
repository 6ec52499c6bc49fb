using NodeModel;
using PdfArrayBases;

namespace DecodeArrays
{
    /// <summary>
    /// Represents the Decode array of a function.
    /// </summary>
    internal class DecodeArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="DecodeArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static DecodeArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node, so all Decode lookups of a node share it.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new DecodeArray(array));

            // The cast throws when another wrapper type already annotates this array.
            return (DecodeArray)array.GetAnnotation();
        }

        private DecodeArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
