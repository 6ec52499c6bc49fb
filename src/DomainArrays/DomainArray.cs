using NodeModel;
using PdfArrayBases;

namespace DomainArrays
{
    /// <summary>
    /// Represents the Domain array of a function.
    /// </summary>
    internal class DomainArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="DomainArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static DomainArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node, so all Domain lookups of a node share it.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new DomainArray(array));

            // The cast throws when another wrapper type already annotates this array.
            return (DomainArray)array.GetAnnotation();
        }

        private DomainArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
