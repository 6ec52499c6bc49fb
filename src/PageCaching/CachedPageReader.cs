/*
 * Lazily decodes a cached encoded stream whose data begins with N pairs of integers, then turns an
 * index into an element read at an offset taken from those pairs. Readers are shared per stream
 * through the provider's memory cache. An index past this stream's N entries is passed on, reduced
 * by N, to the reader for the stream named under Extends. The decoded buffer and the pair table
 * are built on the first ReadPage call and reused after that.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Extensions.Caching.Memory;

using App.Caching2;
using Buffers;
using CacheProviding;
using Pdf.Utilities;
using PdfEncodedStreams;
using Serialization.Decoding;
using Tree.Core;

namespace PageCaching
{
    internal class CachedPageReader : IDisposable
    {
        private readonly PdfEncodedStream _key;
        private readonly ICacheProvider _info;

        private Stream _sourceStream;
        private StreamDecoder _filteredStream;
        /// <summary>
        /// Holds N rows read from the stream header. Column 1 is the element's offset relative to
        /// the First value; column 0 is stored but not read here.
        /// </summary>
        private int[,] _pageCropBoxes;

        /// <summary>
        /// Returns the reader already cached under this stream key, so the decoded state is built
        /// once per stream.
        /// </summary>
        public static CachedPageReader GetOrCreate(PdfEncodedStream key, ICacheProvider info)
        {
            CachedPageReader document;

            if (info.GetMemoryCache().TryGetValue(key, out document))
                return document;

            document = new CachedPageReader(key, info);
            info.GetMemoryCache().Set(key, document);
            return document;
        }

        private CachedPageReader(PdfEncodedStream key, ICacheProvider info)
        {
            _key = key;
            _info = info;
        }

        public TreeNode ReadPage(int page)
        {
            return ReadPage(page, new HashSet<PdfEncodedStream>());
        }

        private TreeNode ReadPage(int page, HashSet<PdfEncodedStream> visited)
        {
            // Each stream may be visited only once per lookup, which stops a cycle of Extends
            // links from recursing forever.
            if (page < 0 || !visited.Add(_key))
                throw new Exception("Bad crop page index.");

            if (_sourceStream == null)
            {
                _sourceStream = new ByteBuffer(_key.GetDecodedData());
                var decoder = new StreamDecoder(_sourceStream);
                decoder.ReferenceTable = _info;
                _filteredStream = decoder;
                LoadDocument();
            }

            var count = _pageCropBoxes.GetLength(0);

            if (page < count)
            {
                _filteredStream.SkipBytes(GetObjectOffset(page));
                var node = _filteredStream.ReadElement(null, 0u, 0u, true);
                // Marked elements are passed over; the first unmarked one is frozen and returned.
                while (node.IsMarked())
                    node = _filteredStream.ReadElement(null, 0u, 0u, true);

                node.SetFrozen(true);
                return node;
            }

            var extends = _key.GetStreamDictionary().GetStream(CacheKey.Extends);
            if (extends != null)
            {
                var extendsReader = GetOrCreate(extends, _info);
                // Example: with N = 3 here, index 5 becomes index 2 in the extended stream.
                return extendsReader.ReadPage(page - count, visited);
            }

            throw new Exception("Bad crop page index.");
        }

        private int GetObjectOffset(int page)
        {
            return _pageCropBoxes[page, 1] + _key.GetStreamDictionary().GetNumber(CacheKey.First).GetIntValue();
        }

        private void LoadDocument()
        {
            var pageCount = _key.GetStreamDictionary().GetNumber(CacheKey.N).GetIntValue();
            // This is a loose sanity bound on N, for example a 10-byte buffer admits at most 5
            // entries.
            if (pageCount < 0 || pageCount > _sourceStream.Length / 2)
                throw new Exception("Bad page crop count");

            _pageCropBoxes = new int[pageCount, 2];

            for (int i = 0; i < pageCount; i++)
            {
                var token = _filteredStream.NextToken();
                if (token.Type != TypeValuePair.PairKind.Integer)
                    throw new Exception("Bad page crop token type");

                _pageCropBoxes[i, 0] = (int)token.GetValue();

                token = _filteredStream.NextToken();
                if (token.Type != TypeValuePair.PairKind.Integer)
                    throw new Exception("Bad page crop token type");

                _pageCropBoxes[i, 1] = (int)token.GetValue();
            }
        }

        public void Dispose()
        {
            _sourceStream?.Dispose();
        }
    }
}
