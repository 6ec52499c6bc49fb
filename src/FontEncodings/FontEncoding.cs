/*
 * Defines the shared base for single-byte font encodings, which convert character codes between
 * encodings through 256-entry vectors and from there to Unicode text and glyph names. Each
 * subclass supplies GetCodeTable, which for a target encoding gives a vector indexed by its own
 * codes, holding -1 for codes with no counterpart, or null when it has no vector for that target.
 * TranslateCode and TranslateCodes look codes up in that vector. The Unicode, glyph-name and
 * character-code methods all route through the shared symbol encoding instance. ReadCodeTable
 * builds such vectors from the LatinEncodings text resource.
 */
namespace FontEncodings
{
    using System;
    using StandardEncodings;
    using SymbolicFontEncodings;
    using Legacy.Encodings;
    using StartupNs;
    using Strings.Lookup;
    using Primitives;
    using StandardGlyphNames;
    using System.Globalization;
    using FENREZA.Core.Properties;

    internal abstract class FontEncoding
    {
        /// <summary>
        /// One shared instance per encoding, handed out by the getters and properties below.
        /// BuiltInEncoding.GetCodeTable recognises targets by comparing references against these
        /// instances, so a separately constructed table is not matched.
        /// </summary>
        private static BuiltInEncoding builtInEncoding = new BuiltInEncoding();

        public static MacRomanEncodingTable MacRomanEncoding { get; private set; } = new MacRomanEncodingTable();

        public static SingleByteEncoding WinAnsiEncoding { get; private set; } = new SingleByteEncoding();

        private static CharacterClassifier symbolEncoding = new CharacterClassifier();

        public static SymbolTables.SymbolTable MacExpertEncoding { get; private set; } = new SymbolTables.SymbolTable();

        private static StringLookupTable standardEncoding = new StringLookupTable();

        private static CharacterTables.SymbolTable zapfDingbatsEncoding = new CharacterTables.SymbolTable();

        public abstract bool TryGetGlyphName(ByteNumber p0, out char[] p1);
 
        /// <summary>
        /// Return null if there is no encoding vector.
        /// </summary>
        protected abstract int[] GetCodeTable(FontEncoding p0);

        public static BuiltInEncoding GetBuiltInEncoding()
        {
            return builtInEncoding;
        }

        public static CharacterClassifier GetSymbolEncoding()
        {
            return symbolEncoding;
        }

        public static StringLookupTable GetStandardEncoding()
        {
            return standardEncoding;
        }

        public static CharacterTables.SymbolTable GetZapfDingbatsEncoding()
        {
            return zapfDingbatsEncoding;
        }

        /// <summary>
        /// The lines of FontResources.LatinEncodings split into their fields; the first names the
        /// columns (name, unicode and the encodings).
        /// </summary>
        protected static string[][] ReadLatinEncodings()
        {
            // Splitting on both CR and LF and dropping empty entries handles either line end and
            // skips blank lines; runs of spaces between fields collapse the same way. The resource
            // is parsed anew on every call.
            string[] lines = FontResources.LatinEncodings.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string[][] rows = new string[lines.Length][];
            for (int i = 0; i < lines.Length; i++)
            {
                rows[i] = lines[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            }
            return rows;
        }

        /// <summary>
        /// The 256-entry vector from the codes of one encoding of FontResources.LatinEncodings to
        /// those of another, both named as in its first line: each code of a glyph in the first
        /// gives the glyph's first code in the second, or -1.
        /// </summary>
        protected static int[] ReadCodeTable(string from, string to)
        {
            string[][] rows = ReadLatinEncodings();
            // A name missing from the header gives -1 here, and indexing a row with it below
            // throws IndexOutOfRangeException.
            int source = Array.IndexOf(rows[0], from);
            int target = Array.IndexOf(rows[0], to);
            int[] vector = new int[256];
            for (int i = 0; i < vector.Length; i++)
            {
                vector[i] = -1;
            }
            for (int r = 1; r < rows.Length; r++)
            {
                // A field may list several comma-separated codes; only the first listed target
                // code is used.
                int code = int.Parse(rows[r][target].Split(',')[0], CultureInfo.InvariantCulture);
                foreach (string field in rows[r][source].Split(','))
                {
                    int sourceCode = int.Parse(field, CultureInfo.InvariantCulture);
                    if (sourceCode >= 0)
                    {
                        // Every non-negative source code in the row gets the target code: source
                        // field 65,200 with target field 193 sets entries 65 and 200 to 193. A
                        // later row naming the same source code overwrites an earlier one, and a
                        // source code above 255 throws.
                        vector[sourceCode] = code;
                    }
                }
            }
            return vector;
        }

        public int[] TranslateCodes(FontEncoding a, ushort[] b)
        {
            // Same instance: codes pass through unchanged, only widened to int, and skip the 256
            // range check.
            if (ReferenceEquals(a, this))
            {
                int[] answer = new int[b.Length];
                for (int i = 0; i < b.Length; i++)
                {
                    answer[i] = b[i];
                }
                return answer;
            }

            var sourceVector = GetCodeTable(a);
            if (sourceVector == null)
            {
                var answer = new int[b.Length];
                for (int i = 0; i < b.Length; i++)
                {
                    answer[i] = -1;
                }
                return answer;
            }

            var destVector = new int[b.Length];
            for (int i = 0; i < b.Length; i++)
            {
                ushort code = b[i];
                // Codes index a 256-entry vector, so a code of 256 or more throws with a looked-up
                // message and aborts the whole batch.
                if (code >= 256)
                {
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33037130));
                }
                destVector[i] = sourceVector[code];
            }
            return destVector;
        }

