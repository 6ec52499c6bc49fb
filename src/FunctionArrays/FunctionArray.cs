using NodeModel;
using PdfArrayBases;

namespace FunctionArrays
{
    /// <summary>
    /// Represents an array of output values of a function.
    /// </summary>
    internal class FunctionArray : PdfArrayBase
    {
        /// <summary>
        /// Gets the <see cref="FunctionArray"/> wrapping the specified array.
        /// </summary>
        /// <param name="array">The array node.</param>
        /// <returns>The wrapped array.</returns>
        internal static FunctionArray CreateFromPOS(SequenceNode array)
        {
            // Caches one wrapper per array node; the C0 and C1 properties share it through this
            // factory.
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new FunctionArray(array));

            // The cast throws if another wrapper type was attached to this array first.
            return (FunctionArray)array.GetAnnotation();
        }

        private FunctionArray(SequenceNode array)
        {
            InitializeFrom(array);
        }
    }
}
