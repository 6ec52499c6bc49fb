using System.Linq;
using App.Streams;

namespace PdfStreams
{
    /// <summary>
    /// A wrapper around an encoded stream.
    /// </summary>
    /// 
    internal class PdfStreamWrapper : StreamNode
    {
        /// <summary>
        /// Creates a <see cref="PdfStreamWrapper"/> from an encoded stream.
        /// </summary>
        /// <param name="stream">the stream.</param>
        /// 
        /// <returns>the <see cref="PdfStreamWrapper"/>.</returns>
        /// 
        internal static PdfStreamWrapper CreateFromPOS(PdfEncodedStreams.PdfEncodedStream stream)
        {
            // Cached as the stream's annotation, so one stream maps to one wrapper instance.
            if (stream.GetAnnotation() == null)
            {
                stream.SetAnnotation(new PdfStreamWrapper(stream));
            }
            return (PdfStreamWrapper)stream.GetAnnotation();
        }

        private PdfStreamWrapper(PdfEncodedStreams.PdfEncodedStream stream)
        {
            SetDictionary(stream);
        }
    }
}
