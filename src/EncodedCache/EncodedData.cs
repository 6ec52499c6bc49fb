/*
 * Keeps one EncodedData wrapper per PdfObjectHandle: the first call to Wrap stores it through
 * vatev14Sgi, and later calls return that cached instance.
 */
using DVt7EqjtQWxR3B4RqUa;

namespace EncodedCache
{
    internal class EncodedData
    {
        private readonly PdfObjectHandle handle;

        public static EncodedData Wrap(PdfObjectHandle source)
        {
            if (source.kmMeTilf6v() == null)
                source.vatev14Sgi(new EncodedData(source));
            return (EncodedData)source.kmMeTilf6v();
        }

        private EncodedData(PdfObjectHandle source)
        {
            handle = source;
        }
    }
}
