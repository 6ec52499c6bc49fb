/*
 * Wraps a PdfInteger as a PdfObject and caches the wrapper in the integer's annotation, so
 * repeated CreateFromPOS calls on one integer return the same wrapper.
 */
using Model3;
using PdfIntegers;

namespace PdfIntegerNumbers
{
    internal class PdfIntegerNumber : PdfObject
    {
        internal static PdfIntegerNumber CreateFromPOS(PdfInteger integer)
        {
            if (integer.GetAnnotation() == null)
            {
                integer.SetAnnotation(new PdfIntegerNumber(integer));
            }
            return (PdfIntegerNumber)integer.GetAnnotation();
        }

        public static PdfIntegerNumber FromInt(int value)
        {
            // Each call makes a new PdfInteger, so FromInt(5) called twice gives two distinct
            // wrappers over two distinct nodes.
            PdfInteger integer = new PdfInteger(value);
            return CreateFromPOS(integer);
        }

        protected PdfIntegerNumber(PdfInteger integer)
        {
            InitializeFromInteger(integer);
        }

        public PdfInteger GetInteger()
        {
            return GetDictionary().AsInteger();
        }

        protected void InitializeFromInteger(PdfInteger integer)
        {
            SetDictionary(integer);
        }
    }
}
