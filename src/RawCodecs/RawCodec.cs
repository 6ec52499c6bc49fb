/*
 * A pass-through codec for crypt filter declarations. Both directions return a new view of the
 * given range unchanged when there are no parameters, when there is no name entry, or when the
 * name is the identity symbol; any other name throws NotSupportedException.
 */
using System;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using App.Caching2;
using Crypto.Core;
using ObjectTree;
using StreamFilters;

namespace RawCodecs
{
    internal class RawCodec : IStreamCodec, IDisposable
    {
        private readonly TreeNode parameters;

        internal RawCodec(TreeNode parameters)
        {
            this.parameters = parameters;
        }

        public ChunkedByteArray Decode(ChunkedByteArray bytes, long offset, long length)
        {
            // For example, parameters whose name entry holds a symbol other than the identity skip
            // this branch and reach the throw.
            if (parameters == null || parameters.GetChild(CacheKey.NameKey) == null || parameters.GetChild(CacheKey.NameKey).AsIndexed().Symbol == CacheKey.Identity)
            {
                return new ChunkedByteArray(bytes, offset, length);
            }

            throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(77616));
        }

        public ChunkedByteArray Encode(ChunkedByteArray bytes, long offset, long length)
        {
            if (parameters == null || parameters.GetChild(CacheKey.NameKey) == null || parameters.GetChild(CacheKey.NameKey).AsIndexed().Symbol == CacheKey.Identity)
            {
                return new ChunkedByteArray(bytes, offset, length);
            }
            throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(77616));
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
