/*
 * Maps single-byte character codes to glyph names and Unicode text through a 256-entry table that
 * each subclass supplies, plus a reverse map from glyph name back to code. The decoding methods
 * throw or fall back on codes of 256 and up, and skip or flag codes whose glyph is unknown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using StandardGlyphNames;
using FontEncodings;

namespace CustomFontEncodings
{
    internal abstract class SymbolTableBase : FontEncoding
    {
        /// <summary>
        /// Must hold at least 256 entries, because every code below 256 indexes it directly; it is
        /// called again on each lookup.
        /// </summary>
        protected abstract GlyphName[] GlyphTable();

        protected abstract Dictionary<GlyphName, ushort> GlyphCodeMap();

        protected override int[] GetCodeTable(FontEncoding encoding)
        {
            return null;
        }

        /// <summary>
        /// Unknown glyphs add nothing, so the result can be shorter than the input; the first code
        /// of 256 or more throws, and the text built so far is lost.
        /// </summary>
        public override string ToUnicode(ushort[] characterCodes)
        {
            StringBuilder stringBuilder = new StringBuilder();
            ushort[] array = characterCodes;
            foreach (ushort num in array)
            {
                if (num >= 256)
                {
                    throw new Exception("");
                }
                GlyphName glyphName = GlyphTable()[num];
                if (!glyphName.IsUnknown())
                {
                    stringBuilder.Append(glyphName.GetCharCodes());
                }
            }
            return stringBuilder.ToString();
        }

        public override string ToUnicode(ushort characterCode)
        {
            if (characterCode >= 256)
            {
                throw new Exception("");
            }
            GlyphName glyphName = GlyphTable()[characterCode];
            if (!glyphName.IsUnknown())
            {
                return new string(glyphName.GetCharCodes());
            }
            return "";
        }

        /// <summary>
        /// Unlike ToUnicode, a code that is out of range or has an unknown glyph does not throw but
        /// yields a single U+FFFD and false.
        /// </summary>
        public override bool TryGetGlyphName(Primitives.ByteNumber number, out char[] chars)
        {
            uint code = number.Decimal;
            if (code < 256)
            {
                GlyphName glyphName = GlyphTable()[(ushort)code];
                if (!glyphName.IsUnknown())
                {
                    chars = glyphName.GetCharCodes();
                    return true;
                }
            }
            chars = new char[] { '\uFFFD' };
            return false;
        }

        public override GlyphName GetGlyphName(ushort code)
        {
            if (code >= 256)
            {
                throw new Exception("");
            }
            return GlyphTable()[code];
        }

        /// <summary>
        /// Returns -1 when the glyph name has no code in the subclass map.
        /// </summary>
        public override int GetCharacterCode(GlyphName glyphName)
        {
            if (GlyphCodeMap().ContainsKey(glyphName))
            {
                return GlyphCodeMap()[glyphName];
            }
            return -1;
        }
    }
}
