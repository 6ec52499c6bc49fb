/*
 * Represents an encoding given as a single name, cached on that name's annotation by
 * CreateFromPOS.
 */
using PdfEncodings;
using PdfNames;

namespace NamedEncodings
{
    internal class NamedEncoding : PdfEncoding
    {
        internal static NamedEncoding CreateFromPOS(PdfName o)
        {
            if (o.GetAnnotation() == null)
                o.SetAnnotation(new NamedEncoding(o));
            return (NamedEncoding)o.GetAnnotation();
        }

        private NamedEncoding(PdfName a)
        {
            SetDictionary(a);
        }

        public PdfName GetValue()
        {
            return GetDictionary().AsIndexed();
        }

        public void SetValue(PdfName a)
        {
            // Replaces the wrapped name; the new name gets no annotation here, so CreateFromPOS on
            // it would build a separate wrapper.
            SetDictionary(a);
        }
    }
}
