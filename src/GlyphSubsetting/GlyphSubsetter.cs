/*
 * Turns the glyphs a document uses from one OpenType font into PDF font objects, each with an
 * embedded subset of the font file. CreateSubset passes format-0 fonts to BuildType0FontObject.
 * That method builds a simple WinAnsi font when every used character fits the single-byte
 * encoding, and a Type0 font with Identity-H encoding, a CIDFont descendant, a W width array and a
 * ToUnicode CMap otherwise. Both paths share the static EncodingCache and GlyphIdsCache, keyed by
 * font. GetSubsetFont fills them while the FontDescriptor's font-file stream is built, and
 * GetGlyphMap and GetSubsetKey throw unless that has already happened for the font. Entries stay
 * until ResetCaches replaces both dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GlyphSubsetting
{
    /// <summary>
    /// A helper class for building fonts.
    /// </summary>
    internal class GlyphSubsetter
    {
        /// <summary>
        /// Clears the caches.
        /// </summary>
        public static void ResetCaches()
        {
            // Both dictionaries are replaced together so the subset and its glyph-id map for a
            // font are always present or absent as a pair.
            EncodingCache = new Dictionary<CmapSubtables.CmapSubtable, CmapSubtables.CmapSubtable>();
            GlyphIdsCache = new Dictionary<CmapSubtables.CmapSubtable, Dictionary<uint, uint>>();
        }

        /// <summary>
        /// Maps an original font to the subset built from it by GetSubsetFont. GetSubsetKey reads
        /// from it and throws when the font has no entry.
        /// </summary>
        private static Dictionary<CmapSubtables.CmapSubtable, CmapSubtables.CmapSubtable> EncodingCache;
        /// <summary>
        /// Maps an original font to the builder's table from original glyph index to subset glyph
        /// id. It is filled in the same step as EncodingCache.
        /// </summary>
        private static Dictionary<CmapSubtables.CmapSubtable, Dictionary<uint, uint>> GlyphIdsCache;

        public static FontModels.FontBase CreateSubset(CmapSubtables.CmapSubtable font, SortedSet<GlyphMapping> usedUnicodes)
        {
            // Only format 0 is handled, and the font is cast to OpenTypeFont, so a format-0 object
            // of another type throws InvalidCastException. Every other format throws
            // NotSupportedException.
            switch (font.GetFormat())
            {
                case 0:  // CID fonts
                    OpenTypeFonts.OpenTypeFont cidFont = (OpenTypeFonts.OpenTypeFont)font;
                    return BuildType0FontObject(cidFont, usedUnicodes);
                default:
                    throw new NotSupportedException();
            }
        }

        // CIDFONT

        private static FontModels.FontBase BuildType0FontObject(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedUnicodes)
        {
            // Check if the used characters can be represented with a single-byte encoding...
            if (usedUnicodes.Count <= 256 && AllUnicodesSupported(usedUnicodes))
            {
                // The code table is built against WinAnsiEncoding, and its zero-weight and
                // extra-symbol states decide below whether the simple font is usable.
                App.SymbolCoding.SymbolCodeTable encoding = new App.SymbolCoding.SymbolCodeTable(usedUnicodes, FontEncodings.FontEncoding.WinAnsiEncoding);

                // The simple font is used only when the encoding has no zero-weight entries. Extra
                // symbols are allowed only if font.IsCffFont() is true.
                if (!encoding.IsZeroWeightEnabled() &&
                    (!encoding.IsExtraSymbolsEnabled() || font.IsCffFont()))
                {
                    // Then use a simple font.
                    return BuildType1FontObject(font, usedUnicodes, encoding);
                }
            }

            // Reached when more than 256 mappings are used, when some Unicode value has no
            // standard glyph name, or when the WinAnsi table was rejected.
            return BuildType0FontObjectUsingTL(font, usedUnicodes);
        }

        /// <summary>
        /// Returns true for an empty set. It stops at the first Unicode value for which
        /// FindAllByCodeUnit returns null.
        /// </summary>
        private static bool AllUnicodesSupported(SortedSet<GlyphMapping> usedUnicodes)
        {
            foreach (GlyphMapping usedUnicode in usedUnicodes)
            {
                if (StandardGlyphNames.GlyphName.FindAllByCodeUnit(usedUnicode.UnicodeValue) == null)
                {
                    return false;
                }
            }
            return true;
        }

        private static FontModels.FontBase BuildType0FontObjectUsingTL(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedUnicodes)
        {
            // Build the Type0 font dictionary.
            ObjectTree.TreeNode fontDict = new ObjectTree.TreeNode();
            // Type0 font dictionary whose glyphs are addressed by two-byte codes through the
            // Identity-H encoding.
            fontDict.SetChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.Font));
            fontDict.SetChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(App.Caching2.CacheKey.Type0));
            // BaseFont is a string from the lookup table followed by the font's FontName. The same
            // kind of prefix is used for the descendant font and the FontDescriptor.
            fontDict.SetChild(App.Caching2.CacheKey.BaseFont, new PdfNames.PdfName(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768082427) + font.FontName));
            fontDict.SetChild(App.Caching2.CacheKey.Encoding, new PdfNames.PdfName(App.Caching2.CacheKey.IdentityH));
            // DescendantFonts must be built before ToUnicode. Building it reaches
            // BuildFontMetrics, whose font-file stream runs GetSubsetFont and fills GlyphIdsCache,
            // and BuildToUnicodeCMap reads that cache through GetGlyphMap.
            fontDict.SetChild(App.Caching2.CacheKey.DescendantFonts, BuildCIDFontDescriptors(font, usedUnicodes));
            fontDict.SetChild(App.Caching2.CacheKey.ToUnicode, BuildToUnicodeCMap(font, usedUnicodes));
            return FontModels.FontBase.FromDescriptor(PdfFontBases.PdfFontBase.CreateFromPOS(fontDict));
        }

        /// <summary>
        /// Returns a one-element array that holds the CIDFont dictionary.
        /// </summary>
        private static NodeModel.SequenceNode BuildCIDFontDescriptors(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedUnicodes)
        {
            NodeModel.SequenceNode fontDescriptors = new NodeModel.SequenceNode();
            ObjectTree.TreeNode fontDesc = new ObjectTree.TreeNode();
            fontDesc.SetChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.Font));

            if (font.IsCffFont())
            {
                fontDesc.SetChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(App.Caching2.CacheKey.CIDFontType0));
            }
            else
            {
                fontDesc.SetChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(App.Caching2.CacheKey.CIDFontType2));
            }

            fontDesc.SetChild(App.Caching2.CacheKey.BaseFont, new PdfNames.PdfName(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515395888) + font.FontName));
            fontDesc.SetChild(App.Caching2.CacheKey.CIDSystemInfo, GetDefaultCIDFontDictionary());
            // FontDescriptor is set before W because BuildFontMetricsData calls GetSubsetKey and
            // GetGlyphMap, which throw until BuildFontMetrics has filled the caches for this font.
            fontDesc.SetChild(App.Caching2.CacheKey.FontDescriptor, BuildFontMetrics(font, usedUnicodes, true));
            fontDesc.SetChild(App.Caching2.CacheKey.W, BuildFontMetricsData(font, usedUnicodes));
            // DW gives 1000 as the width of any CID not listed in W. With CIDToGIDMap Identity, a
            // CID is used directly as the glyph id.
            fontDesc.SetChild(App.Caching2.CacheKey.DW, new PdfIntegers.PdfInteger(1000));
            fontDesc.SetChild(App.Caching2.CacheKey.CIDToGIDMap, new PdfNames.PdfName(App.Caching2.CacheKey.Identity));

            fontDescriptors.Add(fontDesc);
            return fontDescriptors;
        }

        private static NodeModel.SequenceNode BuildFontMetricsData(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedUnicodes)
        {
            // realFont is the cached subset, not the original, so Head and the advance widths
            // below are read from the subset's tables.
            OpenTypeFonts.OpenTypeFont realFont = (OpenTypeFonts.OpenTypeFont)GetSubsetKey(font);
            Dictionary<uint, uint> glyphIds = GetGlyphMap(font);

            NodeModel.SequenceNode wArrayData = new NodeModel.SequenceNode();
            FontTables.Head.FontHeaderTable hhea = realFont.Head;
            FontTables.Hmtx.HorizontalMetricsTable wMtx = realFont.HorizontalMetrics;
            uint prevGlyphId = 0;
            NodeModel.SequenceNode wArray = null;
            foreach (GlyphMapping usedUnicode in usedUnicodes)
            {
                uint code = usedUnicode.GlyphIndex;
                uint glyphId;
                // When font.IsCffFont() is true, the glyph index is used as it is. Otherwise it is
                // remapped through the map saved by GetSubsetFont, so GetSubsetFont must have run
                // for this font first, or the lookup throws.
                if (font.IsCffFont())
                {
                    glyphId = code;
                }
                else
                {
                    glyphId = glyphIds[code];
                }
                // The advance width is scaled from font units to 1000 units per em. For example,
                // an advance of 1229 with unitsPerEm 2048 gives 600.098, which is stored as 600.
                double width = wMtx.GetAdvanceWidth((int)glyphId) * 1000.0 / hhea.unitsPerEm;

                // A new run starts on the first glyph or whenever the id does not follow the
                // previous one. Ids 3, 4, 5 and 9 give [3 [w3 w4 w5] 9 [w9]], in the order the
                // sorted set yields them.
                if (wArray == null || (glyphId != prevGlyphId + 1))
                {
                    wArrayData.Add(new PdfIntegers.PdfInteger((int)glyphId));
                    wArray = new NodeModel.SequenceNode();
                    wArrayData.Add(wArray);
                }

                wArray.Add(new PdfIntegers.PdfInteger((int)Math.Round(width)));
                prevGlyphId = glyphId;
            }

            return wArrayData;
        }

        /// <summary>
        /// CIDSystemInfo with Registry and Ordering strings from the lookup table, stored as ASCII
        /// bytes, and Supplement 0.
        /// </summary>
        private static ObjectTree.TreeNode GetDefaultCIDFontDictionary()
        {
            ObjectTree.TreeNode defFont = new ObjectTree.TreeNode();
            defFont.SetChild(App.Caching2.CacheKey.Registry, new PdfStrings.PdfString(Encoding.ASCII.GetBytes(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480832076))));
            defFont.SetChild(App.Caching2.CacheKey.Ordering, new PdfStrings.PdfString(Encoding.ASCII.GetBytes(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874089539))));
            defFont.SetChild(App.Caching2.CacheKey.Supplement, new PdfIntegers.PdfInteger(0));
            return defFont;
        }

        // TYPE1 FONT
        private static FontModels.FontBase BuildType1FontObject(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedUnicodes, App.SymbolCoding.SymbolCodeTable encoding)
        {
            // Build the simple font dictionary.
            ObjectTree.TreeNode fontDict = new ObjectTree.TreeNode();
            fontDict.SetChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.Font));
            // A CFF-based font becomes a Type1 simple font, and any other font becomes TrueType.
            fontDict.SetChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(font.IsCffFont() ? App.Caching2.CacheKey.Type1 : App.Caching2.CacheKey.TrueType));
            fontDict.SetChild(App.Caching2.CacheKey.BaseFont, new PdfNames.PdfName(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191072443) + font.FontName));
            // FontDescriptor is set before Encoding because BuildType1FontDifferences reads both
            // caches, which BuildFontMetrics fills.
            fontDict.SetChild(App.Caching2.CacheKey.FontDescriptor, BuildFontMetrics(font, usedUnicodes, false));
            fontDict.SetChild(App.Caching2.CacheKey.Encoding, BuildType1FontDescriptors(encoding, font));
            // FirstChar and LastChar bound the Widths array, which has one entry per code in that
            // range.
            fontDict.SetChild(App.Caching2.CacheKey.FirstChar, new PdfIntegers.PdfInteger(encoding.FirstChar));
            fontDict.SetChild(App.Caching2.CacheKey.LastChar, new PdfIntegers.PdfInteger(encoding.LastChar));
            fontDict.SetChild(App.Caching2.CacheKey.Widths, BuildType1WidthArray(font, encoding));
            return FontModels.FontBase.FromDescriptor(PdfFontBases.PdfFontBase.CreateFromPOS(fontDict));
        }

        private static NodeModel.SequenceNode BuildType1WidthArray(OpenTypeFonts.OpenTypeFont font, App.SymbolCoding.SymbolCodeTable encoding)
        {
            NodeModel.SequenceNode wArray = new NodeModel.SequenceNode();
            // Unlike the W array, this method reads the original font's Head, hmtx and cmap, not
            // the subset's.
            FontTables.Head.FontHeaderTable hhea = font.Head;
            FontTables.Hmtx.HorizontalMetricsTable wMtx = font.HorizontalMetrics;
            CharMapContainer.CharMapCollection post = font.CharacterMap;
            CharMapTable.CharMapSubtable cmap = post.GetSubtable(3, 1) ?? post.GetSubtable(3, 0) ?? post.GetSubtable(3, 10);
            // FirstChar 32 and LastChar 126 give 95 entries. A code with no symbol in the table
            // gets width 0.
            for (int i = encoding.FirstChar; i <= encoding.LastChar; i++)
            {
                CharCodeMap.CharCodeEntry glyphName = encoding.GetSymbol((byte)i);

                double width = 0.0;
                if (glyphName != null)
                {
                    // The character's value is looked up in the (3, 1) subtable, or the (3, 0) or
                    // (3, 10) one when that is missing, to get a glyph,
                    // and that glyph's advance width is then scaled to 1000 units.
                    width = (wMtx.GetAdvanceWidth((ushort)cmap.GetGlyphIndex((ushort)glyphName.GetUnicode())) * 1000.0) / hhea.unitsPerEm;
                }

                wArray.Add(new PdfIntegers.PdfInteger((int)Math.Round(width)));
            }
            return wArray;
        }

        /// <summary>
        /// Builds the FontDescriptor as an indirect object and embeds the subset font file.
        /// includeDW is true on the CID path and false on the simple-font path, and it only affects
        /// the CFF stream's Subtype.
        /// </summary>
        private static PdfReferences.ObjectReference BuildFontMetrics(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedGlyphs, bool includeDW)
        {
            ObjectTree.TreeNode fontMetrics = new ObjectTree.TreeNode();
            fontMetrics.SetChild(App.Caching2.CacheKey.Type, new PdfNames.PdfName(App.Caching2.CacheKey.FontDescriptor));
            fontMetrics.SetChild(App.Caching2.CacheKey.FontName, new PdfNames.PdfName(ResourceKeyProvider.StringLookup.GetMessage(-942206744 ^ -942206962) + font.FontName));
            // The value stored under AvgWidth is the flag word that GetAverageGlypWidth assembles,
            // not a width.
            fontMetrics.SetChild(App.Caching2.CacheKey.AvgWidth, GetAverageGlypWidth(font, usedGlyphs));
            fontMetrics.SetChild(App.Caching2.CacheKey.FontBBox, GetFontBoundingBox(font));
            fontMetrics.SetChild(App.Caching2.CacheKey.ItalicAngle, GetItalicAngle(font));
            fontMetrics.SetChild(App.Caching2.CacheKey.Ascent, GetAscent(font));
            fontMetrics.SetChild(App.Caching2.CacheKey.Descent, GetDescent(font));
            fontMetrics.SetChild(App.Caching2.CacheKey.CapHeight, GetCapHeight(font));
            // StemV is always 80; the font is not measured for it.
            fontMetrics.SetChild(App.Caching2.CacheKey.StemV, new PdfIntegers.PdfInteger(80));
            // A CFF font's file goes under FontFile3 and any other under FontFile2. The value is
            // the stream that GetFlags builds, and building it is the step that fills the caches.
            fontMetrics.SetChild(font.IsCffFont() ? App.Caching2.CacheKey.FontFile3 : App.Caching2.CacheKey.FontFile2, GetFlags(font, usedGlyphs, includeDW));
            // Returns a reference to the dictionary instead of the dictionary itself.
            return fontMetrics.GetOrCreateContext();
        }

        /// <summary>
        /// Despite its name, this method builds the embedded font-file stream. Its first step is
        /// GetSubsetFont, which must run before any other method reads the caches for this font.
        /// </summary>
        private static PdfEncodedStreams.PdfEncodedStream GetFlags(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedGlyph, bool includeDW)
        {
            CmapSubtables.CmapSubtable encoding = GetSubsetFont(font, usedGlyph);
            // The 65536 is only the buffer's starting capacity.
            Buffers.ByteBuffer outStream = new Buffers.ByteBuffer(65536);
            Writing.FontWriter indirectWriter = new Writing.FontWriter(outStream);

            // When font.IsCffFont() is true, the data comes from the subset returned by GetSubsetFont,
            // which is cast back to OpenTypeFont. Otherwise the subset writes itself out.
            if (font.IsCffFont())
            {
                indirectWriter.WriteBytes(((OpenTypeFonts.OpenTypeFont)encoding).CffTable.GetData());
            }
            else
            {
                encoding.Write(indirectWriter);
            }

            // The stream is given a FlateDecode declaration.
            PdfEncodedStreams.PdfEncodedStream fontFileStream = new PdfEncodedStreams.PdfEncodedStream(outStream.ToChunkedArray(),
                          new Bindings.DeclarationNode(Symbols.ElementKind.FlateDecode));
            // When font.IsCffFont() is true, only a Subtype is set, chosen by includeDW. Otherwise the
            // byte length of the written data is stored.
            if (font.IsCffFont())
            {
                if (includeDW)
                {
                    fontFileStream.GetStreamDictionary().SetChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863453891)));
                }
                else
                {
                    fontFileStream.GetStreamDictionary().SetChild(App.Caching2.CacheKey.Subtype, new PdfNames.PdfName(ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -611979192)));
                }
            }
            else
            {
                // Length1 records the byte length of the uncompressed TrueType data as written to
                // outStream.
                fontFileStream.GetStreamDictionary().SetChild(App.Caching2.CacheKey.Length1, new PdfIntegers.PdfInteger((int)outStream.Length));
            }
            return fontFileStream;
        }

        private static Tree.Numerics.NumericNode GetCapHeight(OpenTypeFonts.OpenTypeFont font)
        {
            // Integer arithmetic truncates the result. For example, sCapHeight 1409 with
            // unitsPerEm 2048 gives 687.
            return new PdfIntegers.PdfInteger(font.Os2.sCapHeight * 1000 / font.Head.unitsPerEm);
        }

        private static Tree.Numerics.NumericNode GetDescent(OpenTypeFonts.OpenTypeFont font)
        {
            // A negative descender truncates toward zero. For example, -434 with unitsPerEm 2048
            // gives -211, not -212.
            return new PdfIntegers.PdfInteger(font.Os2.sTypoDescender * 1000 / font.Head.unitsPerEm);
        }

        private static Tree.Numerics.NumericNode GetAscent(OpenTypeFonts.OpenTypeFont font)
        {
            // Scaled to 1000 units per em with the same truncating integer division as the
            // descender.
            return new PdfIntegers.PdfInteger(font.Os2.sTypoAscender * 1000 / font.Head.unitsPerEm);
        }

        private static PdfIntegers.PdfInteger GetItalicAngle(OpenTypeFonts.OpenTypeFont font)
        {
            if (font.Post != null)
            {
                // The Post italic angle is rounded to the nearest whole degree.
                return new PdfIntegers.PdfInteger((int)Math.Round(font.Post.ItalicAngle));
            }

            // When font.Post is null, the angle is derived from two values of
            // font.HorizontalHeader, its caretSlopeRun and caretSlopeRise. The atan2 result is
            // negated and converted to degrees, so a value pair of (1, 4) gives about -14.
            return new PdfIntegers.PdfInteger((int)Math.Round(-Math.Atan2(font.HorizontalHeader.caretSlopeRun, font.HorizontalHeader.caretSlopeRise) * 180.0 / Math.PI));
        }

        private static NodeModel.SequenceNode GetFontBoundingBox(OpenTypeFonts.OpenTypeFont font)
        {
            NodeModel.SequenceNode fontBBox = new NodeModel.SequenceNode();
            // Each value is scaled by 1000 / unitsPerEm with integer division, in the order xMin,
            // yMin, xMax, yMax.
            fontBBox.Add(new PdfIntegers.PdfInteger(font.Head.xMin * 1000 / font.Head.unitsPerEm));
            fontBBox.Add(new PdfIntegers.PdfInteger(font.Head.yMin * 1000 / font.Head.unitsPerEm));
            fontBBox.Add(new PdfIntegers.PdfInteger(font.Head.xMax * 1000 / font.Head.unitsPerEm));
            fontBBox.Add(new PdfIntegers.PdfInteger(font.Head.yMax * 1000 / font.Head.unitsPerEm));
            return fontBBox;
        }

        private static PdfIntegers.PdfInteger GetAverageGlypWidth(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedGlyph)
        {
            // Builds a flag word, starting from 0: fixed pitch at bit 0, then symbolic or
            // non-symbolic at bits 2 and 5, then italic at bit 6. The uint is reinterpreted as an
            // int through a byte round trip, so a word with bit 31 set would become negative
            // rather than overflow.
            return new PdfIntegers.PdfInteger(BitConverter.ToInt32(BitConverter.GetBytes(SetItalicFlag(SetSymbolicFlags(SetFixedPitchFlag(0U, font), usedGlyph), font)), 0));
        }

        private static uint SetItalicFlag(uint flags, OpenTypeFonts.OpenTypeFont font)
        {
            if (font.Os2 != null)
            {
                // Bit 6 follows bit 0 of fsSelection. If font.Os2 is null, the flags are left
                // unchanged.
                flags = BitOperations.BitHelper.GetBit(font.Os2.fsSelection, 0)
                                    ? BitOperations.BitHelper.SetBit(flags, 6)
                                    : BitOperations.BitHelper.ClearBit(flags, 6);
            }
            return flags;
        }

        private static uint SetSymbolicFlags(uint flags, SortedSet<GlyphMapping> usedGlyph)
        {
            // The two bits are exclusive: one set always clears the other. The non-symbolic bit is
            // 5 and the symbolic bit is 2.
            if (IsStandardCharacterSet(usedGlyph))
            {
                flags = BitOperations.BitHelper.SetBit(flags, 5);
                flags = BitOperations.BitHelper.ClearBit(flags, 2);
            }
            else
            {
                flags = BitOperations.BitHelper.SetBit(flags, 2);
                flags = BitOperations.BitHelper.ClearBit(flags, 5);
            }
            return flags;
        }

        private static uint SetFixedPitchFlag(uint flags, OpenTypeFonts.OpenTypeFont font)
        {
            // With no Post table, bit 0 keeps its incoming value, which is 0 when called from
            // GetAverageGlypWidth.
            if (font.Post != null)
            {
                flags = font.Post.GetFixedPitch()
                                    ? BitOperations.BitHelper.SetBit(flags, 0)
                                    : BitOperations.BitHelper.ClearBit(flags, 0);
            }

            return flags;
        }

        /// <summary>
        /// Returns true for an empty set. A value of 0, a value above 0xFFFF, or a character that
        /// GetCharByte maps to -1 makes the whole set non-standard.
        /// </summary>
        private static bool IsStandardCharacterSet(SortedSet<GlyphMapping> usedGlyph)
        {
            foreach (GlyphMapping glyph in usedGlyph)
            {
                uint code = glyph.UnicodeValue;

                if (code == 0 || code > 0xffff)
                {
                    return false;
                }

                if (StartupNs.CharacterClassifier.GetCharByte((char)code) == -1)
                {
                    return false;
                }
            }

            return true;
        }

        private static Tree.Core.TreeNode BuildType1FontDescriptors(App.SymbolCoding.SymbolCodeTable encoding, OpenTypeFonts.OpenTypeFont font)
        {
            // A Differences array is needed only when the code table holds symbols outside the
            // base WinAnsi encoding. Otherwise the plain encoding name is enough.
            if (encoding.IsExtraSymbolsEnabled())
            {
                ObjectTree.TreeNode wDict1 = new ObjectTree.TreeNode();
                wDict1.SetChild(App.Caching2.CacheKey.BaseEncoding, new PdfNames.PdfName(App.Caching2.CacheKey.WinAnsiEncoding));
                wDict1.SetChild(App.Caching2.CacheKey.Differences, BuildType1FontDifferences(encoding, font));
                return wDict1;
            }

            return new PdfNames.PdfName(App.Caching2.CacheKey.WinAnsiEncoding);
        }

        private static NodeModel.SequenceNode BuildType1FontDifferences(App.SymbolCoding.SymbolCodeTable encoding, OpenTypeFonts.OpenTypeFont font)
        {
            NodeModel.SequenceNode wArray = new NodeModel.SequenceNode();
            // Both caches are read even for CFF fonts, so this throws unless GetSubsetFont has
            // already run for this font.
            Dictionary<uint, uint> glyphIds = GetGlyphMap(font);
            OpenTypeFonts.OpenTypeFont subset = (OpenTypeFonts.OpenTypeFont)GetSubsetKey(font);

            bool isCff = font.IsCffFont();

            foreach (CharCodeMap.CharCodeEntry glyph in encoding.GetExtraSymbols())
            {
                CharMapContainer.CharMapCollection post = font.CharacterMap;
                FontTables.Os2.Os2Table os2 = font.Os2;
                // The platform-3 subtable is chosen from the panose family byte: encoding 0 when
                // that byte is 4 or 5, otherwise 10, with 1 tried when 10 is missing. If both are
                // missing, cmap is null and the lookup below throws.
                CharMapTable.CharMapSubtable cmap = post.GetSubtable(3,
                                                    os2.panose[0] == 4 || os2.panose[0] == 5 ? (ushort)0 : (ushort)10);

                if (cmap == null)
                {
                    // Try (3, 1) as well
                    cmap = post.GetSubtable(3,
                                                    os2.panose[0] == 4 || os2.panose[0] == 5 ? (ushort)0 : (ushort)1);
                }

                uint oglyphId = cmap.GetGlyphIndex(glyph.GetUnicode());
                // When isCff is false, the original glyph id is mapped to its subset id
                // before the glyph name is looked up in the subset.
                if (!isCff)
                {
                    // A glyph that was not part of the subset has no key here, and the lookup
                    // throws KeyNotFoundException.
                    oglyphId = glyphIds[oglyphId];
                }

                PdfIntegers.PdfInteger code = new PdfIntegers.PdfInteger(encoding.GetCode(glyph));
                // A CFF font takes the glyph name from the original font by original index. Other
                // fonts take it from the subset by subset id.
                PdfNames.PdfName name = new PdfNames.PdfName((isCff ? font : subset).GetGlyphName(oglyphId));
                // Each extra symbol adds its own code followed by its name, such as [128 /nameA
                // 130 /nameB]. Consecutive codes are not merged.
                wArray.Add(code);
                wArray.Add(name);
            }

            return wArray;
        }

        public static CmapSubtables.CmapSubtable GetSubsetFont(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedGlyphs)
        {
            CmapSubtables.CmapSubtable encoding;
            // The first call for a font builds the subset. Later calls return the cached one and
            // ignore usedGlyphs, even when the set differs, until ResetCaches.
            if (!EncodingCache.TryGetValue(font, out encoding))
            {
                SfntTables.CharMapProvider builder = SfntTables.CharMapProvider.CreateProvider(font);

                // Only glyph indexes are passed to the builder. Several Unicode values on one
                // glyph collapse into one entry.
                SortedSet<uint> usedCodes = new SortedSet<uint>();
                foreach (GlyphMapping glyph in usedGlyphs)
                {
                    usedCodes.Add(glyph.GlyphIndex);
                }

                encoding = builder.BuildGlyphMap(usedCodes);

                // The TryGetValue check above keeps Add from seeing a duplicate key. Both caches
                // are written after the build succeeds, so a failed build leaves neither entry.
                EncodingCache.Add(font, encoding);
                // The builder's character map is cast to Dictionary<uint, uint>, so it must be
                // that concrete type.
                GlyphIdsCache.Add(font, (Dictionary<uint, uint>)builder.GetCharacterMap());
            }
            return encoding;
        }

        public static Dictionary<uint, uint> GetGlyphMap(CmapSubtables.CmapSubtable font)
        {
            Dictionary<uint, uint> glyphIds;
            if (!GlyphIdsCache.TryGetValue(font, out glyphIds))
            {
                // Throws when GetSubsetFont has not run for this font since the last reset.
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(701625477)) ^ -701625805));
            }
            return glyphIds;
        }

        /// <summary>
        /// Looks up the subset built for an original font. It throws under the same condition as
        /// GetGlyphMap.
        /// </summary>
        public static CmapSubtables.CmapSubtable GetSubsetKey(CmapSubtables.CmapSubtable encoding)
        {
            CmapSubtables.CmapSubtable realFont;
            if (!EncodingCache.TryGetValue(encoding, out realFont))
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311347396));
            }
            return realFont;
        }

        // TO UNICODE

        private static Tree.Core.TreeNode BuildToUnicodeCMap(OpenTypeFonts.OpenTypeFont font, SortedSet<GlyphMapping> usedUnicodes)
        {
            Dictionary<uint, uint> tranformCodes = GetGlyphMap(font);
            // Each mapping pairs the code written into content (the original glyph index for CFF,
            // the subset glyph id otherwise) with its Unicode value.
            List<Tuple<uint, uint>> mappings = new List<Tuple<uint, uint>>();
            foreach (GlyphMapping usedChar in usedUnicodes)
            {
                uint code;
                if (font.IsCffFont())
                {
                    code = usedChar.GlyphIndex;
                }
                else
                {
                    code = tranformCodes[usedChar.GlyphIndex];                          // Glyph id
                }

                Primitives.ByteNumber number = new Primitives.ByteNumber(code, 2);
                mappings.Add(new Tuple<uint, uint>(number.Decimal, usedChar.UnicodeValue));
            }

            List<List<Tuple<uint, uint>>> blocks = new List<List<Tuple<uint, uint>>>();
            // Mappings are split into groups of up to 100 entries. For example, 250 mappings give
            // groups of 100, 100 and 50, each written with its own count.
            for (int start = 0; start < mappings.Count; start += 100)
            {
                blocks.Add(mappings.GetRange(start, Math.Min(100, mappings.Count - start)));
            }

            StringBuilder cmap = new StringBuilder();
            cmap.Append(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374800218));
            foreach (List<Tuple<uint, uint>> block in blocks)
            {
                cmap.Append(block.Count.ToString() + ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587828309));
                foreach (Tuple<uint, uint> mapping in block)
                {
                    // ConvertFromUtf32 throws for surrogate code points and for values above
                    // 0x10FFFF. A value above 0xFFFF yields a surrogate pair.
                    string text = char.ConvertFromUtf32((int)mapping.Item2);
                    if (text.Length > 1)
                    {
                        cmap.Append(ResourceKeyProvider.StringLookup.GetMessage(1675660870 >> 3 ^ 209457840)
                                    + mapping.Item1.ToString(ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991360332))
                                    + ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127460396));
                        // Each UTF-16 unit of a pair is written separately. For example, U+1F600
                        // is written as the units D83D and DE00.
                        for (int i = 0; i < text.Length; i++)
                        {
                            int unit = text[i];
                            cmap.Append(unit.ToString(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515395256)));
                        }
                        cmap.Append(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008830597));
                    }
                    else
                    {
                        cmap.Append(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097095794)
                                    + mapping.Item1.ToString(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064995526))
                                    + ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252954517));
                        // For a single-unit character, the Unicode value itself is formatted
                        // directly.
                        cmap.Append(mapping.Item2.ToString(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469627199)));
                        cmap.Append(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959751020));
                    }
                }
                cmap.Append(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634091299));
            }
            cmap.Append(ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049602781));

            // The CMap text is encoded as ASCII into a chunked buffer and wrapped in a stream with
            // a FlateDecode declaration.
            byte[] data = Encoding.ASCII.GetBytes(cmap.ToString());
            Crypto.Core.ChunkedByteArray buffer = new Crypto.Core.ChunkedByteArray((long)data.Length);
            Crypto.Core.ChunkedByteArray.CopyFrom(data, 0, buffer, 0L, data.Length);
            return new PdfEncodedStreams.PdfEncodedStream(buffer, new Bindings.DeclarationNode(Symbols.ElementKind.FlateDecode));
        }

        public GlyphSubsetter()
        {
            Runtime.StartupController.Initialize();
        }

        /// <summary>
        /// The caches start empty here, in the same state ResetCaches produces.
        /// </summary>
        static GlyphSubsetter()
        {
            Runtime.StartupController.Initialize();
            EncodingCache = new Dictionary<CmapSubtables.CmapSubtable, CmapSubtables.CmapSubtable>();
            GlyphIdsCache = new Dictionary<CmapSubtables.CmapSubtable, Dictionary<uint, uint>>();
        }

        /// <summary>
        /// Links a glyph index in the font to the Unicode value it renders. A default instance has
        /// both fields 0.
        /// </summary>
        internal struct GlyphMapping
        {
            public uint GlyphIndex;
            public uint UnicodeValue;

            public GlyphMapping(uint glyphIndex, uint unicodeValue)
            {
                Runtime.StartupController.Initialize();
                GlyphIndex = glyphIndex;
                UnicodeValue = unicodeValue;
            }
        }

        /// <summary>
        /// Orders mappings by GlyphIndex alone, so a SortedSet that uses this comparer keeps one
        /// entry per glyph index and drops any further Unicode value for the same glyph.
        /// </summary>
        internal class GlyphMappingComparer : IComparer<GlyphMapping>
        {
            public int Compare(GlyphMapping a, GlyphMapping b)
            {
                return a.GlyphIndex.CompareTo(b.GlyphIndex);
            }

            public GlyphMappingComparer()
            {
                Runtime.StartupController.Initialize();
            }
        }
    }
}
