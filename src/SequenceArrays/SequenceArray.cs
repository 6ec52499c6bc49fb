using NodeModel;
using PdfArrayBases;

namespace SequenceArrays
{
    /// <summary>
    /// Represents an array belonging to a function.
    /// </summary>
    internal class SequenceArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="SequenceArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static SequenceArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node, so repeated calls share one instance.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new SequenceArray(array));

            // The cast throws when another wrapper type already annotates this array.
            return (SequenceArray)array.GetAnnotation();
        }

        private SequenceArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
