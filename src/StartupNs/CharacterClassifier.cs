/*
 * Decodes and encodes single-byte text using tables filled when the type loads: code to glyph
 * name, code to Unicode char, and reverse maps from glyph name and from char back to code. The
 * static constructor fills the forward tables and then calls Initialize, which derives both
 * reverse maps from them. After that, the static helpers convert byte arrays and strings with no
 * further setup. Codes below 256 that have no table row keep an unknown glyph and decode to the
 * char of the same number.
 */
using System;
using StandardGlyphNames;
using Primitives;
using FontEncodings;

namespace StartupNs
{
    internal class CharacterClassifier : FontEncoding
    {
        private static readonly int[] macRomanCodes;
        private static readonly int[] builtInCodes;
        private static readonly int[] winAnsiCodes;
        private static readonly GlyphName[] glyphNames;
        private static System.Collections.Generic.Dictionary<GlyphName, ushort> glyphCodes;
        private static bool initialized;
        private static readonly System.Collections.Generic.Dictionary<char, byte> charToByte;
        private static readonly char[] byteToChar;

        /// <summary>
        /// Fills the tables from FontResources.LatinEncodings: this is PDFDocEncoding, and its codes
        /// without a glyph read as the Latin-1 character of the same number.
        /// </summary>
        static CharacterClassifier()
        {
            glyphNames = new GlyphName[256];
            byteToChar = new char[256];
            // These defaults give every code an unknown glyph and an identity char, so a code with
            // no row still decodes to itself.
            for (int i = 0; i < 256; i++)
            {
                glyphNames[i] = GlyphName.GetUnknown();
                byteToChar[i] = (char)i;
            }
            string[][] rows = ReadLatinEncodings();
            // Row 0 is a header naming the columns; the PDFDocEncoding column gives each row's
            // decimal code.
            int column = Array.IndexOf(rows[0], "PDFDocEncoding");
            for (int r = 1; r < rows.Length; r++)
            {
                // In each row, column 0 is the glyph name and column 1 the hexadecimal Unicode
                // value; a row whose column 1 is "41" and whose code cell is "65" sets
                // byteToChar[65] to 'A'. A later row with the same code overwrites an earlier one.
                int code = int.Parse(rows[r][column], System.Globalization.CultureInfo.InvariantCulture);
                glyphNames[code] = GlyphName.FromName(rows[r][0]);
                byteToChar[code] = (char)int.Parse(rows[r][1], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
            }
            builtInCodes = ReadCodeTable("PDFDocEncoding", "StandardEncoding");
            macRomanCodes = ReadCodeTable("PDFDocEncoding", "MacRomanEncoding");
            winAnsiCodes = ReadCodeTable("PDFDocEncoding", "WinAnsiEncoding");
            // Created before Initialize runs, because Initialize fills it and would otherwise meet
            // a null dictionary.
            charToByte = new System.Collections.Generic.Dictionary<char, byte>();
            Initialize();
        }

        public static void Initialize()
        {
            // glyphCodes is rebuilt on each call, and Add throws if two codes carry the same known
            // glyph name.
            glyphCodes = new System.Collections.Generic.Dictionary<GlyphName, ushort>();
            for (int i = 0; i < glyphNames.Length; i++)
            {
                if (!glyphNames[i].IsUnknown())
                {
                    glyphCodes.Add(glyphNames[i], (ushort)i);
                }
            }
            // charToByte is not cleared, so the ContainsKey guard lets repeat calls pass; on the
            // first fill, when two codes decode to the same char, the lower code wins.
            for (int j = 0; j < byteToChar.Length; j++)
            {
                if (!charToByte.ContainsKey(byteToChar[j]))
                {
                    charToByte.Add(byteToChar[j], (byte)j);
                }
            }
            initialized = true;
        }

        public override bool TryGetGlyphName(ByteNumber number, out char[] chars)
        {
            // Every code below 256 succeeds, even one with an unknown glyph, because byteToChar
            // holds a char for each of them.
            uint code = number.Decimal;
            if (code < 256)
            {
                chars = new char[]
                {
                    byteToChar[(int)code]
                };
                return true;
            }
            chars = new char[]
            {
                '\uFFFD'
            };
            return false;
        }

        protected override int[] GetCodeTable(FontEncoding encoding)
        {
            // Matched by reference against the shared encoding instances; any other encoding gets
            // null.
            if (encoding == FontEncoding.GetBuiltInEncoding())
            {
                return builtInCodes;
            }
            if (encoding == FontEncoding.MacRomanEncoding)
            {
                return macRomanCodes;
            }
            if (encoding == FontEncoding.WinAnsiEncoding)
            {
                return winAnsiCodes;
            }
            return null;
        }

        public static string BytesToString(byte[] bytes)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                stringBuilder.Append(byteToChar[(int)bytes[i]]);
            }
            string text = stringBuilder.ToString();
            // Strips trailing chars equal to '\0', which byte 0 decodes to unless a row remaps
            // code 0; bytes {0x41, 0, 0} give a one-char string, while zeros before the last
            // non-zero byte stay.
            while (text.EndsWith("\0", System.StringComparison.Ordinal))
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text;
        }

        public static string BytesToStringRange(byte[] bytes, int offset, int count)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // Reads bytes[offset] through bytes[offset + count - 1], with only the array's own
            // bounds check on the range.
            for (int i = offset; i < offset + count; i++)
            {
                stringBuilder.Append(byteToChar[(int)bytes[i]]);
            }
            string text = stringBuilder.ToString();
            while (text.EndsWith("\0", System.StringComparison.Ordinal))
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text;
        }

        public static byte[] StringToBytes(string text)
        {
            byte[] array = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                byte b;
                // One byte per char; the first char with no byte throws, and the message quotes
                // the whole input.
                if (charToByte.TryGetValue(text[i], out b))
                {
                    array[i] = b;
                }
                else
                {
                    throw new System.Exception(string.Concat(
                        "Character ('",
                        text,
                        "') cannot be encoded with StandardEncoding"));
                }
            }
            return array;
        }

        public static bool CanEncode(string value)
        {
            string text = value;
            // An empty string returns true.
            for (int i = 0; i < text.Length; i++)
            {
                char key = text[i];
                if (!charToByte.ContainsKey(key))
                {
                    return false;
                }
            }
            return true;
        }

        public static string ToUnicode(ushort characterCode)
        {
            if (characterCode >= 256)
            {
                throw new System.Exception("");
            }
            return new string(byteToChar[(int)characterCode], 1);
        }

        public static GlyphName GetGlyph(ushort code)
        {
            if (code >= 256)
            {
                throw new System.Exception("");
            }
            return glyphNames[(int)code];
        }

        public static int GetCode(GlyphName glyphName)
        {
            ushort result;
            if (glyphCodes.TryGetValue(glyphName, out result))
            {
                return (int)result;
            }
            return -1;
        }

        /// <summary>
        /// Gives -1 for a char with no byte instead of throwing as StringToBytes does.
        /// </summary>
        public static int GetCharByte(char value)
        {
            byte result;
            if (charToByte.TryGetValue(value, out result))
            {
                return (int)result;
            }
            return -1;
        }
    }
}
