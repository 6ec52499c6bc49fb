using Crypto.Core;
using Pdf.Streams;

namespace Metadata
{
    /// <summary>
    /// The document's metadata stream (catalog Metadata), read as its decoded bytes.
    /// </summary>
    internal class MetadataStart
    {
        private readonly EmbeddedFileStream stream;

        /// <summary>
        /// One wrapper per stream, kept in its tag.
        /// </summary>
        public static MetadataStart CreateFromPOS(EmbeddedFileStream stream)
        {
            if (stream.GetTag() == null)
            {
                stream.SetTag(new MetadataStart(stream));
            }
            return (MetadataStart)stream.GetTag();
        }

        private MetadataStart(EmbeddedFileStream stream)
        {
            this.stream = stream;
        }

        public EmbeddedFileStream GetStream()
        {
            return stream;
        }

        /// <summary>
        /// The decoded content of the stream.
        /// </summary>
        public ChunkedByteArray GetBytes()
        {
            return stream.GetLength();
        }
    }
}
