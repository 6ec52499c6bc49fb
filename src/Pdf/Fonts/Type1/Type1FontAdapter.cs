/*
 * Adapts a composite, CID-keyed font dictionary (it reports FontKind.Type0) to the font interface
 * that the rest of the program uses. It builds a 65536-entry width table and a font bounding box
 * from the descendant CID font. It turns bytes, codes and CharacterCode values into each other
 * through an encoding mapper that is built on first use from the font's Encoding entry. Unicode
 * lookups try the ToUnicode CMap first. Failing that, they try a Unicode CMap chosen from the CID
 * system info, but only for non-Identity CMap encodings. Otherwise they return false with
 * replacement output. The composed Try methods chain two single-step conversions.
 */
using System;
using System.Text;
#pragma warning disable
namespace Pdf.Fonts.Type1
{
    internal class Type1FontAdapter : Semantics.Invocation
    {
        /// <summary>
        /// Descendant CID font that the constructor reads DW, W and FontDescriptor from, and that
        /// the Unicode paths read CIDSystemInfo from.
        /// </summary>
        private readonly CidFontDictionary _cidFont;
        /// <summary>
        /// Default glyph width in 1/1000 units, so a DW of 1000 gives 1.0. It stays 1.0 when DW is
        /// absent.
        /// </summary>
        private readonly double _defaultWidth;
        /// <summary>
        /// Null until LoadEncodingMapper runs on first use. After that it is shared by every byte,
        /// code and character conversion on this instance.
        /// </summary>
        private EncodingMapper _encodingMapper;
        /// <summary>
        /// Returns the adapter cached on the dictionary and builds one only the first time. If the
        /// constructor throws, nothing is cached, and the next call tries again.
        /// </summary>
        internal static Type1FontAdapter GetOrCreate(PdfFontDictionary fontDictionary) 
        {
            if (fontDictionary.GetFontAdapter() == null)
            {
                fontDictionary.SetFontAdapter(new Type1FontAdapter(fontDictionary));
            }

            return (Type1FontAdapter) fontDictionary.GetFontAdapter();
        }

        /// <summary>
        /// Builds two bytes, 0xFF then 0xFD, for each character. A count of 3 gives FF FD FF FD FF
        /// FD, and a count of 0 gives an empty array.
        /// </summary>
        private static byte[] CreateReplacementBytes(int count)
        {
            var bytes = new byte[count * 2];
            for (var index = 0; index < count; index++)
            {
                bytes[index * 2] = 0xFF;
                bytes[(index * 2) + 1] = 0xFD;
            }

            return bytes;
        }

        /// <summary>
        /// Every instance reports itself as CID-keyed, whatever the dictionary contains.
        /// </summary>
        public override bool IsCidKeyed()
        {
            return true;
        }

        protected override void SetEmbeddingFlag(bool value)
        {
        }

        /// <summary>
        /// True only when the Encoding entry is a named CMap. An embedded CMap stream gives false
        /// here, so the Unicode paths skip their CID-system branch for it.
        /// </summary>
        public bool HasCMapEncoding()
        {
            return ((PdfFontDictionary) FontDictionary).Encoding is CMapEncoding;
        }

        public override string BaseFont
        {
            // When BaseFont is absent, a fixed decoded string is returned instead of throwing.
            get { return ((PdfFontDictionary) FontDictionary).BaseFont == null ? StringDecoder.Decode(52824) : (((PdfFontDictionary) FontDictionary).BaseFont.AsName().Name); }
        }

        public override FontKind Type
        {
            get { return FontKind.Type0; }
        }

