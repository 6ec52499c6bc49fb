/*
 * Wraps a PDF stream as a PostScript XObject whose content can be read and replaced. CreateFromPOS
 * reuses the wrapper stored as the stream's annotation. Both data accessors wrap values in new
 * ChunkedByteArray instances, in each direction.
 */
using Crypto.Core;
using PdfEncodedStreams;

namespace Pdf.XObjects
{
    internal class PostScriptXObject : XObject
    {
        internal static PostScriptXObject CreateFromPOS(PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() is null)
            {
                stream.SetAnnotation(new PostScriptXObject(stream));
            }
            return (PostScriptXObject)stream.GetAnnotation();
        }

        private PostScriptXObject(PdfEncodedStream a) => InitializeStream(a);

		public ChunkedByteArray GetDecodedData()
		{
			return new ChunkedByteArray(Stream().GetDecodedData());
		}

		public void SetDecodedData(ChunkedByteArray a)
		{
			Stream().SetDecodedData(new ChunkedByteArray(a));
		}

		/// <summary>
		/// Always reports PostScript, whatever the stream holds.
		/// </summary>
		public override bool IsPostScript()
        {
            return true;
        }
    }
}
