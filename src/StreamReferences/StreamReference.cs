/*
 * Gives a PdfStream one StreamReference wrapper built on the image stream base, created once,
 * stored on the stream and reused afterwards.
 */
namespace StreamReferences
{
    internal class StreamReference : ImageStreamBases.ImageStreamBase
    {
        internal static StreamReference CreateFromPOS(Figures.PdfStream stream)
        {
            if (stream.GetWrapper() == null)
            {
                stream.SetWrapper(new StreamReference(stream));
            }
            return (StreamReference)(object)stream.GetWrapper();
        }

        private StreamReference(Figures.PdfStream stream)
        {
            SetPdfStream(stream);
        }
    }
}