        /// <summary>
        /// Builds the width table and bounding box up front. A missing FontDescriptor or FontBBox
        /// throws here, after the widths have already been filled.
        /// </summary>
        private Type1FontAdapter(PdfFontDictionary fontDictionary)
        {
            _defaultWidth = 1.0;
            FontDictionary = fontDictionary;
            this._cidFont = fontDictionary.GetDescendantFont();
            if (this._cidFont.DW != null)
            {
                _defaultWidth = this._cidFont.DW.AsNumber().ToDouble() / 1000.0;
            }

            // One slot per 16-bit code, 0 to 65535. Every slot is prefilled with the default so
            // that codes the W array does not list still have a width.
            Widths = new double[65536];
            for (var code = 0; code < 65536; code++)
            {
                Widths[code] = _defaultWidth;
            }
            if (this._cidFont.W != null)
            {
                Collections2.PdfArray widthEntries = this._cidFont.W.AsArray();
                // W holds groups of two forms: "first [w1 w2 ...]" sets consecutive codes, and
                // "first last w" sets a whole range. The loop's own increment is supplemented by
                // i++ or i += 2 to step past each group.
                for (var i = 0; i < widthEntries.Count; i++)
                {
                    var first = widthEntries.Get(i).AsInteger().ToInt32();
                    // For example, W = [1 [500 600] 10 20 250] sets Widths[1]=0.5 and
                    // Widths[2]=0.6 in this branch. The else branch then sets codes 10 to 20 to
                    // 0.25.
                    if (widthEntries.Get(i + 1).IsArray())
                    {
                        Collections2.PdfArray groupWidths = widthEntries.Get(i + 1).AsArray();
                        for (var offset = 0; offset < groupWidths.Count; offset++)
                        {
                            // Using long keeps first plus offset from overflowing when first is
                            // near int.MaxValue. Codes outside 0 to 65535 are skipped rather than
                            // stopping the group.
                            var index = (long) first + offset;
                            if (index < 0 || index >= Widths.Length)
                            {
                                continue;
                            }

                            Widths[(int) index] = groupWidths.Get(offset).AsNumber().ToDouble() / 1000.0;
                        }
                        i++;
                    }
                    else
                    {
                        var last = widthEntries.Get(i + 1).AsInteger().ToInt32();
                        var width = widthEntries.Get(i + 2).AsNumber().ToDouble();
                        // The range is clamped to the table. If last is below first, or the whole
                        // range lies outside 0 to 65535, the loop does nothing.
                        var from = Math.Max(first, 0);
                        var to = Math.Min(last, Widths.Length - 1);
                        for (var j = from; j <= to; j++)
                        {
                            Widths[j] = width / 1000.0;
                        }
                        i += 2;
                    }
                }
            }
            var descriptor = _cidFont.FontDescriptor;
            if (descriptor == null)
            {
                throw new System.Exception(StringDecoder.Decode(52846));
            }

            var bbox = descriptor.FontBBox;
            if (bbox == null)
            {
                throw new System.Exception(StringDecoder.Decode(52928));
            }

            // The bounding box corners are scaled by 1/1000, like the widths, so both use the same
            // units.
            FontBounds = new BoundingBox(bbox.GetLowerLeftX().AsNumber().ToDouble() / 1000.0, bbox.GetLowerLeftY().AsNumber().ToDouble() / 1000.0, bbox.GetUpperRightX().AsNumber().ToDouble() / 1000.0, bbox.GetUpperRightY().AsNumber().ToDouble() / 1000.0);
        }

        public override double DefaultWidth()
        {
            return _defaultWidth;
        }

        /// <summary>
        /// Each mapper-backed method loads the mapper on first call. LoadEncodingMapper either
        /// assigns it or throws, and the second null check throws with its own message if it is
        /// still null.
        /// </summary>
        public override bool TryBytesToCharacters(byte[] bytes, out CharacterCode[] characters)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryBytesToCharacters(bytes, out characters);
        }

