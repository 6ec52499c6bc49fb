/*
 * Reads objects packed inside an encoded stream. The first GetObject call decodes the stream data,
 * wraps it in a StreamDecoder tied to the archive reader, and reads the header. The header is the
 * number of integer pairs stored under CacheKey.N in the stream dictionary, read into
 * _objectOffsets. To fetch an object, the second integer of its pair is added to the value under
 * CacheKey.First, the decoder skips by that amount, and the next typed object is read. Later calls
 * reuse the same decoder and table.
 */
using System;
using System.Collections.Generic;
using App.Caching2;
using Buffers;
using Pdf.Utilities;
using PdfEncodedStreams;
using Readers;
using Serialization.Decoding;
using Tree.Core;

namespace ObjectStreams
{
    internal class ObjectStreamReader : PdfEncodedStream
    {
        private readonly ArchiveReader _archiveReader;
        private StreamDecoder _decoder;
        /// <summary>
        /// Holds one row per object: column 0 is the first integer of its header pair and column 1
        /// is the second, which GetObjectPosition adds to the First value.
        /// </summary>
        private int[,] _objectOffsets;

        public TreeNode GetObject(int index)
        {
            // Setup runs once; the header must be read right after the decoder is created, because
            // ReadObjectOffsets takes its tokens from _decoder.
            if (_decoder == null)
            {
                var buffer = new ByteBuffer(GetDecodedData());
                var owner = this;
                var decoder = new StreamDecoder(buffer);
                decoder.ReferenceTable(owner._archiveReader);
                owner._decoder = decoder;

                ReadObjectOffsets();
            }
            _decoder.SkipBytes(GetObjectPosition(index));
            return _decoder.ReadTypedObject();
        }

        private int GetObjectPosition(int index)
        {
            // With a count of zero every index is out of range.
            if (index < 0 || index >= _objectOffsets.GetLength(0))
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            return _objectOffsets[index, 1] + GetStreamDictionary()
                .GetBoolean(CacheKey.First).Q7dOgigcUfd();
        }

        private void ReadObjectOffsets()
        {
            int count = GetStreamDictionary()
                .GetBoolean(CacheKey.N).Q7dOgigcUfd();
            // A negative count is rejected; a count of zero gives an empty table.
            if (count < 0)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424756944));
            }

            var values = new List<int>();
            {
                for (int i = 0; i < count; i++)
                {
                    // Each object needs two integer tokens in a row; any other token type throws.
                    var token = _decoder.NextToken();
                    if (token.Type != TypeValuePair.PairKind.Integer)
                    {
                        throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424756944));
                    }

                    values.Add((int)token.GetValue());
                    token = _decoder.NextToken();
                    if (token.Type != TypeValuePair.PairKind.Integer)
                    {
                        throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683376082));
                    }

                    values.Add((int)token.GetValue());
                }
            }

            // The flat list is copied into rows: header "10 0 11 25" with a count of 2 gives rows
            // (10, 0) and (11, 25).
            _objectOffsets = new int[count, 2];
            for (int i = 0; i < count; i++)
            {
                _objectOffsets[i, 0] = values[2 * i];
                _objectOffsets[i, 1] = values[2 * i + 1];
            }
        }
    }
}
