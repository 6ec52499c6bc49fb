using Dom.Nodes;
using PdfEncodedStreams;

namespace Pdf.DirectObjects
{
    internal class DirectObject : DomNode
    {
        /// <summary>
        /// Same caching rule as the other wrappers: one instance per stream, reused on later calls.
        /// </summary>
        public static DirectObject CreateFromPOS(PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() is null)
            {
                stream.SetAnnotation(new DirectObject(stream));
            }
            return (DirectObject)stream.GetAnnotation();
        }

        private DirectObject(PdfEncodedStream a) => InitializeStream(a);

        public override bool CanEdit()
        {
            return true;
        }
    }
}
