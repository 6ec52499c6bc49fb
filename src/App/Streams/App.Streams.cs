/*
 * Wraps a PdfEncodedStream in a StreamNode, either reused from the stream's annotation or built
 * fresh around an empty stream, and forwards decoded-data reads and writes to that stream.
 */
using Crypto.Core;
using Bindings;
using Symbols;
using Runtime;
using PdfEncodedStreams;
using Model3;

namespace App.Streams
{
    internal class StreamNode : PdfObject
    {
        internal static StreamNode CreateFromPOS(PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() == null)
            {
                stream.SetAnnotation(new StreamNode(stream));
            }
            return (StreamNode)stream.GetAnnotation();
        }

        /// <summary>
        /// Builds a zero-length stream with a Default declaration; unlike CreateFromPOS, this does
        /// not store the wrapper as the stream's annotation.
        /// </summary>
        public static StreamNode CreateDefault()
        {
            PdfEncodedStream stream = new PdfEncodedStream(new ChunkedByteArray(0L), new DeclarationNode(ElementKind.Default));

            return new StreamNode(stream);
        }

        /// <summary>
        /// Leaves the stream unset until a subclass calls InitializeStream.
        /// </summary>
        protected StreamNode()
        {
            StartupController.Initialize();
        }

        protected StreamNode(PdfEncodedStream a)
        {
            StartupController.Initialize();
            InitializeStream(a);
        }

        /// <summary>
        /// Recovers the stream stored by InitializeStream.
        /// </summary>
        public PdfEncodedStream Stream()
        {
            return this.GetDictionary().AsKeyed();
        }
        protected void InitializeStream(PdfEncodedStream a)
        {
            this.SetDictionary(a);
        }

        /// <summary>
        /// Gets the decoded data of the stream.
        /// </summary>
        public ChunkedByteArray GetDecodedData()
        {
            // Nothing is cached here; each call goes to the wrapped stream.
            return this.Stream().GetDecodedData();
        }

        /// <summary>
        /// Sets the decoded data of the stream.
        /// </summary>
        public void SetDecodedData(ChunkedByteArray a)
        {
            this.Stream().SetDecodedData(a);
        }
    }
}
