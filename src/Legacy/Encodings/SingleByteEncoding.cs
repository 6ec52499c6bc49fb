/*
 * Maps single-byte character codes to glyph names by translating each code into the encoding
 * returned by GetSymbolEncoding and asking that encoding for the name. Three code tables are built
 * once in the static constructor, and GetCodeTable hands out one of them according to the encoding
 * it is given.
 */
using System;

namespace Legacy.Encodings
{
    internal class SingleByteEncoding : FontEncodings.FontEncoding
    {
        private static readonly int[] symbolCodes;

        private static readonly int[] macRomanCodes;

        private static readonly int[] builtInCodes;

        /// <summary>
        /// Fills the tables from FontResources.LatinEncodings; this is WinAnsiEncoding.
        /// </summary>
        static SingleByteEncoding()
        {
            symbolCodes = ReadCodeTable("WinAnsiEncoding", "PDFDocEncoding");
            macRomanCodes = ReadCodeTable("WinAnsiEncoding", "MacRomanEncoding");
            builtInCodes = ReadCodeTable("WinAnsiEncoding", "StandardEncoding");
        }

        internal SingleByteEncoding()
        {
        }

        public override bool TryGetGlyphName(Primitives.ByteNumber code, out char[] glyph)
        {
            uint num = code.Decimal;
            // Code 173 is answered directly with a soft hyphen, before any table lookup.
            if (num == 173)
            {
                glyph = new char[1] { '\u00ad' };
                return true;
            }
            // Codes of 256 and above skip translation and fall through to the failure result.
            if (num < 256)
            {
                int num2 = TranslateCode(FontEncodings.FontEncoding.GetSymbolEncoding(), (ushort)num);
                // A result of -1 means this code has no counterpart in the target encoding.
                if (num2 != -1)
                {
                    Primitives.ByteNumber translated = new Primitives.ByteNumber((uint)num2, 1);
                    return FontEncodings.FontEncoding.GetSymbolEncoding().TryGetGlyphName(translated, out glyph);
                }
            }
            // Any unmapped code yields the U+FFFD replacement character and returns false.
            glyph = new char[1] { '�' };
            return false;
        }

        protected override int[] GetCodeTable(FontEncodings.FontEncoding encoding)
        {
            if (encoding != FontEncodings.FontEncoding.GetSymbolEncoding())
            {
                if (encoding == FontEncodings.FontEncoding.MacRomanEncoding)
                {
                    return macRomanCodes;
                }
                if (encoding == FontEncodings.FontEncoding.GetBuiltInEncoding())
                {
                    return builtInCodes;
                }
                // Any encoding other than these three gets null rather than a table.
                return null;
            }
            return symbolCodes;
        }
    }
}
