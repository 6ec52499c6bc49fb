/*
 * Reads the objects stored together in one object stream. The first GetObject call builds a parser
 * over the bytes GetData returns and reads the header of N integer pairs into _offsets. Every call
 * then moves the parser to the entry's offset plus the dictionary's First value and parses one
 * object there.
 */
using Syntax;
using System;
using System.Collections.Generic;

namespace PageTables
{
    /// <summary>
    /// Reads the objects held in a compressed object stream.
    /// </summary>
    internal class PageTableReader : IPageSource
    {
        private readonly ByteSource _byteSource;
        private ObjectParser _parser;
        private int[,] _offsets; // object number and relative offset per entry

        public ParsedValue GetObject(int index)
        {
            if (_parser == null)
            {
                ByteBuffer m_buffer = new ByteBuffer(GetData());
                ObjectParser m_parser = new ObjectParser(m_buffer);
                m_parser.SetSource(_byteSource);
                _parser = m_parser;
                ReadOffsetTable();
            }
            _parser.SetPosition(GetObjectOffset(index));
            return _parser.ReadObject();
        }

        /// <summary>
        /// index is a position in the header, not an object number; with First 20 and header "12 0
        /// 13 40", index 1 gives 40 + 20 = 60.
        /// </summary>
        private int GetObjectOffset(int index)
        {
            if (index < 0 || index >= _offsets.GetLength(0))
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return _offsets[index, 1] + GetDictionary().Get(CMapSymbolKind.First).AsInt();
        }

        /// <summary>
        /// Reads exactly N pairs and fails on any token that is not an integer; the flat list is
        /// then copied so that entries[2i] is the object number and entries[2i+1] its offset.
        /// </summary>
        private void ReadOffsetTable()
        {
            int count = GetDictionary().Get(CMapSymbolKind.N).AsInt();
            if (count < 0)
            {
                throw new Exception("Object stream header: invalid object count.");
            }
            List<int> entries = new List<int>();

            ParsedToken token;
            for (int i = 0; i < count; i++)
            {
                token = _parser.ReadToken();
                if (token.Type != ParsedToken.PdfTokenType.Integer)
                {
                    throw new Exception("Object stream header: object number expected.");
                }
                entries.Add((int)token.GetNumber());

                token = _parser.ReadToken();
                if (token.Type != ParsedToken.PdfTokenType.Integer)
                {
                    throw new Exception("Object stream header: object offset expected.");
                }
                entries.Add((int)token.GetNumber());
            }

            _offsets = new int[count, 2];
            for (int i = 0; i < count; i++)
            {
                _offsets[i, 0] = entries[2 * i];
                _offsets[i, 1] = entries[2 * i + 1];
            }
        }
    }
}