        public override bool TryCodesToCharacters(uint[] codes, out CharacterCode[] characters)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCodesToCharacters(codes, out characters);
        }

        public override bool TryCodeToCharacter(uint code, out CharacterCode character)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCodeToCharacter(code, out character);
        }

        /// <summary>
        /// The order of precedence is: the ToUnicode CMap, parsed once and cached in
        /// ToUnicodeMapper; then the CID-system Unicode CMap; then failure with an empty array.
        /// </summary>
        public override bool TryUnicodeToCharacters(string text, out CharacterCode[] characters)
        {
            if (FontDictionary.ToUnicode != null)
            {
                if (ToUnicodeMapper == null)
                {
                    ToUnicodeMapper = CMapParser.Parse(new ByteBuffer((FontDictionary).ToUnicode.AsStream().GetDecodedData()));
                }

                return ToUnicodeMapper.TryUnicodeToCharacters(text, out characters);
            }
            if (HasCMapEncoding())
            {
                var encoding = (CMapEncoding) ((PdfFontDictionary) FontDictionary).Encoding;
                var symbol = encoding.Resolve().AsName().Symbol;
                // Identity-H and Identity-V encodings do not take this branch. Without a ToUnicode
                // entry they end in the empty-result failure.
                if ((symbol != Syntax.CMapSymbolKind.IdentityH && symbol != Syntax.CMapSymbolKind.IdentityV))
                {
                    var registry = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Registry.AsString().GetBytes(), StringFormatter.Handler);
                    var ordering = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Ordering.AsString().GetBytes(), StringFormatter.Handler);
                    // The path applies only when the registry matches one fixed string and the
                    // ordering matches one of four fixed strings. Both comparisons are ordinal and
                    // case-sensitive.
                    if (StringMatcher.Invoke(registry, StringDecoder.Decode(248), System.StringComparison.Ordinal, StringMatcher.Handler))
                    {
                        if ((StringMatcher.Invoke(ordering, StringDecoder.Decode(2738), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2632), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2210), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2952), System.StringComparison.Ordinal, StringMatcher.Handler)))
                        {
                            if (_encodingMapper == null)
                            {
                                LoadEncodingMapper();
                            }

                            if (_encodingMapper == null)
                            {
                                throw new System.Exception(StringDecoder.Decode(53020));
                            }

                            // The Unicode CMap name is built from registry, separator, ordering
                            // and suffix. It is loaded again on every call, because nothing caches
                            // it here.
                            var unicodeMapper = UnicodeCMapLoader.Load(StringJoiner.Invoke(registry, StringDecoder.Decode(39574), ordering, StringDecoder.Decode(53112), StringJoiner.Handler));
                            var found = unicodeMapper.TryUnicodeToCharacters(text, out var unicodeCharacters);
                            var codes = new uint[unicodeCharacters.Length];
                            for (var index = 0; index < unicodeCharacters.Length; index++)
                            {
                                // Each character's Decimal value is reused as a code and then run
                                // through the font's own encoding mapper to get the final
                                // characters.
                                codes[index] = unicodeCharacters[index].Decimal;
                            }

                            var mapped = _encodingMapper.TryCodesToCharacters(codes, out characters);
                            // Both steps always run. The result is true only when the Unicode
                            // lookup and the encoding step both succeed.
                            return found && mapped;
                        }
                    }
                }
            }

            characters = Array.Empty<CharacterCode>();
            return false;
        }

        /// <summary>
        /// This follows the same precedence as TryUnicodeToCharacters, but for a single char.
        /// </summary>
        public override bool TryCharToCharacter(char value, out CharacterCode character)
        {
            if (FontDictionary.ToUnicode != null)
            {
                if (ToUnicodeMapper == null)
                {
                    ToUnicodeMapper = CMapParser.Parse(new ByteBuffer((FontDictionary).ToUnicode.AsStream().GetDecodedData()));
                }

                return ToUnicodeMapper.TryCharToCharacter(value, out character);
            }
            if (HasCMapEncoding())
            {
                var encoding = (CMapEncoding) ((PdfFontDictionary) FontDictionary).Encoding;
                var symbol = encoding.Resolve().AsName().Symbol;
                if ((symbol != Syntax.CMapSymbolKind.IdentityH && symbol != Syntax.CMapSymbolKind.IdentityV))
                {
                    var registry = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Registry.AsString().GetBytes(), StringFormatter.Handler);
                    var ordering = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Ordering.AsString().GetBytes(), StringFormatter.Handler);
                    if (StringMatcher.Invoke(registry, StringDecoder.Decode(248), System.StringComparison.Ordinal, StringMatcher.Handler))
                    {
                        if ((StringMatcher.Invoke(ordering, StringDecoder.Decode(2738), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2632), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2210), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2952), System.StringComparison.Ordinal, StringMatcher.Handler)))
                        {
                            if (_encodingMapper == null)
                            {
                                LoadEncodingMapper();
                            }

                            if (_encodingMapper == null)
                            {
                                throw new System.Exception(StringDecoder.Decode(53020));
                            }

                            var unicodeMapper = UnicodeCMapLoader.Load(StringJoiner.Invoke(registry, StringDecoder.Decode(39574), ordering, StringDecoder.Decode(53112), StringJoiner.Handler));
                            var found = unicodeMapper.TryCharToCharacter(value, out var unicodeCharacter);
                            var mapped = _encodingMapper.TryCodeToCharacter(unicodeCharacter.Decimal, out character);
                            return found && mapped;
                        }
                    }
                }
            }
            {
                // On the fallback path the character is still built from the char's own bytes, so
                // chained callers such as TryCharToBytes receive a value. The return value is
                // false.
                var bytes = CharBytesConverter.Invoke(value, CharBytesConverter.Handler);
                ArrayRangeInvoker.Invoke(bytes, 0, bytes.Length, ArrayRangeInvoker.Handler);
                character = new CharacterCode(bytes);
            }

            return false;
        }

        public override bool TryCharactersToBytes(CharacterCode[] characters, out byte[] bytes)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCharactersToBytes(characters, out bytes);
        }

        public override bool TryCharacterToBytes(CharacterCode character, out byte[] bytes)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCharacterToBytes(character, out bytes);
        }

        /// <summary>
        /// The second step runs even when the first fails, and it receives whatever characters the
        /// first produced, possibly an empty array.
        /// </summary>
        public override bool TryUnicodeToBytes(string text, out byte[] bytes)
        {
            var found = TryUnicodeToCharacters(text, out var characters);
            var mapped = TryCharactersToBytes(characters, out bytes);
            return found && mapped;
        }

        public override bool TryCharToBytes(char value, out byte[] bytes)
        {
            var found = TryCharToCharacter(value, out var character);
            var mapped = TryCharacterToBytes(character, out bytes);
            return found && mapped;
        }

        public override bool TryCharactersToCodes(CharacterCode[] characters, out uint[] codes)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCharactersToCodes(characters, out codes);
        }

        public override bool TryCharacterToCode(CharacterCode character, out uint code)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCharacterToCode(character, out code);
        }

        /// <summary>
        /// This is the reverse of the Unicode paths: ToUnicode first, then characters go to codes
        /// through the encoding and on to the CID-system Unicode CMap, and otherwise replacement
        /// text.
        /// </summary>
        public override bool TryCharactersToUnicode(CharacterCode[] characters, out string text)
        {
            if (FontDictionary.ToUnicode != null)
            {
                if (ToUnicodeMapper == null)
                {
                    ToUnicodeMapper = CMapParser.Parse(new ByteBuffer((FontDictionary).ToUnicode.AsStream().GetDecodedData()));
                }

                return ToUnicodeMapper.TryCharactersToUnicode(characters, out text);
            }
            if (HasCMapEncoding())
            {
                var encoding = (CMapEncoding) ((PdfFontDictionary) FontDictionary).Encoding;
                var symbol = encoding.Resolve().AsName().Symbol;
                if ((symbol != Syntax.CMapSymbolKind.IdentityH && symbol != Syntax.CMapSymbolKind.IdentityV))
                {
                    var registry = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Registry.AsString().GetBytes(), StringFormatter.Handler);
                    var ordering = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Ordering.AsString().GetBytes(), StringFormatter.Handler);
                    if (StringMatcher.Invoke(registry, StringDecoder.Decode(248), System.StringComparison.Ordinal, StringMatcher.Handler))
                    {
                        if ((StringMatcher.Invoke(ordering, StringDecoder.Decode(2738), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2632), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2210), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2952), System.StringComparison.Ordinal, StringMatcher.Handler)))
                        {
                            if (_encodingMapper == null)
                            {
                                LoadEncodingMapper();
                            }

                            if (_encodingMapper == null)
                            {
                                throw new System.Exception(StringDecoder.Decode(53020));
                            }

                            var found = _encodingMapper.TryCharactersToCodes(characters, out var codes);
                            var unicodeMapper = UnicodeCMapLoader.Load(StringJoiner.Invoke(registry, StringDecoder.Decode(39574), ordering, StringDecoder.Decode(53112), StringJoiner.Handler));
                            var unicodeCharacters = new CharacterCode[codes.Length];
                            for (var index = 0; index < codes.Length; index++)
                            {
                                // Each code is wrapped as a two-byte character before the Unicode
                                // CMap lookup. Code 0x1234, for example, becomes a two-byte
                                // CharacterCode.
                                unicodeCharacters[index] = new CharacterCode(codes[index], 2);
                            }

                            var mapped = unicodeMapper.TryCharactersToUnicode(unicodeCharacters, out text);
                            return found && mapped;
                        }
                    }
                }
            }

            // The fallback text is decoded from two replacement bytes per input character, so its
            // length follows the input count. The method returns false.
            var replacement = CreateReplacementBytes(characters.Length);
            text = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.FallbackEncoding), replacement, StringFormatter.Handler);
            return false;
        }

        public override bool TryCharacterToUnicode(CharacterCode character, out char[] chars)
        {
            if (FontDictionary.ToUnicode != null)
            {
                if (ToUnicodeMapper == null)
                {
                    ToUnicodeMapper = CMapParser.Parse(new ByteBuffer((FontDictionary).ToUnicode.AsStream().GetDecodedData()));
                }

                var found = ToUnicodeMapper.TryCharacterToUnicode(character, out var result);
                chars = result;
                return found;
            }
            if (HasCMapEncoding())
            {
                var encoding = (CMapEncoding) ((PdfFontDictionary) FontDictionary).Encoding;
                var symbol = encoding.Resolve().AsName().Symbol;
                if ((symbol != Syntax.CMapSymbolKind.IdentityH && symbol != Syntax.CMapSymbolKind.IdentityV))
                {
                    var registry = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Registry.AsString().GetBytes(), StringFormatter.Handler);
                    var ordering = StringFormatter.Invoke(EncodingAccessor.Invoke(EncodingAccessor.NameEncoding), _cidFont.CIDSystemInfo.Ordering.AsString().GetBytes(), StringFormatter.Handler);
                    if (StringMatcher.Invoke(registry, StringDecoder.Decode(248), System.StringComparison.Ordinal, StringMatcher.Handler))
                    {
                        if ((StringMatcher.Invoke(ordering, StringDecoder.Decode(2738), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2632), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2210), System.StringComparison.Ordinal, StringMatcher.Handler) || StringMatcher.Invoke(ordering, StringDecoder.Decode(2952), System.StringComparison.Ordinal, StringMatcher.Handler)))
                        {
                            if (_encodingMapper == null)
                            {
                                LoadEncodingMapper();
                            }

                            if (_encodingMapper == null)
                            {
                                throw new System.Exception(StringDecoder.Decode(53020));
                            }

                            // The encoding step runs before the Unicode CMap is loaded. Its code
                            // is passed on even if that step reported failure.
                            var found = _encodingMapper.TryCharacterToCode(character, out var code);
                            var unicodeMapper = UnicodeCMapLoader.Load(StringJoiner.Invoke(registry, StringDecoder.Decode(39574), ordering, StringDecoder.Decode(53112), StringJoiner.Handler));
                            var mapped = unicodeMapper.TryCharacterToUnicode(new CharacterCode(code, 2), out var result);
                            chars = result;
                            return found && mapped;
                        }
                    }
                }
            }

            // When no mapping applies, the caller gets a single U+FFFD char and false.
            chars = new[] { '\uFFFD' };
            return false;
        }

        public override bool TryCodesToBytes(uint[] codes, out byte[] bytes)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCodesToBytes(codes, out bytes);
        }

        public override bool TryCodeToBytes(uint code, out byte[] bytes)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryCodeToBytes(code, out bytes);
        }

        /// <summary>
        /// The first step produces characters, and the second turns them into codes. Both steps
        /// always run.
        /// </summary>
        public override bool TryUnicodeToCodes(string text, out uint[] codes)
        {
            var found = TryUnicodeToCharacters(text, out var characters);
            var mapped = TryCharactersToCodes(characters, out codes);
            return found && mapped;
        }

        public override bool TryCharToCode(char value, out uint code)
        {
            var found = TryCharToCharacter(value, out var character);
            var mapped = TryCharacterToCode(character, out code);
            return found && mapped;
        }

        /// <summary>
        /// Codes become characters through the encoding mapper. The characters then go through the
        /// Unicode precedence chain in TryCharactersToUnicode.
        /// </summary>
        public override bool TryCodesToUnicode(uint[] codes, out string text)
        {
            var found = TryCodesToCharacters(codes, out var characters);
            var mapped = TryCharactersToUnicode(characters, out text);
            return found && mapped;
        }

        public override bool TryCodeToUnicodeChars(uint code, out char[] chars)
        {
            var found = TryCodeToCharacter(code, out var character);
            var mapped = TryCharacterToUnicode(character, out chars);
            return found && mapped;
        }

        public override bool TryBytesToCodes(byte[] bytes, out uint[] codes)
        {
            if (_encodingMapper == null)
            {
                LoadEncodingMapper();
            }

            if (_encodingMapper == null)
            {
                throw new System.Exception(StringDecoder.Decode(53020));
            }
            return _encodingMapper.TryBytesToCodes(bytes, out codes);
        }

        public override bool TryBytesToUnicode(byte[] bytes, out string text)
        {
            var found = TryBytesToCharacters(bytes, out var characters);
            var mapped = TryCharactersToUnicode(characters, out text);
            return found && mapped;
        }

        /// <summary>
        /// Chooses the mapper from the form of the Encoding entry. A content stream is parsed as an
        /// embedded CMap from its decoded data. A named CMap is loaded from the predefined set by
        /// its symbol name. Anything else, or a missing entry, throws PdfParseException.
        /// </summary>
        private void LoadEncodingMapper()
        {
            if (((PdfFontDictionary) FontDictionary).Encoding == null)
            {
                throw new PdfParseException(StringDecoder.Decode(53124));
            }

            PdfObject encoding = ((PdfFontDictionary) FontDictionary).Encoding;
            if (encoding is Streams.ContentStream)
            {
                var stream = (Streams.ContentStream) encoding;
                _encodingMapper = CMapParser.Parse(new ByteBuffer(stream.Resolve().AsStream().GetDecodedData()));
                return;
            }

            if (encoding is CMapEncoding)
            {
                var cmapEncoding = (CMapEncoding) encoding;
                var symbol = cmapEncoding.Resolve().AsName().Symbol;
                _encodingMapper = PredefinedCMapLoader.Load(symbol.Name);
                return;
            }

            throw new PdfParseException(StringDecoder.Decode(53190));
        }

        /// <summary>
        /// Returns null when the descriptor is missing or reading Ascent throws for any reason. The
        /// value is returned as stored, without the 1/1000 scaling used for widths and the bounding
        /// box.
        /// </summary>
        public override double? Ascent
        {
            get
            {
                try
                {
                    var descriptor = _cidFont.FontDescriptor;
                    return descriptor == null ? null : new double?((descriptor.Ascent.AsNumber().ToDouble()));
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Descent follows the same rule as Ascent: null when the descriptor is missing or any read
        /// fails, and the stored value otherwise, unscaled.
        /// </summary>
        public override double? Descent
        {
            get
            {
                try
                {
                    var descriptor = _cidFont.FontDescriptor;
                    return descriptor == null ? null : new double?((descriptor.Descent.AsNumber().ToDouble()));
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
    }
}
