/*
 * Treats codes as MacRomanEncoding and turns them into text by translating each code into the
 * symbol encoding and letting that encoding decode it. Translation tables toward three other
 * encodings are read once when the type loads, each pairing the MacRomanEncoding column with one
 * other column.
 */
using System;

namespace SymbolicFontEncodings
{
    internal class MacRomanEncodingTable : FontEncodings.FontEncoding
    {
        private static readonly int[] symbolCodes;
        private static readonly int[] builtInCodes;
        private static readonly int[] winAnsiCodes;

        /// <summary>
        /// Fills the tables from FontResources.LatinEncodings.
        /// </summary>
        static MacRomanEncodingTable()
        {
            symbolCodes = ReadCodeTable("MacRomanEncoding", "PDFDocEncoding");
            builtInCodes = ReadCodeTable("MacRomanEncoding", "StandardEncoding");
            winAnsiCodes = ReadCodeTable("MacRomanEncoding", "WinAnsiEncoding");
        }

        protected override int[] GetCodeTable(FontEncodings.FontEncoding encoding)
        {
            // Encodings are compared by reference, and the table built against the PDFDocEncoding
            // column is the one paired with the symbol encoding.
            if (encoding == FontEncodings.FontEncoding.GetSymbolEncoding())
            {
                return symbolCodes;
            }
            else if (encoding == FontEncodings.FontEncoding.GetBuiltInEncoding())
            {
                return builtInCodes;
            }
            else if (encoding == FontEncodings.FontEncoding.WinAnsiEncoding)
            {
                return winAnsiCodes;
            }
            return null;
        }

        public override bool TryGetGlyphName(Primitives.ByteNumber number, out char[] chars)
        {
            uint code = number.Decimal;
            if (code < 256)
            {
                // TranslateCode gives -1 when the code has no counterpart; in that case, or for
                // codes of 256 and up, the result is U+FFFD and false. Otherwise the symbol
                // encoding's own answer, chars included, is returned.
                int translated = TranslateCode(FontEncodings.FontEncoding.GetSymbolEncoding(), (ushort)code);
                if (translated != -1)
                {
                    Primitives.ByteNumber symbolNumber = new Primitives.ByteNumber((uint)translated, 1);
                    return FontEncodings.FontEncoding.GetSymbolEncoding().TryGetGlyphName(symbolNumber, out chars);
                }
            }
            chars = new char[] { '\uFFFD' };
            return false;
        }
    }
}
