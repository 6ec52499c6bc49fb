/*
 * Two glyph maps that turn single-byte character codes into Unicode by way of the symbol encoding.
 * Each TryGetUnicode uses FindCode to look up a code below 256 in the symbol encoding and, if
 * found, lets SymbolEncoding produce the characters. Any other code yields U+FFFD and false.
 * GetCodeTable supplies the static table matching a given encoding.
 */
using System;

namespace StandardEncodings
{
    internal class StandardGlyphMap : EncodingBase
    {
        private static readonly int[] _standardTable;

        private static readonly int[] _winAnsiTable;

        private static readonly int[] _symbolTable;
        internal StandardGlyphMap() { }
        protected override int[] GetCodeTable(EncodingBase encoding)
        {
            // The object casts compare references, so only the exact shared encoding instances
            // match and any overloaded equality is bypassed; other encodings get null.
            if ((object)encoding == (object)SymbolEncoding)
                return _symbolTable;
            else if ((object)encoding == (object)StandardEncoding)
                return _standardTable;
            else if ((object)encoding == (object)WinAnsiEncoding)
                return _winAnsiTable;
            else
                return null;
        }
        public override bool TryGetUnicode(CharacterCode code, out char[] character)
        {
            uint c = code.Decimal;
            if (c < 256)
            {
                // find code in the symbol encoding
                var symbol = FindCode(SymbolEncoding, (ushort)c);
                // A result of -1 is treated as not found, so the code falls through to the
                // replacement character.
                if (symbol != -1)
                {
                    var symbolCode = new CharacterCode((uint)symbol, 1);
                    return SymbolEncoding.TryGetUnicode(symbolCode, out character);
                }
            }
            character = new[] { '\uFFFD' };
            return false;
        }
    }
}

namespace MacRomanEncodings
{
    internal class MacRomanGlyphMap : EncodingBase
    {
        private static readonly int[] _standardTable;
        private static readonly int[] _macRomanTable;
        private static readonly int[] _symbolTable;
        internal MacRomanGlyphMap() { }
        public override bool TryGetUnicode(CharacterCode code, out char[] character)
        {
            uint c = code.Decimal;
            // Code 173 maps directly to U+00AD, the soft hyphen, before any symbol lookup.
            if (c == 173)
            {
                character = new[] { '\u00AD' };
                return true;
            }
            else if (c < 256)
            {
                // find code in the symbol encoding
                var symbol = FindCode(SymbolEncoding, (ushort)c);
                if (symbol != -1)
                {
                    var symbolCode = new CharacterCode((uint)symbol, 1);
                    return SymbolEncoding.TryGetUnicode(symbolCode, out character);
                }
            }
            character = new[] { '\uFFFD' };
            return false;
        }
        /// <summary>
        /// Same reference matching as the standard map, with MacRomanEncoding in place of
        /// WinAnsiEncoding.
        /// </summary>
        protected override int[] GetCodeTable(EncodingBase encoding)
        {
            if ((object)encoding == (object)SymbolEncoding)
                return _symbolTable;
            else if ((object)encoding == (object)MacRomanEncoding)
                return _macRomanTable;
            else if ((object)encoding == (object)StandardEncoding)
                return _standardTable;
            else
                return null;
        }
    }
}
