/*
 * Translates character codes between single-byte font encodings and the glyph list, which is
 * itself a FontEncoding and acts as the common pivot between them. Subclasses supply decoding and
 * a per-target code table through GetCodeMap. MapCode and MapCodes look codes up in that table,
 * ToUnicode and GetGlyphName go from this encoding's codes to glyph-list codes, and
 * GetCodeFromChar and GetCodeFromName go back from the glyph list into this encoding. The static
 * constructor builds one shared instance of each predefined encoding and of the glyph list, and
 * these are read through the static getters and properties.
 */
using System;
using CharacterData;
using Codec;
using FDFYxmDWT2CDhV8BNSB;
using fkZkj1DZa9onTLLq1sT;
using Localization;
using mnsXHMDUKXIjeX2pGn0;
using RdX75FD9kJsPxGmseZN;
using tB5Eb4Df7brCOUbpsfK;
using W5D3BjDMyUnLK5fM0P4;
using WnQ38tDqLeqD3FLfMbe;

namespace FontEncodings
{
    internal abstract class FontEncoding
    {
        public abstract bool TryDecode(CodeUnit code, out char[] chars);

        /// <summary>
        /// Returns a table indexed by this encoding's codes, whose entries are the matching code in
        /// target or -1 when there is none; it returns null when no table exists for that pair. The
        /// mapping methods below rely on both the -1 and the null conventions.
        /// </summary>
        protected abstract int[] GetCodeMap(FontEncoding target);

        public static MacRomanFontEncoding MacRomanEncoding { get; private set; }

        public static WinAnsiFontEncoding WinAnsiEncoding { get; private set; }

        public static MacExpertFontEncoding MacExpertEncoding { get; private set; }

        private static ZapfDingbatsFontEncoding zapfDingbatsEncoding;

        public static ZapfDingbatsFontEncoding GetZapfDingbatsEncoding()
        {
            return zapfDingbatsEncoding;
        }

        private static void SetZapfDingbatsEncoding(ZapfDingbatsFontEncoding encoding)
        {
            zapfDingbatsEncoding = encoding;
        }

        /// <summary>
        /// Runs once, before the class is first used, so every getter afterwards returns the same
        /// shared instance.
        /// </summary>
        static FontEncoding()
        {
            FontEncoding.SetStandardEncoding(new StandardFontEncoding());
            FontEncoding.MacRomanEncoding = new MacRomanFontEncoding();
            FontEncoding.WinAnsiEncoding = new WinAnsiFontEncoding();
            FontEncoding.SetGlyphList(new GlyphList());
            FontEncoding.MacExpertEncoding = new MacExpertFontEncoding();
            FontEncoding.SetSymbolEncoding(new SymbolFontEncoding());
            FontEncoding.SetZapfDingbatsEncoding(new ZapfDingbatsFontEncoding());
        }

        public int[] MapCodes(FontEncoding target, ushort[] codes)
        {
            // Same encoding: codes are widened to int unchanged, with no range check, so {65, 300}
            // gives {65, 300}.
            if (target == this)
            {
                int[] array = new int[codes.Length];
                for (int i = 0; i < codes.Length; i++)
                {
                    array[i] = (int)codes[i];
                }
                return array;
            }
            int[] array2 = this.GetCodeMap(target);
            // No table for this pair: every code maps to -1, again without a range check, so {65,
            // 300} gives {-1, -1}.
            if (array2 == null)
            {
                int[] array3 = new int[codes.Length];
                for (int j = 0; j < codes.Length; j++)
                {
                    array3[j] = -1;
                }
                return array3;
            }
            int[] array4 = new int[codes.Length];
            for (int k = 0; k < codes.Length; k++)
            {
                ushort num = codes[k];
                // Only on this path are codes limited to 0 through 255, and one out-of-range code
                // throws and discards the codes already mapped.
                if (num >= 256)
                {
                    throw new Exception(StringResources.GetString(64318));
                }
                array4[k] = array2[(int)num];
            }
            return array4;
        }

