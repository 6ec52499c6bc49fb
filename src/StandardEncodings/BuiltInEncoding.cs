/*
 * Maps the built-in encoding's codes into the symbol, MacRoman and WinAnsi encodings through three
 * vectors. The static constructor reads these once from the Latin encodings resource, using the
 * StandardEncoding column as source. GetCodeTable picks a vector by comparing the target with the
 * shared instances, and TryGetGlyphName finds names through the symbol encoding.
 */
namespace StandardEncodings
{
    using System;
    using FontEncodings;
    using Primitives;

    internal class BuiltInEncoding : FontEncoding
    {
        private static readonly int[] StandardVector;

        private static readonly int[] MacRomanVector;

        private static readonly int[] WinAnsiVector;

        /// <summary>
        /// Fills the vectors from FontResources.LatinEncodings; this is StandardEncoding.
        /// </summary>
        static BuiltInEncoding()
        {
            StandardVector = ReadCodeTable("StandardEncoding", "PDFDocEncoding");
            MacRomanVector = ReadCodeTable("StandardEncoding", "MacRomanEncoding");
            WinAnsiVector = ReadCodeTable("StandardEncoding", "WinAnsiEncoding");
        }

        public override bool TryGetGlyphName(ByteNumber p0, out char[] p1)
        {
            var a = (uint)p0.Decimal;
            // Codes of 256 or more, and codes with no symbol-encoding counterpart, give false and
            // a single U+FFFD character.
            if (a < 256)
            {
                int code = TranslateCode(GetSymbolEncoding(), (ushort)a);
                if (code != -1)
                {
                    ByteNumber codePoint = new ByteNumber((uint)code, 1);
                    return GetSymbolEncoding().TryGetGlyphName(codePoint, out p1);
                }
            }
            p1 = new char[] { '�' };
            return false;
        }

        protected override int[] GetCodeTable(FontEncoding p0)
        {
            if (ReferenceEquals(p0, GetSymbolEncoding()))
            {
                return StandardVector;
            }
            else if (ReferenceEquals(p0, FontEncoding.MacRomanEncoding))
            {
                return MacRomanVector;
            }
            else if (ReferenceEquals(p0, FontEncoding.WinAnsiEncoding))
            {
                return WinAnsiVector;
            }
            // Any other target gives null, so TranslateCode returns -1 for it.
            return null;
        }
    }
}
