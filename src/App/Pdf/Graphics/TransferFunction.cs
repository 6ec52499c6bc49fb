using Model3;
using FunctionDictionaries;
using Naming;

namespace App.Pdf.Graphics
{
    internal class TransferFunction
    {
        private PdfObject value;

        internal TransferFunction(FunctionDictionary a)
        {
            SetValue(a);
        }

        internal TransferFunction(NameWrapper a)
        {
            SetValue(a);
        }

        public PdfObject GetValue()
        {
            return value;
        }

        private void SetValue(PdfObject a)
        {
            value = a;
        }

        /// <summary>
        /// The copy takes the next object after the held value and keeps the same wrapper kind.
        /// </summary>
        public TransferFunction Duplicate()
        {
            if (GetValue() is FunctionDictionary)
            {
                return new TransferFunction((FunctionDictionary)GetValue().GetNext());
            }
            else
            {
                return new TransferFunction((NameWrapper)GetValue().GetNext());
            }
        }

        /// <summary>
        /// Two nulls count as the same and one null as different.
        /// </summary>
        public static bool AreEqual(TransferFunction a, TransferFunction b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            // Two names match when their symbols are equal, even across distinct wrapper
            // instances.
            if (a.GetValue() is NameWrapper && b.GetValue() is NameWrapper)
            {
                return ((NameWrapper)a.GetValue()).Value.Symbol == ((NameWrapper)b.GetValue()).Value.Symbol;
            }

            // Any other pairing is compared by the wrapped object, so separate wrappers of the
            // same function are the same.
            return a.GetValue() == b.GetValue();
        }
    }
}