        /// <summary>
        /// Single-code form of MapCodes with the same three outcomes: the code itself, -1 when
        /// there is no table, or a range-checked lookup.
        /// </summary>
        public int MapCode(FontEncoding target, ushort code)
        {
            if (target == this)
            {
                return (int)code;
            }
            int[] array = this.GetCodeMap(target);
            if (array == null)
            {
                return -1;
            }
            if (code >= 256)
            {
                throw new Exception(StringResources.GetString(64318));
            }
            return array[(int)code];
        }

        public virtual string ToUnicode(ushort[] characterCodes)
        {
            // Unlike the single-code overload, a missing glyph-list table throws here instead of
            // yielding an empty result.
            int[] array = this.GetCodeMap(FontEncoding.GetGlyphList());
            if (array == null)
            {
                throw new Exception(StringResources.GetString(64368));
            }
            // Sized as if every code maps, then trimmed to count; for example, codes {65, 7} with
            // 7 unmapped leave one byte and a final length of 1.
            byte[] array2 = new byte[characterCodes.Length];
            int count = 0;
            for (int i = 0; i < characterCodes.Length; i++)
            {
                ushort num = characterCodes[i];
                if (num >= 256)
                {
                    throw new Exception(StringResources.GetString(64318));
                }
                // Unmapped codes (-1) are skipped in this overload.
                if (array[(int)num] == -1)
                {
                    continue;
                }
                // Each glyph-list code is narrowed to a byte before GlyphList.BytesToUnicode turns
                // the collected bytes into text.
                array2[count++] = (byte)array[(int)num];
            }
            Array.Resize(ref array2, count);
            return GlyphList.BytesToUnicode(array2);
        }

        public virtual string ToUnicode(ushort characterCode)
        {
            int num = this.MapCode(FontEncoding.GetGlyphList(), characterCode);
            if (num == -1)
            {
                // Unmapped single codes give an empty string.
                return "";
            }
            return GlyphList.ToUnicode((ushort)num);
        }

        /// <summary>
        /// An unmapped code or a missing glyph-list table gives the unknown name rather than -1 or
        /// an exception, but a code of 256 or more still throws when a table exists.
        /// </summary>
        public virtual CharacterName GetGlyphName(ushort code)
        {
            int num = this.MapCode(FontEncoding.GetGlyphList(), code);
            if (num == -1)
            {
                return CharacterName.GetUnknown();
            }
            return GlyphList.GetName((ushort)num);
        }

        public virtual int GetCodeFromChar(char character)
        {
            int num = GlyphList.GetCode(character);
            if (num == -1)
            {
                return -1;
            }
            // Reverse direction: the character's glyph-list code is mapped from the glyph list
            // into this encoding, so -1 comes back when either step has no entry.
            return FontEncoding.GetGlyphList().MapCode(this, (ushort)num);
        }

        public virtual int GetCodeFromName(CharacterName name)
        {
            // Same two-step lookup as GetCodeFromChar, starting from a glyph name instead of a
            // character.
            int num = GlyphList.GetCode(name);
            if (num == -1)
            {
                return -1;
            }
            return FontEncoding.GetGlyphList().MapCode(this, (ushort)num);
        }

        protected FontEncoding()
        {
        }

        private static StandardFontEncoding standardEncoding;

        public static StandardFontEncoding GetStandardEncoding()
        {
            return standardEncoding;
        }

        private static void SetStandardEncoding(StandardFontEncoding encoding)
        {
            standardEncoding = encoding;
        }

        private static GlyphList glyphList;

        public static GlyphList GetGlyphList()
        {
            return glyphList;
        }

        private static void SetGlyphList(GlyphList list)
        {
            glyphList = list;
        }

        private static SymbolFontEncoding symbolEncoding;

        public static SymbolFontEncoding GetSymbolEncoding()
        {
            return symbolEncoding;
        }

        private static void SetSymbolEncoding(SymbolFontEncoding encoding)
        {
            symbolEncoding = encoding;
        }
    }
}
