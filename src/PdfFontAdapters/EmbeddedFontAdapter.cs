/*
 * Adapts a composite PDF font with a CID font descendant to the FontBase conversion interface,
 * translating between raw bytes, character codes, glyph IDs and Unicode text. The constructor
 * fills a 65536-entry width table from the descendant's default and per-CID widths and scales the
 * font bounding box; it throws if the descriptor or the box is absent. Byte, code and glyph
 * conversions go through an encoding CMap that is loaded on first use from the font's Encoding
 * entry. Text conversions first try a parsed ToUnicode stream, then, for some named non-Identity
 * encodings, a Unicode CMap picked from the CID system info. When neither applies they return
 * false with a placeholder result, and the composite conversions chain two of these steps.
 */
using System;
using App.Caching2;
using App.Errors;
using DocumentRecords;
using PdfCMapResources;
using FontModels;
using Geometry6;
using Buffers;
using CompositeFonts;
using NameObjects2;
using PdfCidFonts;
using PdfCMaps;
using PdfGeometry;
using PdfObjects;
using Primitives;
using StreamObjects;
using FontTypes;

namespace PdfFontAdapters;

/// <summary>
/// This class holds the information for a CID type 0 font. (Type 0 font that
/// has a CIDFont as its descendant.)
/// </summary>
internal class EmbeddedFontAdapter : FontBase {
    /// <summary>
    /// Stores the adapter in the font's tag, so repeated calls for the same font return one
    /// instance and do its width and bounding-box work only once. The cast requires any tag already
    /// present to be an EmbeddedFontAdapter. If the constructor throws, no tag is set and the next
    /// call tries again.
    /// </summary>
    internal static EmbeddedFontAdapter GetOrCreate(CompositeFont a) {
        if (a.GetTag() == null) {
            a.SetTag(new EmbeddedFontAdapter(a));
        }
        return (EmbeddedFontAdapter)a.GetTag() !;
    }
    /// <summary>
    /// Writes the byte pair 0xFF, 0xFD once per glyph, so the buffer is twice the glyph count long;
    /// for example, 3 glyphs give 6 bytes. A count of 0 gives an empty array.
    /// </summary>
    private static byte[] CreateReplacementBytes(int a) {
        byte[] b = new byte[a * 2];
        for (int i = 0; i < a; i++) {
            b[i * 2] = 0xFF;
            b[i * 2 + 1] = 0xFD;
        }
        return b;
    }
    /// <summary>
    /// True only when Encoding is a name object, that is, a named CMap. A stream encoding or a
    /// missing one gives false, and the text methods then skip their named-CMap branch.
    /// </summary>
    public bool IsFontSpecificEncoding() {
        return ((CompositeFont)fontDescriptor).Encoding is NameContent;
    }
    /// <summary>
    /// The descendant CID font; it supplies the widths, the descriptor and the CIDSystemInfo that
    /// the text methods read.
    /// </summary>
    private readonly PdfCidFont cidFont;
    /// <summary>
    /// Width used for every CID that the widths array leaves unlisted, in units of 1/1000 of the
    /// stored value; it is 1 when DW is absent.
    /// </summary>
    private readonly double defaultWidth;
    /// <summary>
    /// Null until LoadEncoding runs; every byte, code and glyph conversion loads it on first use.
    /// </summary>
    private CMapModel.CMap encodingMap;
    private EmbeddedFontAdapter(CompositeFont a) {
        // Falls back to 1 so that a font without DW still has a usable missing width.
        defaultWidth = 1;
        fontDescriptor = a;
        cidFont = a.GetDescendantFont();
        if (cidFont.DefaultWidth is not null) {
            // Dividing by 1000 moves the glyph-space value to text space; for example, a DW of
            // 1000 gives 1.0 and a DW of 500 gives 0.5.
            defaultWidth = cidFont.DefaultWidth.GetInteger().GetDoubleValue() / 1000;
        }
        // One slot for each possible 16-bit CID (0 to 65535), so a width lookup never needs a
        // bounds check against the CID.
        glyphWidths = new double[65536];
        for (int i = 0; i < 65536; i++) {
            glyphWidths[i] = defaultWidth;
        }
        if (cidFont.Widths is not null) {
            NodeModel.SequenceNode widthsArray = cidFont.Widths.GetArray();
            // Each entry of the widths array starts either a list form (first CID, then an array
            // of widths) or a range form (first CID, last CID, one width). For example, [1 [500
            // 600] 10 20 250] sets CID 1 to 0.5, CID 2 to 0.6 and CIDs 10 through 20 to 0.25.
            for (int i = 0; i < widthsArray.Count; i++) {
                int firstCid = widthsArray.GetChild(i).AsInteger().GetIntValue();
                if (widthsArray.GetChild(i + 1).IsList()) {
                    NodeModel.SequenceNode widthList = widthsArray.GetChild(i + 1).AsList();
                    for (int j = 0; j < widthList.Count; j++) {
                        // The addition is done in long so that a first CID near int.MaxValue
                        // cannot wrap to a negative index; CIDs outside 0 to 65535 are skipped
                        // instead of throwing.
                        long cid = (long)firstCid + j;
                        if (cid < 0 || cid >= glyphWidths.Length) {
                            continue;
                        }
                        glyphWidths[cid] = widthList.GetChild(j).AsNumeric().GetDoubleValue() / 1000;
                    }
                    // Together with the loop's own increment this consumes two entries: the first
                    // CID and its width array.
                    i++;
                } else {
                    int lastCid = widthsArray.GetChild(i + 1).AsInteger().GetIntValue();
                    double width = widthsArray.GetChild(i + 2).AsNumeric().GetDoubleValue();
                    // The range is clamped to the table. If the first CID is greater than the
                    // last, or the range lies wholly outside 0 to 65535, the loop does not run.
                    int startCid = Math.Max(firstCid, 0);
                    int endCid = Math.Min(lastCid, glyphWidths.Length - 1);
                    for (int cid = startCid; cid <= endCid; cid++) {
                        glyphWidths[cid] = width / 1000;
                    }
                    // Together with the loop increment this consumes three entries: first CID,
                    // last CID and width.
                    i += 2;
                }
            }
        }
            
        // The descriptor and its FontBBox are required, so an adapter is never built without a
        // bounding box.
        ExtendedFontDescriptors.ExtendedFontDescriptor? descriptor = cidFont.FontDescriptor;
        if (descriptor is null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53264));
        }               
        TransformMatrix bbox = descriptor.FontBBox ?? throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53346));
            
        // The four bbox values are taken in order and divided by 1000; for example, [-100 -200
        // 1000 900] gives -0.1, -0.2, 1.0, 0.9.
        boundingBox = new Rectangle2(
            bbox.GetA().Number.GetDoubleValue() / 1000,
            bbox.GetB().Number.GetDoubleValue() / 1000,
            bbox.GetC().Number.GetDoubleValue() / 1000,
            bbox.GetD().Number.GetDoubleValue() / 1000
        );
           
    }

    /// <summary>
    /// Always true, and SetEmbedded below ignores its argument, so the flag cannot be changed.
    /// </summary>
    public override bool IsEmbedded() {
        return true;
    }

    protected override void SetEmbedded(bool a) {
    }

    /// <summary>
    /// Gets the PostScript name of the font.
    /// </summary>
    /// <returns>Returns the PostScript name of the font.</returns>
    public override string? BaseFont {
        get {
            // When BaseFont is missing, a fixed resource string is returned instead of null.
            if (((CompositeFont)fontDescriptor).BaseFont == null) {
                return ResourceKeyProvider.StringLookup.GetMessage(53242);
            }
            return ((CompositeFont)fontDescriptor).BaseFont.Value.Name;
        }
    }
    public override FontKind Type => FontKind.None;
    /// <summary>
    /// Converts a text string into a list of glyph IDs in the text which can be
    /// used to render text with the specified CID font.
    /// </summary>
    /// <param name="a">The raw character data of the text.</param>
    /// <param name="b">Outputs the glyph IDs of the PDF text string.</param>
    /// <returns>Returns true if there was no problem processing the string.</returns>
    public override bool TryBytesToGlyphs(byte[] a, out ByteNumber[] b) {
        // Loads the encoding CMap on first use; the same lazy pattern guards every method that
        // reads encodingMap.
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        // Splits the raw bytes into code sequences as the encoding CMap defines them.
        return encodingMap.TryParseSequences(a, out b);
    }

    /// <summary>
    /// Converts a sequence of character ID values into glyph ID values that can
    /// be used to draw the specified text with this font.
    /// </summary>
    /// <param name="a">The character IDs of the characters to draw.</param>
    /// <param name="b">Outputs the glyph IDs corresponding to the
    /// <paramref name="a"/> parameters.</param>
    /// <returns>Returns true if there was no error finding the glyph IDs corresponding
    /// to the specified character IDs.</returns>
    public override bool TryCodesToGlyphs(uint[] a, out ByteNumber[] b) {
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryToSequences(a, out b);
    }

    /// <summary>
    /// Maps one character code to its glyph ID through the encoding CMap, loading the CMap on first
    /// use like the array form above.
    /// </summary>
    public override bool TryCodeToGlyph(uint a, out ByteNumber b) {
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryToSequence(a, out b);
    }

    public override bool TryStringToGlyphs(string a, out ByteNumber[] b) {
        // The ToUnicode CMap is parsed only once into the shared cache field, which the other text
        // methods reuse. It takes precedence over the named-encoding branch.
        if (fontDescriptor.ToUnicode != null) {
            cache ??= RecordParser.ReadDocument(new ByteBuffer(fontDescriptor.ToUnicode.Stream().GetDecodedData()));  
            return cache.TryParseText(a, out b);
        } else if (IsFontSpecificEncoding()) {
            NameContent nameEncoding = (NameContent)((CompositeFont)fontDescriptor).Encoding!;
            CacheKey symbol = nameEncoding.GetDictionary().AsIndexed().Symbol;
            // Identity-H and Identity-V encodings skip the Unicode CMap branch and fall through to
            // the failing result below.
            if (symbol != CacheKey.IdentityH && symbol != CacheKey.IdentityV) {
                string registry = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1), cidFont.CIDSystemInfo.Registry.Buffer().GetData(), GraphHolder.Secondary);
                 
                string ordering = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1),
                                                      cidFont.CIDSystemInfo.Ordering.Buffer().GetData(),
                                                      GraphHolder.Secondary);
                // Only a registry matching one fixed resource string, together with an ordering
                // matching one of four others, selects a Unicode CMap; all other combinations fall
                // through.
                if (SingletonHolder121.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(248), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                    if (SingletonHolder121.IqHOmc6U8O5(ordering, ResourceKeyProvider.StringLookup.GetMessage(2738), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2632), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2210), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                                   ordering, ResourceKeyProvider.StringLookup.GetMessage(2952), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                        if (encodingMap == null) {
                            LoadEncoding();
                        }
                        if (encodingMap == null) {
                            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
                        }                            
                        // The Unicode CMap name is assembled from the registry, the ordering and
                        // two resource strings, then fetched through GlyphMapFactory.
                        CMapModel.CMap unicodeMap = GlyphMapFactory.GetCMap(SingletonHolder030.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(40014), ordering, ResourceKeyProvider.StringLookup.GetMessage(53530), SingletonHolder030.Instance));
                       
                        // Text is first mapped to CIDs by the Unicode CMap, and those values are
                        // then encoded into glyph sequences through the encoding CMap.
                        bool mapped = unicodeMap.TryParseText(a, out var unicodeCodes);
                        uint[] codes = new uint[unicodeCodes.Length];
                        for (int i = 0; i < unicodeCodes.Length; i++) {
                            codes[i] = unicodeCodes[i].Decimal;
                        }
                        bool converted = encodingMap.TryToSequences(codes, out b);
                        // True only if both steps succeed; b still holds whatever the second step
                        // produced from a partial first step.
                        return mapped & converted;
                    }
                            
                }
                      
            }
        }
        // No route applies, so the result is an empty glyph array and false.
        b = Array.Empty<ByteNumber>();
        return false;
    }
    /// <summary>
    /// Converts a character code into the glyph ID.
    /// </summary>
    /// <param name="a">The character code being converted to a glyph ID.</param>
    /// <param name="b">Outputs the glyph ID corresponding to the specified
    /// character code.</param>
    /// <returns>Returns true if the character had a glyph ID assigned to it.</returns>
    public override bool TryCharToGlyph(char a, out ByteNumber b) {
        // Same three-way choice as TryStringToGlyphs, applied to a single character.
        if (fontDescriptor.ToUnicode != null) {
            cache ??= RecordParser.ReadDocument(new ByteBuffer(fontDescriptor.ToUnicode.Stream().GetDecodedData()));
               
            return cache.TryFromChar(a, out b);
        } else if (IsFontSpecificEncoding()) {
            NameContent nameEncoding = (NameContent)((CompositeFont)fontDescriptor).Encoding!;
            CacheKey symbol = nameEncoding.GetDictionary().AsIndexed().Symbol;
            if (symbol != CacheKey.IdentityH && symbol != CacheKey.IdentityV) {
               
                string registry = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1), cidFont.CIDSystemInfo.Registry.Buffer().GetData(), GraphHolder.Secondary);
                string ordering = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1),
                                                      cidFont.CIDSystemInfo.Ordering.Buffer().GetData(),
                                                      GraphHolder.Secondary);
                if (SingletonHolder121.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(248), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                    if (SingletonHolder121.IqHOmc6U8O5(ordering, ResourceKeyProvider.StringLookup.GetMessage(2738), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2632), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2210), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                                   ordering, ResourceKeyProvider.StringLookup.GetMessage(2952), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                        if (encodingMap == null) {
                            LoadEncoding();
                        }
                        if (encodingMap == null) {
                            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
                        }                            
                        CMapModel.CMap unicodeMap = GlyphMapFactory.GetCMap(SingletonHolder030.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(40014), ordering, ResourceKeyProvider.StringLookup.GetMessage(53530), SingletonHolder030.Instance));
                        bool mapped = unicodeMap.TryFromChar(a, out var unicodeCode);
                        // The CID value from the Unicode lookup becomes the code passed to the
                        // encoding CMap.
                        bool converted = encodingMap.TryToSequence(unicodeCode.Decimal, out b);
                        return mapped & converted;
                    }
                            
                }
                      
            }
        }
        // Fallback: the character is encoded to bytes, those bytes are passed through a further
        // call, and the result is wrapped as the glyph. It still returns false, so callers can
        // tell that no mapping was found.
        byte[] bytes = CharEncoder.IqHOmc6U8O5(a, CharEncoder.xbVh28gQFeR);
        IxevXgh27HNFRCOTEGE9.IqHOmc6U8O5(bytes, 0, bytes.Length, IxevXgh27HNFRCOTEGE9.Pp0h2kPNH0d);
        b = new ByteNumber(bytes);
        return false;
    }
    /// <summary>
    /// Joins the glyphs' byte sequences through the encoding CMap, loading it first if needed.
    /// </summary>
    public override bool TryGlyphsToBytes(ByteNumber[] a, out byte[] b) {
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryJoinBytes(a, out b);
    }
    /// <summary>
    /// Single-glyph form of TryGlyphsToBytes.
    /// </summary>
    public override bool TryGlyphToBytes(ByteNumber a, out byte[] b) {
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryGetBytes(a, out b);
    }
    /// <summary>
    /// Converts an array of glyph IDs into an array of character
    /// IDs.
    /// </summary>
    /// <param name="a">The glyph IDs to convert.</param>
    /// <param name="b">Outputs a list of character IDs required to draw the
    /// specified glyphs using this font.</param>
    /// <returns>Returns true if there was no problem performing the conversion.</returns>
    public override bool TryGlyphsToCodes(ByteNumber[] a, out uint[] b) {
        // Reverse of TryCodesToGlyphs: each glyph ID is mapped back to its character code through
        // the encoding CMap.
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryToCodes(a, out b);
    }

    /// <summary>
    /// Converts a glyph ID to a character ID.
    /// </summary>
    /// <param name="a">The glyph ID to convert.</param>
    /// <param name="b">Outputs the character ID of the glyph.</param>
    /// <returns>Returns true if there was no problem performing the conversion.</returns>
    public override bool TryGlyphToCode(ByteNumber a, out uint b) {
        // Single-glyph form of TryGlyphsToCodes.
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryToCode(a, out b);
    }

    /// <summary>
    /// Text lookup runs in the opposite direction from TryStringToGlyphs: glyph IDs go to codes
    /// through the encoding CMap, then to Unicode text through the Unicode CMap.
    /// </summary>
    public override bool TryGlyphsToString(ByteNumber[] a, out string b) {
        if (fontDescriptor.ToUnicode != null) {
            cache ??= RecordParser.ReadDocument(new ByteBuffer(fontDescriptor.ToUnicode.Stream().GetDecodedData()));
               
            return cache.TryToText(a, out b);
        } else if (IsFontSpecificEncoding()) {
            NameContent nameEncoding = (NameContent)((CompositeFont)fontDescriptor).Encoding!;
            CacheKey symbol = nameEncoding.GetDictionary().AsIndexed().Symbol;
            if (symbol != CacheKey.IdentityH && symbol != CacheKey.IdentityV) {
                string registry = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1), cidFont.CIDSystemInfo.Registry.Buffer().GetData(), GraphHolder.Secondary);
                string ordering = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1),
                                                      cidFont.CIDSystemInfo.Ordering.Buffer().GetData(),
                                                      GraphHolder.Secondary);
                if (SingletonHolder121.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(248), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                    if (SingletonHolder121.IqHOmc6U8O5(ordering, ResourceKeyProvider.StringLookup.GetMessage(2738), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2632), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2210), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                                   ordering, ResourceKeyProvider.StringLookup.GetMessage(2952), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                        if (encodingMap == null) {
                            LoadEncoding();
                        }
                        if (encodingMap == null) {
                            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
                        }                            
                        // Codes are taken before the Unicode CMap is fetched; if this step fails,
                        // the codes it did produce are still looked up.
                        bool converted = encodingMap.TryToCodes(a, out uint[] codes);
                        CMapModel.CMap unicodeMap = GlyphMapFactory.GetCMap(SingletonHolder030.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(40014), ordering, ResourceKeyProvider.StringLookup.GetMessage(53530), SingletonHolder030.Instance));
                        ByteNumber[] cids = new ByteNumber[codes.Length];
                        for (int i = 0; i < codes.Length; i++) {
                            // Each code is wrapped as a two-byte value for the Unicode lookup; for
                            // example, 0x1234 becomes the two bytes 0x12 0x34.
                            cids[i] = new ByteNumber(codes[i], 2);
                        }
                        bool mapped = unicodeMap.TryToText(cids, out b);
                        return converted & mapped;
                    }
                           
                }
                      
            }
        }
        // Fallback text has one two-byte pair per input glyph, decoded with the encoding chosen by
        // Slot3, and the method returns false.
        byte[] replacement = CreateReplacementBytes(a.Length);
        b = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot3), replacement, GraphHolder.Secondary);
        return false;
    }

    /// <summary>
    /// Single-glyph form of TryGlyphsToString, with the same order of choices.
    /// </summary>
    public override bool TryGlyphToChars(ByteNumber a, out char[] b) {
        if (fontDescriptor.ToUnicode != null) {
            cache ??= RecordParser.ReadDocument(new ByteBuffer(fontDescriptor.ToUnicode.Stream().GetDecodedData()));
                   
            bool found = cache.TryToChars(a, out var chars);
            b = chars!;
            return found;
        } else if (IsFontSpecificEncoding()) {
            NameContent nameEncoding = (NameContent)((CompositeFont)fontDescriptor).Encoding!;
            CacheKey symbol = nameEncoding.GetDictionary().AsIndexed().Symbol;
            if (symbol != CacheKey.IdentityH && symbol != CacheKey.IdentityV) {
                string registry = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1), cidFont.CIDSystemInfo.Registry.Buffer().GetData(), GraphHolder.Secondary);
                string ordering = GraphHolder.Decode2(GlyphHolder.IqHOmc6U8O5(GlyphHolder.Slot1),
                                                      cidFont.CIDSystemInfo.Ordering.Buffer().GetData(),
                                                      GraphHolder.Secondary);
                if (SingletonHolder121.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(248), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                    if (SingletonHolder121.IqHOmc6U8O5(ordering, ResourceKeyProvider.StringLookup.GetMessage(2738), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2632), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                               ordering, ResourceKeyProvider.StringLookup.GetMessage(2210), StringComparison.Ordinal, SingletonHolder121.Instance2) || SingletonHolder121.IqHOmc6U8O5(
                                   ordering, ResourceKeyProvider.StringLookup.GetMessage(2952), StringComparison.Ordinal, SingletonHolder121.Instance2)) {
                        if (encodingMap == null) {
                            LoadEncoding();
                        }
                        if (encodingMap == null) {
                            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
                        }                            
                        bool converted = encodingMap.TryToCode(a, out uint code);
                        CMapModel.CMap unicodeMap = GlyphMapFactory.GetCMap(SingletonHolder030.IqHOmc6U8O5(registry, ResourceKeyProvider.StringLookup.GetMessage(40014), ordering, ResourceKeyProvider.StringLookup.GetMessage(53530), SingletonHolder030.Instance));
                        // The CID is looked up as a two-byte code, the same width used in
                        // TryGlyphsToString.
                        bool mapped = unicodeMap.TryToChars(new ByteNumber(code, 2), out var chars);
                        b = chars!;
                        return converted & mapped;
                    }
                           
                }
                      
            }
        }
        b = new[] { '\uFFFD' };
        return false;
    }
    /// <summary>
    /// Encodes character codes to bytes through the encoding CMap.
    /// </summary>
    public override bool TryCodesToBytes(uint[] a, out byte[] b) {
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryEncodeCodes(a, out b);
    }
    /// <summary>
    /// Single-code form of TryCodesToBytes.
    /// </summary>
    public override bool TryCodeToBytes(uint a, out byte[] b) {
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryEncodeCode(a, out b);
    }
    public override bool TryCodesToString(uint[] a, out string b) {
        // Chains code-to-glyph and glyph-to-text; the second step runs even when the first fails,
        // and the result is true only if both succeed.
        bool glyphsFound = TryCodesToGlyphs(a, out var glyphs);
        bool textFound = TryGlyphsToString(glyphs, out b);
        return glyphsFound & textFound;
    }
    /// <summary>
    /// Single-code form of the chain above.
    /// </summary>
    public override bool TryCodeToChars(uint a, out char[] b) {
        bool glyphFound = TryCodeToGlyph(a, out var glyph);
        bool charsFound = TryGlyphToChars(glyph, out b);
        return glyphFound & charsFound;
    }
    /// <summary>
    /// Decodes raw bytes directly into character codes through the encoding CMap.
    /// </summary>
    public override bool TryBytesToCodes(byte[] a, out uint[] b) {
        if (encodingMap == null) {
            LoadEncoding();
        }
        if (encodingMap == null) {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(53438));
        }
            
        return encodingMap.TryDecodeToCodes(a, out b);
    }
    public override bool TryStringToCodes(string a, out uint[] b) {
        // Text to glyphs, then glyphs to codes. If the first step fails it may leave an empty
        // glyph array, which then yields whatever TryGlyphsToCodes gives for no input.
        bool glyphsFound = TryStringToGlyphs(a, out var glyphs);
        bool codesFound = TryGlyphsToCodes(glyphs, out b);
        return glyphsFound & codesFound;
    }
    /// <summary>
    /// Character to glyph, then glyph to code; when the fallback glyph is used the first result is
    /// false, so the combined result is false.
    /// </summary>
    public override bool TryCharToCode(char a, out uint b) {
        bool glyphFound = TryCharToGlyph(a, out var glyph);
        bool codeFound = TryGlyphToCode(glyph, out b);
        return glyphFound & codeFound;
    }
    /// <summary>
    /// Text to glyphs, then glyphs to bytes through the encoding CMap.
    /// </summary>
    public override bool TryStringToBytes(string a, out byte[] b) {
        bool glyphsFound = TryStringToGlyphs(a, out var glyphs);
        bool bytesFound = TryGlyphsToBytes(glyphs, out b);
        return glyphsFound & bytesFound;
    }
    /// <summary>
    /// Single-character form of TryStringToBytes.
    /// </summary>
    public override bool TryCharToBytes(char a, out byte[] b) {
        bool glyphFound = TryCharToGlyph(a, out var glyph);
        bool bytesFound = TryGlyphToBytes(glyph, out b);
        return glyphFound & bytesFound;
    }
    /// <summary>
    /// Bytes to glyphs, then glyphs to text, so a font without a usable Unicode route returns
    /// placeholder text and false.
    /// </summary>
    public override bool TryBytesToString(byte[] a, out string b) {
        bool glyphsFound = TryBytesToGlyphs(a, out var glyphs);
        bool textFound = TryGlyphsToString(glyphs, out b);
        return glyphsFound & textFound;
    }
    public override double MissingWidth {
        get {
            // Returns the scaled DW value, or 1 when DW is absent.
            return defaultWidth;
        }
    }
    /// <summary>
    /// Fills encodingMap from the font's Encoding entry: a stream is parsed from its decoded data,
    /// and a name is looked up in CMapCache. A missing entry or any other object type throws a
    /// PageException, so encodingMap is never left null without an exception.
    /// </summary>
    private void LoadEncoding() {
        if (((CompositeFont)fontDescriptor).Encoding == null) {
            throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(53542));
        }
        ContentObject encodingObject = ((CompositeFont)fontDescriptor).Encoding;
        if (encodingObject is StreamContent streamEncoding) {
            encodingMap = RecordParser.ReadDocument(new ByteBuffer(streamEncoding.GetDictionary().AsKeyed().GetDecodedData()));
        } else if (encodingObject is NameContent nameEncoding) {
            CacheKey symbol = nameEncoding.GetDictionary().AsIndexed().Symbol;
            encodingMap = CMapCache.GetCMap(symbol.Name!);
        } else {
            throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(53608));
        }
    }

    /// <summary>
    /// Returns the descriptor's Ascent unscaled, unlike the widths and bounding box, which are
    /// divided by 1000. A missing descriptor or any exception while reading gives null.
    /// </summary>
    public override double? Ascent {
        get {
            try {
                ExtendedFontDescriptors.ExtendedFontDescriptor? x = cidFont.FontDescriptor;
                if (x == null) {
                    return null;
                }
                return x.Ascent.Number.GetDoubleValue();
            } catch (Exception) {
                return null;
            }
        }
    }

    /// <summary>
    /// Same rules as Ascent: the value is unscaled, and a missing descriptor or any exception gives
    /// null.
    /// </summary>
    public override double? Descent {
        get {
            try {
                ExtendedFontDescriptors.ExtendedFontDescriptor? x = cidFont.FontDescriptor;
                if (x == null) {
                    return null;
                }
                return x.Descent.Number.GetDoubleValue();
            } catch (Exception) {
                return null;
            }
        }
    }
}
