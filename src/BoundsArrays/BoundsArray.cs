using NodeModel;
using PdfArrayBases;

namespace BoundsArrays
{
    /// <summary>
    /// Represents an array of numbers belonging to a function.
    /// </summary>
    internal class BoundsArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="BoundsArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static BoundsArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node, so repeated requests return the same instance.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new BoundsArray(array));

            // The cast throws if another wrapper type is already attached to this array.
            return (BoundsArray)array.GetAnnotation();
        }

        private BoundsArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
