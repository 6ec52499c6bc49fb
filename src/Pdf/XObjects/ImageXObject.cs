/*
 * Wraps a PDF stream as an image XObject with no behaviour beyond the base class. CreateFromPOS
 * caches the wrapper as the stream's annotation, so one stream yields one instance.
 */
using PdfEncodedStreams;

namespace Pdf.XObjects
{
    internal class ImageXObject : XObject
    {
        public static ImageXObject CreateFromPOS(PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() is null)
            {
                stream.SetAnnotation(new ImageXObject(stream));
            }
            return (ImageXObject)stream.GetAnnotation();
        }

        private ImageXObject(PdfEncodedStream a) => InitializeStream(a);

        public override bool IsImage()
        {
            return true;
        }
    }
}
