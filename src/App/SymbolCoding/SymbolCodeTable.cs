/*
 * Builds a two-way mapping between symbols and single-byte codes for a font subset of at most 256
 * glyphs. The constructor puts each glyph's non-zero Unicode value into a pending sequence and
 * asks the base encoding for a code for each one. Symbols the encoding cannot place get the lowest
 * byte values still free. The resulting sorted code set gives the first and last codes, and the
 * two dictionaries answer lookups in either direction. All state is set once in the constructor,
 * and the setters are private.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace App.SymbolCoding
{
    internal partial class SymbolCodeTable
    {
        private readonly Dictionary<CharCodeMap.CharCodeEntry, byte> symbolToCode;

        private readonly Dictionary<byte, CharCodeMap.CharCodeEntry> codeToSymbol;

        private bool extraSymbolsEnabled;

        private bool zeroWeightEnabled;

        private byte firstChar;

        private byte lastChar;

        private FontEncodings.FontEncoding baseEncoding;

        private SortedSet<byte> usedCodes;

        private SymbolSequences.SymbolSequence pendingSymbols;

        private CharCodeMap.CharCodeEntry[] extraSymbols;

        public SymbolCodeTable(SortedSet<GlyphSubsetting.GlyphSubsetter.GlyphMapping> glyphs, FontEncodings.FontEncoding encoding)
        {
            symbolToCode = new Dictionary<CharCodeMap.CharCodeEntry, byte>();
            codeToSymbol = new Dictionary<byte, CharCodeMap.CharCodeEntry>();
            // More than 256 glyphs cannot fit into the byte code space, so such a subset is
            // rejected before any mapping starts.
            if (glyphs.Count > 256)
            {
                throw new ArgumentException("The number of characters in the font subset must be less than 256.");
            }
            SetPendingSymbols(new SymbolSequences.SymbolSequence());
            foreach (GlyphSubsetting.GlyphSubsetter.GlyphMapping glyph in glyphs)
            {
                uint unicode = glyph.UnicodeValue;
                // A zero Unicode value is never added as a symbol; it only turns on the
                // zero-weight flag.
                if (unicode != 0)
                {
                    GetPendingSymbols().Add(unicode);
                }
                else
                {
                    SetZeroWeightEnabled(value: true);
                }
            }
            BaseEncoding = encoding;
            SetExtraSymbolsEnabled(value: false);
            SortedSet<byte> usedCodes = new SortedSet<byte>();
            List<CharCodeMap.CharCodeEntry> unmapped = new List<CharCodeMap.CharCodeEntry>();
            foreach (CharCodeMap.CharCodeEntry symbol in GetPendingSymbols())
            {
                // The cast to char keeps only the low 16 bits of the Unicode value. A result of -1
                // sends the symbol to the unmapped list, to be given a free code later.
                int code = BaseEncoding.GetCharacterCode((char)symbol.GetUnicode());
                if (code == -1)
                {
                    unmapped.Add(symbol);
                    continue;
                }
                usedCodes.Add((byte)code);
                symbolToCode.Add(symbol, (byte)code);
                // Dictionary.Add throws if two symbols receive the same code, so the base encoding
                // must give each pending symbol a distinct code.
                codeToSymbol.Add((byte)code, symbol);
            }
            SetExtraSymbols(unmapped.ToArray());
            if (unmapped.Count > 0)
            {
                SetExtraSymbolsEnabled(value: true);
            }
            // The free codes are in ascending order, and index moves through them in step with the
            // unmapped list. For example, if the encoding used only codes 32 to 126, the first
            // three unmapped symbols would get 0, 1 and 2.
            byte[] freeCodes = GetFreeCodes(usedCodes);
            int index = 0;
            foreach (CharCodeMap.CharCodeEntry extra in unmapped)
            {
                symbolToCode.Add(extra, freeCodes[index]);
                codeToSymbol.Add(freeCodes[index], extra);
                usedCodes.Add(freeCodes[index++]);
            }
            // FirstChar and LastChar are the smallest and largest codes in the sorted set; with no
            // symbols, both stay at their default of 0.
            if (usedCodes.Count > 0)
            {
                FirstChar = usedCodes.First();
            }
            if (usedCodes.Count > 0)
            {
                LastChar = usedCodes.Last();
            }
            SetUsedCodes(usedCodes);
        }

        /// <summary>
        /// Returns the symbol's byte code, or -1 when the table has no entry for it.
        /// </summary>
        public int GetCode(CharCodeMap.CharCodeEntry symbol)
        {
            if (symbolToCode.TryGetValue(symbol, out byte value))
            {
                return value;
            }
            return -1;
        }

        /// <summary>
        /// Returns null for a code that no symbol uses.
        /// </summary>
        public CharCodeMap.CharCodeEntry GetSymbol(byte code)
        {
            if (codeToSymbol.TryGetValue(code, out var value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// True when at least one symbol needed a code outside the base encoding.
        /// </summary>
        public bool IsExtraSymbolsEnabled()
        {
            return extraSymbolsEnabled;
        }

        private void SetExtraSymbolsEnabled(bool value)
        {
            extraSymbolsEnabled = value;
        }

        public bool IsZeroWeightEnabled()
        {
            return zeroWeightEnabled;
        }

        private void SetZeroWeightEnabled(bool value)
        {
            zeroWeightEnabled = value;
        }

        public byte FirstChar
        {
            get
            {
                return firstChar;
            }
            private set
            {
                firstChar = value;
            }
        }

        public byte LastChar
        {
            get
            {
                return lastChar;
            }
            private set
            {
                lastChar = value;
            }
        }

        public FontEncodings.FontEncoding BaseEncoding
        {
            get
            {
                return baseEncoding;
            }
            private set
            {
                baseEncoding = value;
            }
        }

        public SymbolSequences.SymbolSequence GetPendingSymbols()
        {
            return pendingSymbols;
        }

        private void SetPendingSymbols(SymbolSequences.SymbolSequence value)
        {
            pendingSymbols = value;
        }

        /// <summary>
        /// The returned set is the table's own field, so a caller that changes it changes the
        /// table's record of used codes.
        /// </summary>
        public SortedSet<byte> GetUsedCodes()
        {
            return usedCodes;
        }

        private void SetUsedCodes(SortedSet<byte> value)
        {
            usedCodes = value;
        }

        public CharCodeMap.CharCodeEntry[] GetExtraSymbols()
        {
            return extraSymbols;
        }

        private void SetExtraSymbols(CharCodeMap.CharCodeEntry[] value)
        {
            extraSymbols = value;
        }

        /// <summary>
        /// Checks each value from 0 to 255 and collects those missing from usedCodes in ascending
        /// order.
        /// </summary>
        private byte[] GetFreeCodes(SortedSet<byte> usedCodes)
        {
            List<byte> list = new List<byte>();
            for (int i = 0; i < 256; i++)
            {
                if (!usedCodes.Contains((byte)i))
                {
                    list.Add((byte)i);
                }
            }
            return list.ToArray();
        }
    }

}
