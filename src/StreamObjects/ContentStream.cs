/*
 * Ties a PdfStream to a single ContentStream wrapper, which is stored on the stream at the first
 * request and returned unchanged by later requests.
 */
namespace StreamObjects
{
    internal class ContentStream : ObjectHandles.ObjectHandle
    {
        internal static ContentStream CreateFromPOS(Figures.PdfStream stream)
        {
            if (stream.GetWrapper() == null)
            {
                stream.SetWrapper(new ContentStream(stream));
            }
            return (ContentStream)(object)stream.GetWrapper();
        }

        private ContentStream(Figures.PdfStream stream)
        {
            SetPdfStream(stream);
        }
    }
}
