/*
 * An LZW codec with an optional predictor. Decoding runs the LZW decoder and then reverses the
 * predictor, while encoding applies the predictor and then LZW-compresses, so each direction
 * undoes the other in reverse order.
 */
using System;
using Crypto.Core;
using ObjectTree;
using PdfFilters;
using StreamFilters;

namespace TransformCodecs
{
    internal class TransformCodec : IStreamCodec, IDisposable
    {
        private readonly TreeNode parameters;

        internal TransformCodec(TreeNode parameters)
        {
            this.parameters = parameters;
        }

        public ChunkedByteArray Decode(ChunkedByteArray bytes, long offset, long length)
        {
            ChunkedByteArray data = new Compression.LzwDecoding.LzwDecoder().Decode(bytes);
            if (parameters != null)
            {
                // The predictor settings come from the parameters node given at construction, so
                // decoding and encoding use the same settings.
                data = Predictor.Decode(data, parameters);
            }
            return data;
        }

        public ChunkedByteArray Encode(ChunkedByteArray bytes, long offset, long length)
        {
            ChunkedByteArray data = new ChunkedByteArray(bytes);
            if (parameters != null)
            {
                data = Predictor.Encode(data, parameters);
            }
            return new Compression.LzwEncoding.LzwEncoder().Encode(data);
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
