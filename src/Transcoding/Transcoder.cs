using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Transcoding
{
    /// <summary>
    /// A text encoding to read font files.
    /// </summary>
    internal class Transcoder
    {
        /// <summary>
        /// The code space ranges of encoded text, by length.
        /// </summary>
        private readonly Dictionary<int, List<Mappings.ByteRange>> codeSpaceRanges;

        /// <summary>
        /// The mapping from codes to encoded text.
        /// </summary>
        private readonly Dictionary<int, List<Codes.CodeMapping>> codeMappings;

        /// <summary>
        /// The Unicode charas corresponding to codes and encoded text.
        /// </summary>
        private readonly List<Tables.CharTable> charTables;
        /// <summary>
        /// The name of this encoding, e.g. Identity-H.
        /// </summary>
        private string name;
        /// <summary>
        /// Text writing mode for vertical or horizontal writing.
        /// </summary>
        private int writingMode;

        /// <summary>
        /// Gets the value converted from raw binary data bytes.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="position">The position to convert.</param>
        /// <param name="length">The length of data to convert.</param>
        /// <returns></returns>
        internal static uint ReadLittleEndian(byte[] data, int position, int length)
        {
            uint y = 0;
            // Least significant byte first: bytes 01 02 at position give 0x0201. Lengths above 4
            // shift bytes past 32 bits.
            for (int i = 0; i < length; i++) y += ((uint)data[position + i] << (i * 8));
            return y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Transcoder"/> class.
        /// </summary>
        internal Transcoder()
        {
            codeSpaceRanges = new Dictionary<int, List<Mappings.ByteRange>>();
            codeMappings = new Dictionary<int, List<Codes.CodeMapping>>();
            charTables = new List<Tables.CharTable>();
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get { return name; } internal set { name = value; } }

        /// <summary>
        /// Gets the writing mode.
        /// </summary>
        public int WritingMode { get { return writingMode; } internal set { writingMode = value; } }

        /// <summary>
        /// Gets a value indicating whether this font includes a specific encoded text in its encodings.
        /// </summary>
        /// <param name="text">The encoded text.</param>
        /// <returns></returns>
        private bool IsInCodeSpace(Codec.CodeUnit text)
        {
            // Ranges are grouped by byte length, so only ranges of the text's own length are
            // tried; a length with no ranges is never in code space.
            if (codeSpaceRanges.ContainsKey(text.GetLength()))
                foreach (Mappings.ByteRange range in codeSpaceRanges[text.GetLength()])
                    if (range.hQJ8T9dVNxe(text))
                        return true;
            return false;
        }

        /// <summary>
        /// Converts the text encoded with this encoding (CMap) to codes.
        /// </summary>
        /// <param name="texts">The encoded text.</param>
        /// <param name="codes">The resulted code.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryToUInt32Array(Codec.CodeUnit[] texts, out uint[] codes)
        {
            codes = new uint[texts.Length];
            // Every element is converted even after a failure, so codes is always fully filled;
            // the result is false if any one failed.
            var d = true;
            for (int e = 0; e < texts.Length; e++)
                if (!TryToUInt32(texts[e], out codes[e]))
                    d = false;
            return d;
        }

        /// <summary>
        /// Converts the text encoded with this encoding (CMap) to a code.
        /// </summary>
        /// <param name="text">The encoded text.</param>
        /// <param name="code">The resulted code.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryToUInt32(Codec.CodeUnit text, out uint code)
        {
            // codeMappings is indexed by the same length that passed the code-space check; a
            // length that has ranges but no mappings falls through to the fallback.
            if (IsInCodeSpace(text) && codeMappings.ContainsKey(text.GetLength()))
                foreach (Codes.CodeMapping mapping in codeMappings[text.GetLength()])
                    if (mapping.DQ58TmDA2a8(text))
                        return mapping.X5l8T13BFta(text, out code);
            // On failure the code falls back to the big-endian value of the raw bytes.
            code = text.Decimal;
            return false;
        }

        /// <summary>
        /// Converts the codes encoded with this encoding (CMap) to texts.
        /// </summary>
        /// <param name="codes">The codes.</param>
        /// <param name="texts">The resulted encoded texts.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryFromUInt32Array(uint[] codes, out Codec.CodeUnit[] texts)
        {
            texts = new Codec.CodeUnit[codes.Length];
            var d = true;
            for (int e = 0; e < codes.Length; e++)
                if (!TryFromUInt32(codes[e], out texts[e]))
                    d = false;
            return d;
        }

        /// <summary>
        /// Converts the code encoded with this encoding (CMap) to a text.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="text">The resulted encoded text.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryFromUInt32(uint code, out Codec.CodeUnit text)
        {
            // All lengths are searched, in dictionary order, and the first mapping that accepts
            // the code wins.
            foreach (List<Codes.CodeMapping> mappings in codeMappings.Values)
                foreach (Codes.CodeMapping mapping in mappings)
                {
                    Codec.CodeUnit r;
                    if (mapping.iXT8TdhnqoQ(code, out r))
                    {
                        text = r;
                        return true;
                    }
                }
            // The fallback is always two bytes wide, so codes above 0xFFFF lose their high bytes.
            text = new Codec.CodeUnit(code, 2);
            return false;
        }

        /// <summary>
        /// Converts the raw binary data to encoded texts.
        /// </summary>
        /// <param name="data">The raw binary data.</param>
        /// <param name="texts">The resulted encoded text.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryParseCodes(byte[] data, out Codec.CodeUnit[] texts)
        {
            int position = 0;
            var results = new List<Codec.CodeUnit>();
            // Each step takes the shortest length from 1 to 4 whose ranges accept the bytes at
            // position, so a shorter range shadows a longer one with the same prefix.
            while (position < data.Length)
            {
                int l = 1;
                for (; l <= 4; l++)
                {
                    var extracted = false;
                    if (codeSpaceRanges.ContainsKey(l))
                        if (codeSpaceRanges[l].Any(range => range.fC88TaQqsWZ(data, position, l)))
                        {
                            results.Add(ExtractCode(data, position, l));
                            extracted = true;
                            position += l;
                        }
                    if (extracted)
                        break;
                }
                // l reaches 5 only when no length matched; then the whole parse fails with an
                // empty array and earlier units are dropped.
                if (l > 4)
                {
                    texts = new Codec.CodeUnit[0];
                    return false;
                }
            }
            texts = results.ToArray();
            return true;
        }

        /// <summary>
        /// Subparts codeSpaceRanges from <c>data</c> and creates a new text object.
        /// </summary>
        /// <param name="data">Source data.</param>
        /// <param name="position">Start position in data.</param>
        /// <param name="length">Length in data.</param>
        /// <returns>Text object.</returns>
        private Codec.CodeUnit ExtractCode(byte[] data, int position, int length)
        {
            var temp = new byte[length];
            for (int i = 0; i < length; i++) temp[i] = data[position + i];
            return new Codec.CodeUnit(temp);
        }

        /// <summary>
        /// Converts the encoded text to codes.
        /// </summary>
        /// <param name="encoded">The encoded text.</param>
        /// <param name="data">The resulted codes.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryToBytes(Codec.CodeUnit[] encoded, out byte[] data)
        {
            var r = true;
            var e = new System.IO.MemoryStream();
            foreach (Codec.CodeUnit text in encoded)
            {
                // Units outside the code space are left out of the output but the rest are still
                // written, so the bytes may be shorter than the input.
                if (IsInCodeSpace(text)) e.Write(text.GetBytes(), 0, text.GetBytes().Length);
                else r = false;
            }
            data = e.ToArray();
            return r;
        }

        /// <summary>
        /// Converts the encoded text to codes.
        /// </summary>
        /// <param name="encoded">The encoded text.</param>
        /// <param name="data">The resulted codes.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryCopyBytes(Codec.CodeUnit encoded, out byte[] data)
        {
            data = new byte[encoded.GetBytes().Length];
            // The copy is made even when the unit is outside the code space; only the return value
            // reports that.
            Array.Copy(encoded.GetBytes(), data, encoded.GetBytes().Length);
            return IsInCodeSpace(encoded);
        }

        /// <summary>
        /// Converts the texts to Unicode.
        /// </summary>
        /// <param name="texts">The texts.</param>
        /// <param name="unicode">The resulted Unicode.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryToString(Codec.CodeUnit[] texts, out string unicode)
        {
            var r = true;
            var e = new StringBuilder();
            foreach (Codec.CodeUnit text in texts)
            {
                char[] unicodes;
                // On failure TryToChars yields a single U+0000, which is still appended, so the
                // output keeps one char per unreadable unit.
                if (TryToChars(text, out unicodes)) e.Append(unicodes);
                else { e.Append(unicodes); r = false; }
            }
            unicode = e.ToString();
            return r;
        }

        /// <summary>
        /// Converts the code to Unicode.
        /// </summary>
        /// <param name="text">The code.</param>
        /// <param name="unicode">The resulted Unicode.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryToChars(Codec.CodeUnit text, out char[] unicode)
        {
            foreach (Tables.CharTable mapping in charTables)
            {
                // charTables is searched front to back and tables are inserted at the front, so
                // later additions override earlier ones.
                if (mapping.j9I8TS4Lh0b(text, out var code))
                {
                    unicode = new char[code.GetLength() / 2];
                    for (int i = 0; i < code.GetLength() / 2; i++)
                    {
                        // The destination is big-endian UTF-16 and the byte pair is swapped for
                        // BitConverter; an odd trailing byte is ignored.
                        char c = BitConverter.ToChar(new byte[] { code.GetBytes()[i * 2 + 1], code.GetBytes()[i * 2] }, 0);
                        unicode[i] = c;
                    }
                    return true;
                }
            }
            unicode = new char[1];
            return false;
        }

        /// <summary>
        /// Converts the Unicode (little-endian) to texts.
        /// </summary>
        /// <param name="unicode">Unicode (little-endian).</param>
        /// <param name="texts">The resulted texts.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryFromString(string unicode, out Codec.CodeUnit[] texts)
        {
            var r = true;
            // One unit per UTF-16 char, so a surrogate pair is encoded as two separate units.
            texts = new Codec.CodeUnit[unicode.Length];
            for (int e = 0; e < unicode.Length; e++)
                if (!TryEncodeChar(unicode[e], out texts[e]))
                    r = false;
            return r;
        }

        /// <summary>
        /// Converts the code to a text.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="text">The encoded text.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryEncodeUInt32(uint code, out Codec.CodeUnit text)
        {
            // Convert the code to a text.
            var encoded = new Codec.CodeUnit(BitConverter.GetBytes(code));
            // Convert the text back to the Unicode to check if the text is contained.
            foreach (var mapping in charTables)
            {
                // BitConverter yields four bytes in machine order, little-endian on the usual
                // platforms, unlike the big-endian form used by TryEncodeChar.
                if (mapping.v5V8TB8XTHr(encoded, out var result))
                {
                    text = result;
                    return true;
                }
            }
            text = encoded;
            return false;
        }

        /// <summary>
        /// Converts a Unicode to a text by big-endian.
        /// </summary>
        /// <param name="unicode">Unicode.</param>
        /// <param name="text">The resulted text.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryEncodeChar(char unicode, out Codec.CodeUnit text)
        {
            // Convert the Unicode to a big-endian text.
            var encoded = new Codec.CodeUnit(unicode);
            // Convert the text back to the Unicode to check if the text is contained.
            foreach (var mapping in charTables)
            {
                // The first table in charTables to accept the unit gives the result; if none does,
                // the big-endian Unicode bytes are returned as they are.
                if (mapping.v5V8TB8XTHr(encoded, out var result))
                {
                    text = result;
                    return true;
                }
            }
            text = encoded;
            return false;
        }

        /// <summary>
        /// Converts the raw binary data to texts.
        /// </summary>
        /// <param name="data">The raw binary data.</param>
        /// <param name="unicode">The resulted Unicode.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryDecodeToString(byte[] data, out string unicode)
        {
            Codec.CodeUnit[] e;
            // Both steps always run, so unicode is set even when parsing fails; after a parse
            // failure it is built from an empty array.
            bool r = TryParseCodes(data, out e);
            bool t = TryToString(e, out unicode);
            // The non-short-circuit & keeps both results without skipping either call.
            return r & t;
        }

        /// <summary>
        /// Converts the Unicode (little-endian) to codes.
        /// </summary>
        /// <param name="unicode">Unicode (little-endian).</param>
        /// <param name="data">The resulted codes.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryEncodeToBytes(string unicode, out byte[] data)
        {
            Codec.CodeUnit[] e;
            bool r = TryFromString(unicode, out e);
            bool t = TryToBytes(e, out data);
            return r & t;
        }

        /// <summary>
        /// Converts the Unicode text to binary data.
        /// </summary>
        /// <param name="unicode">The Unicode text.</param>
        /// <param name="data">The resulted binary data.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryEncodeCharToBytes(char unicode, out byte[] data)
        {
            Codec.CodeUnit e;
            bool r = TryEncodeChar(unicode, out e);
            bool t = TryCopyBytes(e, out data);
            return r & t;
        }

        /// <summary>
        /// Converts the codes to encoded text as raw data.
        /// </summary>
        /// <param name="codes">The codes.</param>
        /// <param name="data">The resulted encoded text as raw data.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryEncodeUInt32ArrayToBytes(uint[] codes, out byte[] data)
        {
            Codec.CodeUnit[] e;
            bool r = TryFromUInt32Array(codes, out e);
            bool t = TryToBytes(e, out data);
            return r & t;
        }

        /// <summary>
        /// Converts the code to the encoded text as raw data.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="data">The resulted encoded text as raw data.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryEncodeUInt32ToBytes(uint code, out byte[] data)
        {
            Codec.CodeUnit e;
            bool r = TryFromUInt32(code, out e);
            bool t = TryCopyBytes(e, out data);
            return r & t;
        }

        /// <summary>
        /// Converts raw binary data to codes.
        /// </summary>
        /// <param name="data">The raw binary data.</param>
        /// <param name="codes">The resulted codes.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryDecodeToUInt32Array(byte[] data, out uint[] codes)
        {
            Codec.CodeUnit[] e;
            bool r = TryParseCodes(data, out e);
            bool t = TryToUInt32Array(e, out codes);
            return r & t;
        }

        /// <summary>
        /// Converts codes to Unicode.
        /// </summary>
        /// <param name="codes">The codes.</param>
        /// <param name="unicode">The resulted Unicode.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryUInt32ArrayToString(uint[] codes, out string unicode)
        {
            Codec.CodeUnit[] e;
            bool r = TryFromUInt32Array(codes, out e);
            bool t = TryToString(e, out unicode);
            return r & t;
        }

        /// <summary>
        /// Converts the code to a Unicode.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="unicode">The resulted Unicode.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryUInt32ToChars(uint code, out char[] unicode)
        {
            Codec.CodeUnit e;
            bool r = TryFromUInt32(code, out e);
            bool t = TryToChars(e, out unicode);
            return r & t;
        }

        /// <summary>
        /// Converts the Unicode (little-endian encoded) to codes.
        /// </summary>
        /// <param name="unicode">The Unicode (little-endian encoded).</param>
        /// <param name="codes">The resulted codes.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryStringToUInt32Array(string unicode, out uint[] codes)
        {
            Codec.CodeUnit[] e;
            bool r = TryFromString(unicode, out e);
            bool t = TryToUInt32Array(e, out codes);
            return r & t;
        }

        /// <summary>
        /// Converts the Unicode to a code.
        /// </summary>
        /// <param name="unicode">The Unicode.</param>
        /// <param name="code">The resulted code.</param>
        /// <returns>True if succeeded otherwise false.</returns>
        public bool TryCharToUInt32(char unicode, out uint code)
        {
            Codec.CodeUnit e;
            bool r = TryEncodeChar(unicode, out e);
            bool t = TryToUInt32(e, out code);
            return r & t;
        }

        /// <summary>
        /// Adds a code space range.
        /// </summary>
        /// <param name="begin">The start code of the range.</param>
        /// <param name="end">The end code of the range.</param>
        internal void AddCodeSpaceRange(byte[] begin, byte[] end)
        {
            var mapping = new Mappings.ByteRange(begin, end);
            // Ranges are keyed by the length reported by the range itself, which must match the
            // unit lengths used in IsInCodeSpace and TryParseCodes.
            if (!codeSpaceRanges.ContainsKey(mapping.WDP8THWDBdm()))
                codeSpaceRanges.Add(mapping.WDP8THWDBdm(), new List<Mappings.ByteRange>() { mapping });
            else
                codeSpaceRanges[mapping.WDP8THWDBdm()].Add(mapping);
        }

        /// <summary>
        /// Converts a range of code space to a Unicode.
        /// </summary>
        /// <param name="srcBegin">A start source code.</param>
        /// <param name="srcEnd">An end source code.</param>
        /// <param name="dstOne">A destination Unicode.</param>
        internal void AddCharTable(byte[] srcBegin, byte[] srcEnd, byte[] dstOne)
        {
            // Inserted at the front so the most recently added table takes precedence in lookups.
            charTables.Insert(0, new Tables.CharTable(srcBegin, srcEnd, dstOne));
        }

        /// <summary>
        /// Converts a range of code space to Unicodes.
        /// </summary>
        /// <param name="srcBegin">The start value of the source code space range.</param>
        /// <param name="srcEnd">The end value of the source code space range.</param>
        /// <param name="dstArray">The destination Unicodes.</param>
        internal void AddCharTableFromRanges(byte[] srcBegin, byte[] srcEnd, byte[][] dstArray)
        {
            charTables.Insert(0, new Tables.CharTable(srcBegin, srcEnd, dstArray));
        }

        /// <summary>
        /// Adds a mapping from a range of encoded text to codes.
        /// </summary>
        /// <param name="srcBegin">The start source encoded text.</param>
        /// <param name="srcEnd">The end source encoded text.</param>
        /// <param name="dstBegin">The destination code.</param>
        internal void AddCodeMapping(byte[] srcBegin, byte[] srcEnd, ushort dstBegin)
        {
            var mapping = new Codes.CodeMapping(srcBegin, srcEnd, dstBegin);
            // Keyed by the length of srcBegin only, and new mappings go first so they take
            // precedence in TryToUInt32 and TryFromUInt32.
            if (codeMappings.ContainsKey(srcBegin.Length))
                codeMappings[srcBegin.Length].Insert(0, mapping);
            else
                codeMappings.Add(srcBegin.Length, new List<Codes.CodeMapping>() { mapping });
        }
    }
}
