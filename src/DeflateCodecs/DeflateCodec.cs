/*
 * Compresses and decompresses deflate data held in chunked byte arrays, with an optional predictor
 * step driven by the parameters node. Decoding first tries the library's zlib-wrapped inflater
 * and, if that throws, retries with the raw-deflate stream; both attempts share one loop that
 * drains a decoder stream into a growing buffer. The predictor runs after inflating and before
 * deflating, so the two directions mirror each other.
 */
using InflateStreams;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.IO;
using TallComponents.PDF.Rasterizer;
using Crypto.Core;
using Buffers;
using ObjectTree;
using PdfFilters;
using StreamFilters;

namespace DeflateCodecs
{
    internal class DeflateCodec : IStreamCodec, IDisposable
    {
        private readonly TreeNode parameters;
        private DeflaterOutputStream deflaterStream;

        internal DeflateCodec(TreeNode parameters)
        {
            this.parameters = parameters;
        }

        public ChunkedByteArray Decode(ChunkedByteArray bytes, long offset, long length)
        {
            ChunkedByteArray data = DecodeWithFallback(bytes, offset, length);
            if (parameters != null)
            {
                data = Predictor.Decode(data, parameters);
            }
            return data;
        }

        public ChunkedByteArray Encode(ChunkedByteArray bytes, long offset, long length)
        {
            ChunkedByteArray data = new ChunkedByteArray(bytes, offset, length);
            if (parameters != null)
            {
                data = Predictor.Encode(data, parameters);
            }
            ByteBuffer memoryStream = new ByteBuffer(65536);
            // The stream is kept in a field so that Dispose can release it; each Encode call
            // replaces it.
            deflaterStream = new DeflaterOutputStream(memoryStream);
            data.WriteTo(deflaterStream, 0L, data.Length);
            // Finish writes the remaining compressed bytes and the trailer without closing the
            // underlying buffer, which is still read on the next line.
            deflaterStream.Finish();
            return memoryStream.ToChunkedArray();
        }

        private ChunkedByteArray DecodeWithFallback(ChunkedByteArray source, long offset, long length)
        {
            try
            {
                return Transform(source, offset, length, (input) => new InflaterInputStream(input));
            }
            catch
            {
                // Any exception from the first attempt restarts decoding at the start of the same
                // slice with the headerless raw-deflate reader.
                return Transform(source, offset, length, (input) => new InflateReadStream(input));
            }
        }

        internal ChunkedByteArray Transform(ChunkedByteArray source, long offset, long length, Func<Stream, Stream> createDecoder)
        {
            ChunkedByteArray slice = new ChunkedByteArray(source, offset, length);
            using (ByteBuffer memoryStream = new ByteBuffer(65536))
            {
                using (ByteBuffer memoryStream2 = new ByteBuffer(slice))
                using (Stream decoder = createDecoder(memoryStream2))
                {
                    byte[] chunk = new byte[4096];
                    int read;
                    // Reads until the decoder returns zero, copying at most 4096 bytes per pass.
                    while ((read = decoder.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        memoryStream.Write(chunk, 0, read);
                    }
                }
                return memoryStream.ToChunkedArray();
            }
        }

        public void Dispose()
        {
            deflaterStream?.Dispose();
        }
    }
}
