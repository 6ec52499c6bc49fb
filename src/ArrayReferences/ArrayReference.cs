/*
 * Gives a PdfArray a single ArrayReference wrapper, created on the first request and stored on the
 * array, so later requests return the same object.
 */
namespace ArrayReferences
{
    internal class ArrayReference : ArrayBases.ArrayBase
    {
        internal static ArrayReference CreateFromPOS(PdfArrays.PdfArray array)
        {
            if (array.GetWrapper() == null)
            {
                array.SetWrapper(new ArrayReference(array));
            }
            return (ArrayReference)(object)array.GetWrapper();
        }

        private ArrayReference(PdfArrays.PdfArray array)
        {
            SetPdfArray(array);
        }
    }
}
