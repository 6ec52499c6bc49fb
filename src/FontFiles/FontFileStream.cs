/*
 * Wraps an encoded stream holding embedded font data; CreateFromPOS caches one wrapper per stream
 * on its annotation, and the private constructor hands the stream to InitializeStream.
 */
using App.Streams;
using PdfEncodedStreams;

namespace FontFiles
{
    internal class FontFileStream : StreamNode
    {
        internal static FontFileStream CreateFromPOS(PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() == null)
                stream.SetAnnotation(new FontFileStream(stream));
            return (FontFileStream)stream.GetAnnotation();
        }

        private FontFileStream(PdfEncodedStream a)
        {
            InitializeStream(a);
        }
    }
}
