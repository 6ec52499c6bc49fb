/*
 * Wraps an integer node so it can answer the IPdfFlags kind queries, and caches one wrapper per
 * node as its annotation.
 */
using PdfIntegerNumbers;
using KidKinds;
using PdfIntegers;

namespace Pdf.Primitives
{
    internal class PdfIntegerObject : PdfIntegerNumber, IPdfFlags
    {
        bool IPdfFlags.IsArray()
        {
            return false;
        }

        bool IPdfFlags.IsDictionary()
        {
            return false;
        }

        bool IPdfFlags.IsName()
        {
            return false;
        }

        /// <summary>
        /// Of the four kind flags, only IsInteger reports true.
        /// </summary>
        bool IPdfFlags.IsInteger()
        {
            return true;
        }

        internal static PdfIntegerObject CreateFromPOS(PdfInteger integer)
        {
            if (integer.GetAnnotation() == null)
            {
                integer.SetAnnotation(new PdfIntegerObject(integer));
            }

            return (PdfIntegerObject) integer.GetAnnotation();
        }

        /// <summary>
        /// Builds a new integer node on each call, so two calls with the same value give two
        /// distinct wrappers.
        /// </summary>
        public static PdfIntegerObject FromValue(int value)
        {
            return CreateFromPOS(new PdfInteger(value));
        }

        protected PdfIntegerObject(PdfInteger integer) : base(integer)
        {
        }
    }
}
