using Crypto.Core;
using Dom.Nodes;
using PdfEncodedStreams;

namespace Pdf.Annotations
{
    internal class Annotation : DomNode
    {
        internal static Annotation CreateFromPOS(PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() is null)
            {
                stream.SetAnnotation(new Annotation(stream));
            }
            return (Annotation)stream.GetAnnotation();
        }

        private Annotation(PdfEncodedStream a) => InitializeStream(a);

		/// <summary>
		/// Returns a copy of the decoded data, so edits to the result leave the stream unchanged.
		/// </summary>
		public ChunkedByteArray GetRect()
		{
			return new ChunkedByteArray(Stream().GetDecodedData());
		}

		public void SetRect(ChunkedByteArray a)
		{
			// Stores a copy of the input rather than the caller's array.
			Stream().SetDecodedData(new ChunkedByteArray(a));
		}

		/// <summary>
		/// Always reports empty, whatever the stream holds.
		/// </summary>
		public override bool IsEmpty()
        {
            return true;
        }
    }
}
