/*
 * Attaches an ArrayWrapper to a PdfArray once and hands back that stored instance on every later
 * request, so one array yields one wrapper.
 */
namespace ArrayAccessors
{
    internal class ArrayWrapper : ArrayBases.ArrayBase
    {
        internal static ArrayWrapper CreateFromPOS(PdfArrays.PdfArray array)
        {
            if (array.GetWrapper() == null)
            {
                array.SetWrapper(new ArrayWrapper(array));
            }
            return (ArrayWrapper)(object)array.GetWrapper();
        }

        internal ArrayWrapper(PdfArrays.PdfArray array)
        {
            SetPdfArray(array);
        }
    }
}
