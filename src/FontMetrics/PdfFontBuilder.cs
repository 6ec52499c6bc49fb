/*
 * Turns a TrueType or CFF-based font and the set of glyphs a document uses into a PDF font
 * dictionary. It emits a one-byte WinAnsi simple font when every glyph fits, and a Type0 CID font
 * with Identity-H encoding otherwise. Both paths build the font descriptor first, and its embedded
 * font stream creates the glyph subset and caches it with the map from original to subset glyph
 * ids. The width, Differences and ToUnicode builders then read that cached map, so the descriptor
 * must exist before they run. Font-unit metrics are scaled to 1000 units per em.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Fonts;
using Fonts.Encodings;
using Fonts.IO;
using Fonts.Subsetting;
using Fonts.TrueType;
using Pdf.Filters;
using Pdf.Objects;
using Utilities;

namespace FontMetrics {
    internal class PdfFontBuilder {
        /// <summary>
        /// Holds the subset made for each font object. Once a font has an entry, later calls get
        /// the same subset whatever glyph set they pass, until ResetCaches replaces the dictionary.
        /// </summary>
        private static Dictionary<FontProgram, FontProgram> subsetCache =
            new Dictionary<FontProgram, FontProgram>();
        /// <summary>
        /// Holds, per font, the map from original glyph id to subset glyph id that the subsetter
        /// returned. It is filled together with subsetCache.
        /// </summary>
        private static Dictionary<FontProgram, Dictionary<uint, uint>> codeMapCache =
            new Dictionary<FontProgram, Dictionary<uint, uint>>();

        /// <summary>
        /// Only TrueTypeFont programs are handled. Every other font type throws
        /// NotSupportedException before any cache is touched.
        /// </summary>
        public static Semantics.Invocation BuildFontDictionary(FontProgram font,
                                                               SortedSet<GlyphEntry> glyphs) {
            switch (font.GetFontType()) {
                case FontProgramType.TrueType:
                    return BuildTrueTypeFontDictionary((TrueTypeFont) font, glyphs);
                default:
                    throw new NotSupportedException();
            }
        }

        private static Semantics.Invocation
            BuildTrueTypeFontDictionary(TrueTypeFont font, SortedSet<GlyphEntry> glyphs) {
            // More than 256 glyphs cannot be addressed by one-byte codes, so such a set always
            // goes to the two-byte Type0 path.
            if (glyphs.Count > 256)
                return BuildType0Font(font, glyphs);
            if (!CanUseWinAnsi(glyphs))
                return BuildType0Font(font, glyphs);
            // The encoding assigns a one-byte code to each glyph against the WinAnsi base.
            // Differences are accepted only for CFF fonts, so a non-CFF simple font always uses
            // plain WinAnsiEncoding.
            SimpleFontEncoding encoding = new SimpleFontEncoding(glyphs, EncodingBase.WinAnsiEncoding);
            if (encoding.HasUnencodedCharacters() || (encoding.HasDifferences() && !font.IsCff()))
                return BuildType0Font(font, glyphs);
            return BuildSimpleFont(font, glyphs, encoding);
        }

        /// <summary>
        /// An empty set passes. One code point with no WinAnsi glyph name is enough to force the
        /// Type0 path.
        /// </summary>
        private static bool CanUseWinAnsi(SortedSet<GlyphEntry> glyphs) {
            foreach (GlyphEntry glyph in glyphs) {
                if (WinAnsiGlyphList.GetGlyphName(glyph.UnicodeValue) == null)
                    return false;
            }
            return true;
        }

        private static Semantics.Invocation BuildType0Font(
            TrueTypeFont font, SortedSet<GlyphEntry> glyphs) {
            // Builds the composite font. Identity-H makes each two-byte code in the content stream
            // the CID itself, and the descendant's Identity CIDToGIDMap makes that CID the glyph
            // id in the embedded subset.
            Symbols.FontResource dictionary = new Symbols.FontResource();
            dictionary.Add(Syntax.CMapSymbolKind.Type,
                new Types.NamedType(Syntax.CMapSymbolKind.Font));
            dictionary.Add(Syntax.CMapSymbolKind.Subtype,
                new Types.NamedType(Syntax.CMapSymbolKind.Type0));
            dictionary.Add(Syntax.CMapSymbolKind.BaseFont,
                new Types.NamedType(string.Concat(StringDecoder.Decode(230), font.GetPostScriptName())));
            dictionary.Add(Syntax.CMapSymbolKind.Encoding,
                new Types.NamedType(Syntax.CMapSymbolKind.IdentityH));
            // Must be added before ToUnicode. Building the descendant builds the descriptor, which
            // creates the cached subset and code map that BuildToUnicodeCMap reads.
            dictionary.Add(Syntax.CMapSymbolKind.DescendantFonts,
                BuildDescendantFonts(font, glyphs));
            dictionary.Add(Syntax.CMapSymbolKind.ToUnicode,
                BuildToUnicodeCMap(font, glyphs));
            return Semantics.Invocation.Create(PdfObjectFactory.CreateFromPOS(dictionary));
        }

        private static Collections2.PdfArray BuildDescendantFonts(
            TrueTypeFont font, SortedSet<GlyphEntry> glyphs) {
            Collections2.PdfArray descendantFonts = new Collections2.PdfArray();
            Symbols.FontResource dictionary = new Symbols.FontResource();
            dictionary.Add(Syntax.CMapSymbolKind.Type,
                new Types.NamedType(Syntax.CMapSymbolKind.Font));
            // CFF outlines make the descendant a CIDFontType0, and glyf outlines make it a
            // CIDFontType2. This must agree with the FontFile3 or FontFile2 key the descriptor
            // picks.
            if (font.IsCff())
                dictionary.Add(Syntax.CMapSymbolKind.Subtype,
                    new Types.NamedType(Syntax.CMapSymbolKind.CidFontType0));
            else
                dictionary.Add(Syntax.CMapSymbolKind.Subtype,
                    new Types.NamedType(Syntax.CMapSymbolKind.CidFontType2));
            dictionary.Add(Syntax.CMapSymbolKind.BaseFont,
                new Types.NamedType(string.Concat(StringDecoder.Decode(230), font.GetPostScriptName())));
            dictionary.Add(Syntax.CMapSymbolKind.CidSystemInfo,
                BuildCidSystemInfo());
            // The descriptor is added before the widths because BuildCidWidths calls
            // GetOriginalFont and GetCodeMap, which throw until BuildFontFile has cached this
            // font.
            dictionary.Add(Syntax.CMapSymbolKind.FontDescriptor,
                BuildFontDescriptor(font, glyphs, true));
            dictionary.Add(Syntax.CMapSymbolKind.CidWidths,
                BuildCidWidths(font, glyphs));
            // CIDs left out of the W array fall back to this width of 1000.
            dictionary.Add(Syntax.CMapSymbolKind.DefaultWidth,
                new PdfInteger(1000));
            dictionary.Add(Syntax.CMapSymbolKind.CidToGidMap,
                new Types.NamedType(Syntax.CMapSymbolKind.Identity));
            descendantFonts.Add(dictionary);
            return descendantFonts;
        }

        /// <summary>
        /// Writes the PDF W array as a start CID followed by an array of widths for consecutive
        /// CIDs. For example, subset ids 3, 4, 5 and 9 give [3 [w3 w4 w5] 9 [w9]].
        /// </summary>
        private static Collections2.PdfArray BuildCidWidths(TrueTypeFont font,
                                                            SortedSet<GlyphEntry> glyphs) {
            // GetOriginalFont returns the cached subset, so the advance widths are read from the
            // subset's own metrics table.
            TrueTypeFont subset = (TrueTypeFont) GetOriginalFont(
                font);
            Dictionary<uint, uint> codeMap = GetCodeMap(font);
            Collections2.PdfArray widths = new Collections2.PdfArray();
            HeaderTable header = subset.GetHeaderTable();
            HorizontalMetricsTable metrics = subset.GetHorizontalMetrics();
            uint previousGlyphId = 0U;
            Collections2.PdfArray range = null;
            foreach (GlyphEntry glyph in glyphs) {
                uint originalGlyphId = glyph.GlyphId;
                uint glyphId;
                // CFF glyphs keep their original id. Other fonts are renumbered through the code
                // map, which throws KeyNotFoundException for a glyph the subsetter did not map.
                if (font.IsCff())
                    glyphId = originalGlyphId;
                else
                    glyphId = codeMap[originalGlyphId];
                // Scales to 1000 units per em. For example, an advance of 1229 in a 2048-unit em
                // gives 600.1, which rounds to 600.
                double width = (double) metrics.GetAdvanceWidth((int) glyphId) * 1000.0 /
                               (double) header.UnitsPerEm;
                // A new run starts at the first glyph and whenever the id is not exactly one past
                // the previous id. Runs therefore follow the set's order by original glyph id.
                if (range == null || glyphId != previousGlyphId + 1U) {
                    widths.Add(new PdfInteger((int) glyphId));
                    range = new Collections2.PdfArray();
                    widths.Add(range);
                }

                range.Add(new PdfInteger((int) Math.Round(width)));
                previousGlyphId = glyphId;
            }

            return widths;
        }

        private static Symbols.FontResource BuildCidSystemInfo() {
            Symbols.FontResource systemInfo = new Symbols.FontResource();
            // Registry and Ordering are written as PDF strings from UTF-8 bytes without a BOM, and
            // Supplement is 0.
            systemInfo.Add(Syntax.CMapSymbolKind.Registry,
                new PdfBinaryString.PdfString(new UTF8Encoding(false, false).GetBytes(StringDecoder.Decode(248))));
            systemInfo.Add(Syntax.CMapSymbolKind.Ordering,
                new PdfBinaryString.PdfString(new UTF8Encoding(false, false).GetBytes(StringDecoder.Decode(262))));
            systemInfo.Add(Syntax.CMapSymbolKind.Supplement,
                new PdfInteger(0));
            return systemInfo;
        }

        private static Semantics.Invocation BuildSimpleFont(
            TrueTypeFont font, SortedSet<GlyphEntry> glyphs, SimpleFontEncoding encoding) {
            Symbols.FontResource dictionary = new Symbols.FontResource();
            dictionary.Add(Syntax.CMapSymbolKind.Type,
                new Types.NamedType(Syntax.CMapSymbolKind.Font));
            // A CFF font becomes Type1 and any other becomes TrueType. BuildFontFile picks
            // FontFile3 or FontFile2 on the same test.
            dictionary.Add(Syntax.CMapSymbolKind.Subtype,
                new Types.NamedType(font.IsCff()
                    ? Syntax.CMapSymbolKind.Type1
                    : Syntax.CMapSymbolKind.TrueType));
            dictionary.Add(Syntax.CMapSymbolKind.BaseFont,
                new Types.NamedType(string.Concat(StringDecoder.Decode(230), font.GetPostScriptName())));
            // Built before the Encoding entry because BuildDifferences needs the code map that the
            // descriptor's font file creates.
            dictionary.Add(Syntax.CMapSymbolKind.FontDescriptor,
                BuildFontDescriptor(font, glyphs, false));
            dictionary.Add(Syntax.CMapSymbolKind.Encoding,
                BuildEncoding(encoding, font));
            dictionary.Add(Syntax.CMapSymbolKind.FirstChar,
                new PdfInteger(encoding.FirstChar));
            dictionary.Add(Syntax.CMapSymbolKind.LastChar,
                new PdfInteger(encoding.LastChar));
            dictionary.Add(Syntax.CMapSymbolKind.Widths,
                BuildSimpleWidths(font, encoding));
            return Semantics.Invocation.Create(PdfObjectFactory.CreateFromPOS(dictionary));
        }

        /// <summary>
        /// Produces one width per code from FirstChar to LastChar inclusive. Codes the encoding
        /// does not use get 0, so the array length is always LastChar - FirstChar + 1.
        /// </summary>
        private static Collections2.PdfArray BuildSimpleWidths(
            TrueTypeFont font, SimpleFontEncoding encoding) {
            Collections2.PdfArray widths = new Collections2.PdfArray();
            HeaderTable header = font.GetHeaderTable();
            HorizontalMetricsTable metrics = font.GetHorizontalMetrics();
            // Looks up glyphs through the Windows Unicode BMP cmap (platform 3, encoding 1) of the
            // full font, so these are original glyph ids and widths, not subset ones.
            CharacterMapSubtable subtable = font.GetCharacterMap().GetSubtable(3, 1);
            for (int code = encoding.FirstChar; code <= encoding.LastChar; code++) {
                EncodedGlyph glyph = encoding.GetGlyph((byte) code);
                double width = 0.0;
                if (glyph != null)
                    width = (double) metrics.GetAdvanceWidth(
                               (ushort) subtable.GetGlyphId((ushort) glyph.GetUnicode())) *
                          1000.0 / (double) header.UnitsPerEm;
                widths.Add(new PdfInteger((int) Math.Round(width)));
            }

            return widths;
        }

        private static PdfReference BuildFontDescriptor(
            TrueTypeFont font, SortedSet<GlyphEntry> glyphs, bool isCidFont) {
            Symbols.FontResource descriptor = new Symbols.FontResource();
            descriptor.Add(Syntax.CMapSymbolKind.Type,
                new Types.NamedType(Syntax.CMapSymbolKind.FontDescriptor));
            descriptor.Add(Syntax.CMapSymbolKind.FontName,
                new Types.NamedType(string.Concat(StringDecoder.Decode(230), font.GetPostScriptName())));
            // Flags are computed from the font tables and from the code points in the glyph set.
            // StemV below is a fixed 80, not measured.
            descriptor.Add(Syntax.CMapSymbolKind.Flags,
                GetFlags(font, glyphs));
            descriptor.Add(Syntax.CMapSymbolKind.FontBBox,
                GetFontBoundingBox(font));
            descriptor.Add(Syntax.CMapSymbolKind.ItalicAngle,
                GetItalicAngle(font));
            descriptor.Add(Syntax.CMapSymbolKind.Ascent,
                GetAscent(font));
            descriptor.Add(Syntax.CMapSymbolKind.Descent,
                GetDescent(font));
            descriptor.Add(Syntax.CMapSymbolKind.CapHeight,
                GetCapHeight(font));
            descriptor.Add(Syntax.CMapSymbolKind.StemV,
                new PdfInteger(80));
            descriptor.Add(font.IsCff()
                ? Syntax.CMapSymbolKind.FontFile3
                : Syntax.CMapSymbolKind.FontFile2, BuildFontFile(font, glyphs, isCidFont));
            // The descriptor is returned as an indirect reference and embedded that way in both
            // the simple and the descendant font.
            return descriptor.MakeIndirect();
        }

        private static IPageSource
            BuildFontFile(TrueTypeFont font, SortedSet<GlyphEntry> glyphs, bool isCidFont) {
            // Creates or reuses the cached subset, which also fills codeMapCache. Every code-map
            // reader depends on this call having run first.
            FontProgram subset = GetOrCreateSubset(font, glyphs);
            ByteBuffer buffer = new ByteBuffer(65536);
            FontDataWriter writer = new FontDataWriter(buffer);
            if (font.IsCff()) {
                // For CFF fonts only the raw CFF table of the subset is embedded, not the whole
                // sfnt wrapper.
                writer.WriteBytes(((TrueTypeFont) subset)
                                  .GetCffTable().GetData());
            }
            else {
                subset.Write(writer);
            }

            // The stream is Flate-compressed. The buffer length used for Length1 below is the
            // uncompressed size.
            IPageSource fontFile = new IPageSource(buffer.ToArray(),
                new StreamFilter(FilterType.FlateDecode));
            if (font.IsCff()) {
                // A CFF stream's Subtype depends on whether it feeds a CID descendant or a simple
                // font, so one subset can carry either of the two decoded names.
                if (isCidFont) {
                    fontFile.GetDictionary().Add(Syntax.CMapSymbolKind.Subtype,
                        new Types.NamedType(StringDecoder.Decode(282)));
                }
                else {
                    fontFile.GetDictionary().Add(Syntax.CMapSymbolKind.Subtype,
                        new Types.NamedType(StringDecoder.Decode(312)));
                }
            }
            else {
                // FontFile2 streams carry Length1, the length of the font program before
                // compression.
                fontFile.GetDictionary().Add(Syntax.CMapSymbolKind.Length1,
                    new PdfInteger((int) buffer.Length));
            }

            return fontFile;
        }

        private static Timing.PdfValue GetCapHeight(TrueTypeFont font) {
            // Integer division truncates toward zero. For example, a cap height of 1434 in a
            // 2048-unit em gives 1434000/2048 = 700.2, which becomes 700.
            return
                new PdfInteger(
                    font.GetOs2Table().CapHeight * 1000 /
                    font.GetHeaderTable().UnitsPerEm);
        }

        private static Timing.PdfValue GetDescent(
            TrueTypeFont font) {
            // Descender is negative in OS/2, and truncation moves it toward zero. For example,
            // -434 at 2048 units per em gives -211.9, which becomes -211.
            return
                new PdfInteger(
                    font.GetOs2Table().Descender * 1000 /
                    font.GetHeaderTable().UnitsPerEm);
        }

        private static Timing.PdfValue GetAscent(
            TrueTypeFont font) {
            return
                new PdfInteger(
                    font.GetOs2Table().Ascender * 1000 /
                    font.GetHeaderTable().UnitsPerEm);
        }

        /// <summary>
        /// Prefers the post table's italic angle, rounded to whole degrees. Without that table it
        /// derives the angle from the hhea caret slope.
        /// </summary>
        private static PdfInteger GetItalicAngle(
            TrueTypeFont font) {
            if (font.GetPostTable() != null)
                return new PdfInteger(
                    (int) Math.Round(font.GetPostTable().ItalicAngle));
            // -atan2(run, rise) in degrees. For example, rise 1000 and run 213 give atan2 of about
            // 0.21 rad, or 12 degrees, so -12. An upright caret with run 0 gives 0.
            return new PdfInteger((int) Math.Round(
                -Math.Atan2(font.GetHorizontalHeader().CaretSlopeRun, font.GetHorizontalHeader().CaretSlopeRise) *
                180.0 / 3.1415926535897931));
        }

        private static Collections2.PdfArray GetFontBoundingBox(
            TrueTypeFont font) {
            // Entries follow the PDF order xMin, yMin, xMax, yMax, each from the head table scaled
            // to 1000 units per em.
            Collections2.PdfArray boundingBox = new Collections2.PdfArray();
            boundingBox.Add(
                new PdfInteger(
                    (int) (font.GetHeaderTable().XMin * 1000 / font.GetHeaderTable().UnitsPerEm)));
            boundingBox.Add(
                new PdfInteger(
                    (int) (font.GetHeaderTable().YMin * 1000 / font.GetHeaderTable().UnitsPerEm)));
            boundingBox.Add(
                new PdfInteger(
                    (int) (font.GetHeaderTable().XMax * 1000 / font.GetHeaderTable().UnitsPerEm)));
            boundingBox.Add(
                new PdfInteger(
                    (int) (font.GetHeaderTable().YMax * 1000 / font.GetHeaderTable().UnitsPerEm)));
            return boundingBox;
        }

        private static PdfInteger GetFlags(
            TrueTypeFont font, SortedSet<GlyphEntry> glyphs) {
            // The flag bits are built as a uint. The BitConverter round trip reinterprets the same
            // 32 bits as an int, so a set top bit becomes a negative value instead of overflowing.
            return new
                PdfInteger(BitConverter.ToInt32(
                    BitConverter.GetBytes(ApplyItalicFlag(
                        ApplySymbolicFlag(ApplyFixedPitchFlag(0U, font), glyphs), font)),
                    0));
        }

        /// <summary>
        /// Bit 0 of OS/2 fsSelection is the italic bit, and it sets or clears flag bit 6. Without
        /// an OS/2 table the incoming bits pass through unchanged.
        /// </summary>
        private static uint ApplyItalicFlag(uint flags, TrueTypeFont font) {
            if (font.GetOs2Table() != null)
                flags = BitHelper.IsBitSet(font.GetOs2Table().FsSelection, 0)
                    ? BitHelper.SetBit(flags, 6)
                    : BitHelper.ClearBit(flags, 6);
            return flags;
        }

        private static uint ApplySymbolicFlag(uint flags, SortedSet<GlyphEntry> glyphs) {
            // Exactly one of bits 5 and 2 ends up set. Clearing the other keeps the result
            // independent of what was passed in.
            if (IsNonSymbolic(glyphs)) {
                flags = BitHelper.SetBit(flags, 5);
                flags = BitHelper.ClearBit(flags, 2);
            }
            else {
                flags = BitHelper.SetBit(flags, 2);
                flags = BitHelper.ClearBit(flags, 5);
            }

            return flags;
        }

        private static uint ApplyFixedPitchFlag(uint flags, TrueTypeFont font) {
            // Without a post table bit 0 is left as passed, which is 0 from GetFlags.
            if (font.GetPostTable() != null)
                flags = font.GetPostTable().IsFixedPitch()
                    ? BitHelper.SetBit(flags, 0)
                    : BitHelper.ClearBit(flags, 0);
            return flags;
        }

        /// <summary>
        /// An empty set counts as non-symbolic. A single glyph with code point 0, a code point
        /// outside the BMP, or a character missing from StandardCharacterSet makes the whole font
        /// symbolic.
        /// </summary>
        private static bool IsNonSymbolic(SortedSet<GlyphEntry> glyphs) {
            foreach (GlyphEntry glyph in glyphs) {
                uint unicodeValue = glyph.UnicodeValue;
                if (unicodeValue == 0U || unicodeValue > 65535U)
                    return false;
                if (StandardCharacterSet
                        .IndexOf((char) unicodeValue) == -1)
                    return false;
            }

            return true;
        }


        private static ParsedValue BuildEncoding(SimpleFontEncoding encoding,
                                                 TrueTypeFont font) {
            // Without differences the plain WinAnsiEncoding name is enough. Otherwise a dictionary
            // keeps WinAnsi as the base and overrides only the listed codes.
            if (encoding.HasDifferences()) {
                Symbols.FontResource encodingDictionary = new Symbols.FontResource();
                encodingDictionary.Add(Syntax.CMapSymbolKind.BaseEncoding,
                    new Types.NamedType(Syntax.CMapSymbolKind.WinAnsiEncoding));
                encodingDictionary.Add(Syntax.CMapSymbolKind.Differences,
                    BuildDifferences(encoding, font));
                return encodingDictionary;
            }

            return new Types.NamedType(Syntax.CMapSymbolKind.WinAnsiEncoding);
        }

        private static Collections2.PdfArray BuildDifferences(SimpleFontEncoding encoding,
                                                              TrueTypeFont font) {
            // Each difference is written as its own code followed by one glyph name, for example
            // [128 /name 150 /name], and never as a run of names after a single code.
            Collections2.PdfArray differences = new Collections2.PdfArray();
            Dictionary<uint, uint> codeMap = GetCodeMap(font);
            bool isCff = font.IsCff();
            foreach (EncodedGlyph glyph in encoding.GetDifferences()) {
                CharacterMapTable characterMap = font.GetCharacterMap();
                Os2Table os2Table = font.GetOs2Table();
                // Picks a Windows cmap. When the first PANOSE byte is 4 or 5, both lookups ask for
                // encoding 0. Otherwise it tries encoding 10 (full Unicode) and falls back to
                // encoding 1 (BMP).
                CharacterMapSubtable subtable = characterMap.GetSubtable((ushort) 3,
                    os2Table.Panose[0] == 4 ||
                    os2Table.Panose[0] == 5
                        ? (ushort) 0
                        : (ushort) 10) ?? characterMap.GetSubtable((ushort) 3,
                    os2Table.Panose[0] == 4 ||
                    os2Table.Panose[0] == 5
                        ? (ushort) 0
                        : (ushort) 1);
                uint glyphId = subtable.GetGlyphId(glyph.GetUnicode());
                // Non-CFF ids go through the subset code map before naming. CFF ids stay original,
                // matching BuildCidWidths and BuildToUnicodeCMap.
                if (!isCff)
                    glyphId = codeMap[glyphId];
                Types.NamedType glyphName =
                    new Types.NamedType(font.GetGlyphName(glyphId));
                PdfInteger code = new PdfInteger(encoding.GetCode(glyph));
                differences.Add(code);
                differences.Add(glyphName);
            }

            return differences;
        }

        /// <summary>
        /// A subset is built only on the first call for a font, from the original glyph ids in the
        /// set. The glyph id map is stored alongside it, and it must be the Dictionary type the
        /// cast expects.
        /// </summary>
        public static FontProgram GetOrCreateSubset(TrueTypeFont font,
                                                    SortedSet<GlyphEntry> glyphs) {
            FontProgram subset;
            if (!subsetCache.TryGetValue(font, out subset)) {
                FontSubsetter subsetter = FontSubsetter.Create(font);
                SortedSet<uint> set = new SortedSet<uint>();

                foreach (GlyphEntry glyph in glyphs)
                    set.Add(glyph.GlyphId);
                subset = subsetter.CreateSubset(set);
                subsetCache.Add(font, subset);
                codeMapCache.Add(font, (Dictionary<uint, uint>) subsetter.GetGlyphIdMap());
            }

            return subset;
        }

        /// <summary>
        /// Throws until GetOrCreateSubset has run for this same font object.
        /// </summary>
        public static Dictionary<uint, uint> GetCodeMap(FontProgram font) {
            if (!codeMapCache.TryGetValue(font, out Dictionary<uint, uint> result))
                throw new Exception(StringDecoder.Decode(328));
            return result;
        }

        /// <summary>
        /// Returns the value stored in subsetCache, which is the subset, and throws on the same
        /// condition as GetCodeMap.
        /// </summary>
        public static FontProgram GetOriginalFont(FontProgram font) {
            if (!subsetCache.TryGetValue(font, out FontProgram result))
                throw new Exception(StringDecoder.Decode(328));
            return result;
        }

        private static ParsedValue BuildToUnicodeCMap(
            TrueTypeFont font, SortedSet<GlyphEntry> glyphs) {
            // The code map must already exist, which BuildType0Font ensures by building
            // DescendantFonts first.
            Dictionary<uint, uint> codeMap = GetCodeMap(font);
            List<Tuple<uint, uint>> list = new List<Tuple<uint, uint>>();
            foreach (GlyphEntry glyph in glyphs) {
                uint value;
                if (font.IsCff())
                    value = glyph.GlyphId;
                else
                    value = codeMap[glyph.GlyphId];
                // Each code is two bytes wide, matching Identity-H, and maps to the glyph's
                // Unicode value.
                CharacterCode characterCode = new
                    CharacterCode(value, 2);
                uint unicodeValue = glyph.UnicodeValue;
                list.Add(new Tuple<uint, uint>(characterCode.Decimal, unicodeValue));
            }

            // Splits the pairs into blocks of at most 100, the per-block limit of a CMap bfchar
            // section. For example, 250 pairs give blocks of 100, 100 and 50.
            List<List<Tuple<uint, uint>>> chunks = new List<List<Tuple<uint, uint>>>();
            int index = 0;
            while (index < list.Count) {
                chunks.Add(list.GetRange(index, Math.Min(100, list.Count - index)));
                index += 100;
            }

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(StringDecoder.Decode(378));
            foreach (List<Tuple<uint, uint>> chunk in chunks) {
                // Each block starts with its own entry count followed by a decoded marker, and
                // ends with the marker written after its entries.
                stringBuilder.AppendLine(chunk.Count.ToString() + StringDecoder.Decode(730));
                foreach (Tuple<uint, uint> tuple in chunk) {
                    // ConvertFromUtf32 throws for surrogate code points and values above 0x10FFFF.
                    // A code point outside the BMP comes back as a surrogate pair of length 2.
                    string text = char.ConvertFromUtf32((int) tuple.Item2);
                    if (text.Length > 1) {
                        stringBuilder.AppendLine(string.Format(StringDecoder.Decode(888),
                            tuple.Item1.ToString(StringDecoder.Decode(894)), StringDecoder.Decode(902)));
                        // Each UTF-16 unit of the pair is written as its own hex value, so the
                        // destination is the UTF-16 form of the code point.
                        for (int position = 0; position < text.Length; position++) {
                            int character = text[position];
                            stringBuilder.AppendLine(character.ToString(StringDecoder.Decode(894)));
                        }
                        stringBuilder.AppendLine(StringDecoder.Decode(912));
                    }
                    else {
                        stringBuilder.AppendLine(string.Format(StringDecoder.Decode(888),
                            tuple.Item1.ToString(StringDecoder.Decode(894)), StringDecoder.Decode(902)));
                        stringBuilder.AppendLine(tuple.Item2.ToString(StringDecoder.Decode(894)));
                        stringBuilder.AppendLine(StringDecoder.Decode(912));
                    }
                }

                stringBuilder.AppendLine(StringDecoder.Decode(920));
            }

            stringBuilder.AppendLine(StringDecoder.Decode(944));
            byte[] bytes =
                new UTF8Encoding(false, false).GetBytes(stringBuilder.ToString());
            ByteSequence stream =
                new ByteSequence(bytes.LongLength);
            ByteSequence.Copy(bytes, 0, stream,
                0L, (long) bytes.Length);
            return new IPageSource(stream,
                new StreamFilter(FilterType.FlateDecode));
        }

        /// <summary>
        /// Replaces both caches together, so later calls rebuild subsets and code maps instead of
        /// reusing ones made for earlier glyph sets.
        /// </summary>
        public static void ResetCaches() {
            subsetCache =
                new Dictionary<FontProgram, FontProgram>();
            codeMapCache = new Dictionary<FontProgram, Dictionary<uint, uint>>();
        }

        /// <summary>
        /// Pairs an original glyph id from the full font with the Unicode value it should extract
        /// to.
        /// </summary>
        internal struct GlyphEntry {
            public uint GlyphId;

            public uint UnicodeValue;

            public GlyphEntry(uint glyphId, uint unicodeValue) {
                GlyphId = glyphId;
                UnicodeValue = unicodeValue;
            }
        }

        /// <summary>
        /// Orders entries only by glyph id. In a SortedSet using this comparer, two entries with
        /// the same glyph id but different Unicode values count as duplicates, and the later Add is
        /// ignored.
        /// </summary>
        internal class GlyphEntryComparer : IComparer<GlyphEntry> {
            public int Compare(GlyphEntry x, GlyphEntry y) {
                return x.GlyphId.CompareTo(y.GlyphId);
            }
        }
    }
}