        /// <summary>
        /// Return -1 if we are unable to convert.
        /// </summary>
        public int TranslateCode(FontEncoding a, ushort b)
        {
            // Here too the same instance returns the code as is, even when it is 256 or more.
            if (a == this)
            {
                return b;
            }

            var sourceVector = GetCodeTable(a);
            if (sourceVector == null)
            {
                return -1;
            }

            // The range check follows the null test, so with no vector a large code yields -1
            // instead of throwing.
            if (b >= 256)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682446444));
            }

            return sourceVector[b];
        }

        public virtual string ToUnicode(ushort[] characterCodes)
        {
            // The array form needs a vector toward the symbol encoding and throws without one,
            // while the single-code overload returns an empty string in that case.
            int[] sourceVector = GetCodeTable(GetSymbolEncoding());
            if (sourceVector == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682446782));
            }
            byte[] b = new byte[characterCodes.Length];
            int count = 0;
            for (int i = 0; i < characterCodes.Length; i++)
            {
                ushort code = characterCodes[i];
                if (code >= 256)
                {
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100158443));
                }
                // A -1 entry has no mapping and is skipped, as the single-code overload gives an
                // empty string for it.
                if (sourceVector[code] == -1)
                {
                    continue;
                }
                // Mapped codes are packed into consecutive bytes and the buffer is trimmed to the
                // count; if 7 maps to -1, input {65, 7} leaves a one-byte buffer for
                // BytesToString.
                b[count++] = (byte)sourceVector[code];
            }
            Array.Resize(ref b, count);
            return CharacterClassifier.BytesToString(b);
        }

        public virtual string ToUnicode(ushort characterCode)
        {
            int mappedCode = TranslateCode(GetSymbolEncoding(), characterCode);
            if (mappedCode == -1)
            {
                return "";
            }
            return CharacterClassifier.ToUnicode((ushort)mappedCode);
        }

        public virtual GlyphName GetGlyphName(ushort a)
        {
            int mappedCode = TranslateCode(GetSymbolEncoding(), a);
            if (mappedCode == -1)
            {
                return GlyphName.GetUnknown();
            }
            return CharacterClassifier.GetGlyph((ushort)mappedCode);
        }

        /// <summary>
        /// Return -1 if we are unable to convert.
        /// </summary>
        public virtual int GetCharacterCode(char a)
        {
            // Reverse direction: the character is first located in the symbol encoding, then the
            // symbol encoding's own vector toward this encoding gives the code here. The result is
            // -1 when that vector is missing or lacks the code.
            int glyphIndex = CharacterClassifier.GetCharByte(a);
            if (glyphIndex == -1)
            {
                return -1;
            }
            return GetSymbolEncoding().TranslateCode(this, (ushort)glyphIndex);
        }

        /// <summary>
        /// Return -1 if we are unable to convert.
        /// </summary>
        public virtual int GetCharacterCode(GlyphName a)
        {
            // Same route as the char overload, but the starting symbol-encoding code is found by
            // glyph name.
            int glyphIndex = CharacterClassifier.GetCode(a);
            if (glyphIndex == -1)
            {
                return -1;
            }
            return GetSymbolEncoding().TranslateCode(this, (ushort)glyphIndex);
        }
    }
}
