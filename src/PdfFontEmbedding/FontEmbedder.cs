/*
 * Turns an OpenType font and the glyph-to-Unicode pairs a document uses into a PDF font object,
 * either a single-byte simple font or a composite font with one descendant font. GetFontProgram
 * dispatches to CreateOpenTypeFont, which chooses the kind. In both kinds the font descriptor's
 * font file stream calls GetOrCreateSubset, which subsets the font and fills two static caches
 * keyed by the source font. The widths, the differences array and the ToUnicode stream then read
 * those caches through GetResolvedFontId and GetGlyphMap, which throw if the font is absent, so
 * the descriptor must be built first. Metrics are scaled by 1000 / header.Yct8dxYlqb8 throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PdfFontEmbedding {
    partial class FontEmbedder {
        /// <summary>
        /// Maps each source font to the subset built for it. Only GetOrCreateSubset fills it,
        /// GetResolvedFontId reads it, and it is shared by all calls until InitializeCaches
        /// replaces it.
        /// </summary>
        private static Dictionary<u152M4PTFu1Y7KeuBqq.FontKey, u152M4PTFu1Y7KeuBqq.FontKey> subsetCache;
        /// <summary>
        /// Maps each source font to a dictionary from original glyph ids to the ids used in its
        /// subset. Entries are added alongside subsetCache, so both caches hold the same keys.
        /// </summary>
        private static Dictionary<u152M4PTFu1Y7KeuBqq.FontKey, Dictionary<uint, uint>> glyphMapCache;

        static FontEmbedder() {
            subsetCache = new Dictionary<u152M4PTFu1Y7KeuBqq.FontKey, u152M4PTFu1Y7KeuBqq.FontKey>();
            glyphMapCache = new Dictionary<u152M4PTFu1Y7KeuBqq.FontKey, Dictionary<uint, uint>>();
        }


        /// <summary>
        /// Discards both caches together. After this call, GetGlyphMap and GetResolvedFontId throw
        /// for every font until GetOrCreateSubset runs again for it.
        /// </summary>
        public static void InitializeCaches() {
            subsetCache = new Dictionary<u152M4PTFu1Y7KeuBqq.FontKey, u152M4PTFu1Y7KeuBqq.FontKey>();
            glyphMapCache = new Dictionary<u152M4PTFu1Y7KeuBqq.FontKey, Dictionary<uint, uint>>();
        }


        /// <summary>
        /// Only fonts whose Il38bLHLEeq() is 0 are handled, by casting to OpenTypeFont; any other
        /// value throws NotSupportedException. The returned key wraps the finished font dictionary,
        /// not the subset.
        /// </summary>
        public static lpodmr144CoEvKj8eU7.FontKey GetFontProgram(u152M4PTFu1Y7KeuBqq.FontKey font, SortedSet<GlyphMapping> glyphs) {
            if (font.Il38bLHLEeq() == 0) {
                igFtwSiDteoXa05oIqB.OpenTypeFont openTypeFont = (igFtwSiDteoXa05oIqB.OpenTypeFont)font;
                return CreateOpenTypeFont(openTypeFont, glyphs);
            } else {
                throw (new System.NotSupportedException());
            }
        }


        private static lpodmr144CoEvKj8eU7.FontKey CreateOpenTypeFont(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs) {
            // A simple font addresses glyphs with one-byte codes, so more than 256 glyphs go
            // straight to a composite font. Exactly 256 still goes through the later checks.
            if (glyphs.Count > 256) {
                return CreateCompositeFont(font, glyphs);
            } else {
                // Any glyph whose Unicode value has no character name forces a composite font.
                if (!AllHaveCharacterNames(glyphs)) {
                    return CreateCompositeFont(font, glyphs);
                } else {
                    VCEestvIuxJ0YZXQlQ.SimpleFontEncoding encoding = new VCEestvIuxJ0YZXQlQ.SimpleFontEncoding(glyphs, FontEncodings.FontEncoding.WinAnsiEncoding);

                    // A composite font is also used when ffeKvTUIA9() holds, or when VIHKZnpkUa()
                    // holds for a font whose QeS8AiIdEZY() is false. VIHKZnpkUa() is the same test
                    // CreateEncoding uses to decide whether to emit a differences array.
                    if (encoding.ffeKvTUIA9() || (encoding.VIHKZnpkUa() && !font.QeS8AiIdEZY())) {
                        return CreateCompositeFont(font, glyphs);
                    } else {
                        return CreateSimpleFont(font, glyphs, encoding);
                    }
                }
            }
        }


        /// <summary>
        /// Returns true for an empty set, and false at the first Unicode value for which
        /// FindByCodePoint returns null.
        /// </summary>
        private static bool AllHaveCharacterNames(SortedSet<GlyphMapping> glyphs) {
            foreach (GlyphMapping glyph in glyphs) {
                if (CharacterData.CharacterName.FindByCodePoint(glyph.UnicodeValue) == null) {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Resource string 11204 followed by font.qfgWwFwyED5() gives the name used here, in the
        /// descendant font, in the simple font and in the descriptor.
        /// </summary>
        private static lpodmr144CoEvKj8eU7.FontKey CreateCompositeFont(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs) {
            PdfDictionaries.PdfDictionary fontDictionary = new PdfDictionaries.PdfDictionary();
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.Gx9yLeUXSa, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.ajh121Bu9V));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.nf5yfweeW2, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.kR6yqwL53r));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.v3sWYHOnQJ, new PdfNameObjects.DictEntry(Localization.StringResources.iomkOb79isa(11204) + font.qfgWwFwyED5()));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.lOTmJ06BUq, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.v7h1wFqO1L));
            // This must come before CreateToUnicodeStream. The descriptor built inside it runs
            // GetOrCreateSubset, whose glyph map the ToUnicode stream reads; in the other order an
            // uncached font throws.
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.jprmuSdmVV, CreateDescendantFonts(font, glyphs));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.EjRy1HXH9S, CreateToUnicodeStream(font, glyphs));
            return lpodmr144CoEvKj8eU7.FontKey.wk78IVdortO(FGEkHdxN8C9HFbNZ0kD.DV7ppuxfCJTq5OGbk7N.CreateFromPOS(fontDictionary));
        }


        /// <summary>
        /// Returns an array holding exactly one CID font dictionary, whose subtype depends on
        /// QeS8AiIdEZY().
        /// </summary>
        private static PdfArrays.PdfArray CreateDescendantFonts(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs) {
            PdfArrays.PdfArray descendantFonts = new PdfArrays.PdfArray();
            PdfDictionaries.PdfDictionary cidFont = new PdfDictionaries.PdfDictionary();
            cidFont.pgWPlXWmm1(PdfKeys.KeyNames.Gx9yLeUXSa, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.ajh121Bu9V));
            if (font.QeS8AiIdEZY()) {
                cidFont.pgWPlXWmm1(PdfKeys.KeyNames.nf5yfweeW2, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.mpt63ZaJfm));
            } else {
                cidFont.pgWPlXWmm1(PdfKeys.KeyNames.nf5yfweeW2, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.Qn56DLSWjN));
            }

            cidFont.pgWPlXWmm1(PdfKeys.KeyNames.v3sWYHOnQJ, new PdfNameObjects.DictEntry(Localization.StringResources.iomkOb79isa(11204) + font.qfgWwFwyED5()));
            cidFont.pgWPlXWmm1(PdfKeys.KeyNames.Bke6Vdh3qN, CreateCidSystemInfo());
            // The descriptor is added before the widths because building it fills the caches that
            // CreateWidths reads.
            cidFont.pgWPlXWmm1(PdfKeys.KeyNames.gPZ1ho3bT8, CreateFontDescriptor(font, glyphs, true));
            cidFont.pgWPlXWmm1(PdfKeys.KeyNames.unnrRCfYuW, CreateWidths(font, glyphs));
            cidFont.pgWPlXWmm1(PdfKeys.KeyNames.Mplm6GhdoE, new PdfNumbers.IMarkup(1000));
            cidFont.pgWPlXWmm1(PdfKeys.KeyNames.GPO6TEhjNK, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.sBe1Ulsodc));
            descendantFonts.EqjbM5fcUx(cidFont);
            return descendantFonts;
        }


        /// <summary>
        /// Builds widths in runs: a starting glyph id, then an array of widths for that id and each
        /// consecutive id after it. Ids 5, 6, 7 and 10 give 5 [w5 w6 w7] 10 [w10]. Ids are mapped
        /// to the subset unless QeS8AiIdEZY() is true, and runs follow the set's iteration order.
        /// </summary>
        private static PdfArrays.PdfArray CreateWidths(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs) {
            igFtwSiDteoXa05oIqB.OpenTypeFont subset;
            Dictionary<uint, uint> glyphMap;
            PdfArrays.PdfArray widths;
            jXmSj624ZkMlWUZJcfp.RS1EA02Wa9Ht4TdfY1P header;
            er9JHt2VIHJO01T8VGK.Y5tpmV202VbyX3CsHTv metrics;
            uint previousGlyphId;
            PdfArrays.PdfArray run;
            // Both lookups throw unless GetOrCreateSubset has already run for this font. Metrics
            // are then read from the subset, not from the full font.
            subset = (igFtwSiDteoXa05oIqB.OpenTypeFont)GetResolvedFontId(font);
            glyphMap = GetGlyphMap(font);

            widths = new PdfArrays.PdfArray();
            header = subset.Vqv80kW7xKP();
            metrics = subset.KN480u2aL4n();

            previousGlyphId = 0;
            run = null;

            foreach (GlyphMapping glyph in glyphs) {
                uint originalGlyphId = glyph.GlyphId;
                uint glyphId;
                // The original id is kept when QeS8AiIdEZY() is true. Otherwise a glyph missing
                // from the map throws KeyNotFoundException.
                if (font.QeS8AiIdEZY()) {
                    glyphId = originalGlyphId;
                } else {
                    glyphId = glyphMap[originalGlyphId];
                }


                // The advance from qTj8dEp89iG is scaled to 1000 units. For example, 1229 with a
                // Yct8dxYlqb8 of 2048 gives 600.098, stored as 600 after rounding.
                double width = (double)metrics.qTj8dEp89iG((int)glyphId) * 1000.0 / (double)header.Yct8dxYlqb8;
                // A new run starts at the first glyph and whenever an id is not exactly one more
                // than the previous one, as with 7 then 10. Because run starts as null, the
                // initial previousGlyphId of 0 never matters.
                if (run == null || glyphId != (previousGlyphId + 1)) {
                    widths.EqjbM5fcUx(new PdfNumbers.IMarkup((int)glyphId));
                    run = new PdfArrays.PdfArray();
                    widths.EqjbM5fcUx(run);
                }

                run.EqjbM5fcUx(new PdfNumbers.IMarkup((int)System.Math.Round(width)));
                previousGlyphId = glyphId;


            }


            return widths;
        }


        /// <summary>
        /// Built fresh on each call: two ASCII byte strings taken from resource strings, plus the
        /// integer 0.
        /// </summary>
        private static PdfDictionaries.PdfDictionary CreateCidSystemInfo() {
            PdfDictionaries.PdfDictionary cidSystemInfo = new PdfDictionaries.PdfDictionary();
            cidSystemInfo.pgWPlXWmm1(PdfKeys.KeyNames.Y6P0RhllS0, new T7KOh1Thmk57vOA3T2j.ByteString(System.Text.Encoding.ASCII.GetBytes(Localization.StringResources.iomkOb79isa(1926))));
            cidSystemInfo.pgWPlXWmm1(PdfKeys.KeyNames.ObcA6VtF9Z, new T7KOh1Thmk57vOA3T2j.ByteString(System.Text.Encoding.ASCII.GetBytes(Localization.StringResources.iomkOb79isa(11222))));
            cidSystemInfo.pgWPlXWmm1(PdfKeys.KeyNames.qpYyOx15cr, new PdfNumbers.IMarkup(0));
            return cidSystemInfo;
        }


        /// <summary>
        /// The codes from FirstChar to LastChar fill the range entries and fix the length of the
        /// widths array. The descriptor is created before CreateEncoding so the caches that the
        /// differences array reads are filled.
        /// </summary>
        private static lpodmr144CoEvKj8eU7.FontKey CreateSimpleFont(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs, VCEestvIuxJ0YZXQlQ.SimpleFontEncoding encoding) {
            PdfDictionaries.PdfDictionary fontDictionary = new PdfDictionaries.PdfDictionary();
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.Gx9yLeUXSa, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.ajh121Bu9V));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.nf5yfweeW2, new PdfNameObjects.DictEntry(font.QeS8AiIdEZY() ? PdfKeys.KeyNames.GjKyBsXrtp : PdfKeys.KeyNames.NEtyY4dMZ4));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.v3sWYHOnQJ, new PdfNameObjects.DictEntry(Localization.StringResources.iomkOb79isa(11204) + font.qfgWwFwyED5()));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.gPZ1ho3bT8, CreateFontDescriptor(font, glyphs, false));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.lOTmJ06BUq, CreateEncoding(encoding, font));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.v5ImCZQMkV, new PdfNumbers.IMarkup(encoding.FirstChar));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.Tqldvejaby, new PdfNumbers.IMarkup(encoding.LastChar));
            fontDictionary.pgWPlXWmm1(PdfKeys.KeyNames.SeVrsNh7sv, CreateSimpleWidths(font, encoding));
            return lpodmr144CoEvKj8eU7.FontKey.wk78IVdortO(FGEkHdxN8C9HFbNZ0kD.DV7ppuxfCJTq5OGbk7N.CreateFromPOS(fontDictionary));
        }


        /// <summary>
        /// One width per code from FirstChar to LastChar; codes with no character get 0. Reads the
        /// (3, 1) cmap, or the (3, 0) or (3, 10) cmap when that one is missing.
        /// </summary>
        private static PdfArrays.PdfArray CreateSimpleWidths(igFtwSiDteoXa05oIqB.OpenTypeFont font, VCEestvIuxJ0YZXQlQ.SimpleFontEncoding encoding) {
            PdfArrays.PdfArray widths = new PdfArrays.PdfArray();
            jXmSj624ZkMlWUZJcfp.RS1EA02Wa9Ht4TdfY1P header = font.Vqv80kW7xKP();
            er9JHt2VIHJO01T8VGK.Y5tpmV202VbyX3CsHTv metrics = font.KN480u2aL4n();
            ogXyUjPH6RklEpbrN6m.BMWopAPRwlonJU9BB05 cmap = font.T3v80vi1ijE().lDT8m2hOq2o(3, 1) ?? font.T3v80vi1ijE().lDT8m2hOq2o(3, 0) ?? font.T3v80vi1ijE().lDT8m2hOq2o(3, 10);
            // Produces LastChar - FirstChar + 1 entries, for example 95 for codes 32 through 126,
            // and none when FirstChar exceeds LastChar. Each code is cast to byte for the lookup.
            for (int code = encoding.FirstChar; code <= encoding.LastChar; code++) {
                JIVIKmPs38miJI7VgBZ.lINspcPYaZE45seuCxu character = encoding.A7sK3sGrhk((byte)code);

                double width = 0.0;
                if (character != null) {
                    // Unlike CreateWidths, this looks up glyph ids in the full font's cmap and
                    // reads the full font's metrics, not the subset's.
                    width = ((double)metrics.qTj8dEp89iG((ushort)cmap.eK9WvJVF4SG((ushort)character.vki8bGUaqus()))) * 1000.0 / (double)header.Yct8dxYlqb8;
                }


                widths.EqjbM5fcUx(new PdfNumbers.IMarkup((int)System.Math.Round(width)));
            }
            return widths;
        }


        /// <summary>
        /// The font file goes under one of two keys chosen by QeS8AiIdEZY(). isCidFont only changes
        /// that stream's own dictionary.
        /// </summary>
        private static LocationModels.CosObject CreateFontDescriptor(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs, bool isCidFont) {
            PdfDictionaries.PdfDictionary descriptor = new PdfDictionaries.PdfDictionary();
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.Gx9yLeUXSa, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.gPZ1ho3bT8));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.wWK1MJ4Il0, new PdfNameObjects.DictEntry(Localization.StringResources.iomkOb79isa(11204) + font.qfgWwFwyED5()));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.OwS1RJTwM8, GetFlags(font, glyphs));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.U8Z14L9sqV, GetFontBBox(font));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.MKcd9wWZjN, GetItalicAngle(font));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.o34WmMrnfj, GetAscent(font));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.aMOmMeTZEg, GetDescent(font));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.fBU6Ot9Cx7, GetCapHeight(font));
            descriptor.pgWPlXWmm1(PdfKeys.KeyNames.jev0GHYVCN, new PdfNumbers.IMarkup(80));
            // Building the font file stream here is what creates and caches the subset for this
            // font.
            descriptor.pgWPlXWmm1(font.QeS8AiIdEZY() ? PdfKeys.KeyNames.t0h1H7TpV2 : PdfKeys.KeyNames.dlY1aewkOr, CreateFontFileStream(font, glyphs, isCidFont));
            return descriptor.qkvr0t0qNU();
        }


        /// <summary>
        /// Writes through a DeflateWriter into data. When QeS8AiIdEZY() is true, only the subset's
        /// IJA80Jg3tMW().DQy8y0ey8MD() bytes are written; otherwise the whole subset is written via
        /// Write.
        /// </summary>
        private static Figures.PdfStream CreateFontFileStream(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs, bool isCidFont) {
            u152M4PTFu1Y7KeuBqq.FontKey subset = GetOrCreateSubset(font, glyphs);

            PdfStreams.DataStream data = new PdfStreams.DataStream(65536);
            geo53A6cv0Vf2RTDMhZ.DeflateWriter writer = new geo53A6cv0Vf2RTDMhZ.DeflateWriter(data);

            if (font.QeS8AiIdEZY()) {
                writer.B1u8F8cCa14(((igFtwSiDteoXa05oIqB.OpenTypeFont)subset).IJA80Jg3tMW().DQy8y0ey8MD());
            } else {
                subset.Write(writer);
            }

            Figures.PdfStream stream = new Figures.PdfStream(data.aO48FjSayAS(), new PdfFilters.PdfFilter(PdfNames.PdfName.hReYbJ2u7k));
            // When QeS8AiIdEZY() is true, the stream gets one of two subtype strings depending on
            // CID or simple use. Otherwise it instead records data.Length as an integer.
            if (font.QeS8AiIdEZY()) {
                if (isCidFont) {
                    stream.GetStreamDictionary().pgWPlXWmm1(PdfKeys.KeyNames.nf5yfweeW2, new PdfNameObjects.DictEntry(Localization.StringResources.iomkOb79isa(11242)));
                } else {
                    stream.GetStreamDictionary().pgWPlXWmm1(PdfKeys.KeyNames.nf5yfweeW2, new PdfNameObjects.DictEntry(Localization.StringResources.iomkOb79isa(11272)));
                }
            } else {
                stream.GetStreamDictionary().pgWPlXWmm1(PdfKeys.KeyNames.bZTd1HTYAi, new PdfNumbers.IMarkup((int)data.Length));
            }
            return stream;
        }


        private static PdfRefs.ObjectBase GetCapHeight(igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            // The cast truncates toward zero instead of rounding, so 1434 at 2048 gives 700.2 and
            // becomes 700.
            return new PdfNumbers.IMarkup((int)((((double)font.k7O80x5rTpS().bDJ8cHDQdW3) * 1000.0) / ((double)font.Vqv80kW7xKP().Yct8dxYlqb8)));
        }


        private static PdfRefs.ObjectBase GetDescent(igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            // Negative values truncate toward zero too: -434 at 2048 gives -211.9, which becomes
            // -211, not -212.
            return new PdfNumbers.IMarkup((int)((((double)font.k7O80x5rTpS().ajU8c4nOfAv) * 1000.0) / ((double)font.Vqv80kW7xKP().Yct8dxYlqb8)));
        }


        private static PdfRefs.ObjectBase GetAscent(igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            return new PdfNumbers.IMarkup((int)((((double)font.k7O80x5rTpS().IHd8c282QXT) * 1000.0) / ((double)font.Vqv80kW7xKP().Yct8dxYlqb8)));
        }


        private static PdfNumbers.IMarkup GetItalicAngle(igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            // Uses the rounded ItalicAngle when Y9T80tod65j() exists. Otherwise it computes
            // degrees as -atan2(s5i8dNTYO8a, Neh8doJQ0fq) from Jbh80KExBSb(); values 1 and 5 give
            // -11.31, rounded to -11.
            if (font.Y9T80tod65j() != null) {
                return new PdfNumbers.IMarkup((int)System.Math.Round((double)font.Y9T80tod65j().ItalicAngle));
            } else {
                return new PdfNumbers.IMarkup((int)System.Math.Round((-System.Math.Atan2((double)font.Jbh80KExBSb().s5i8dNTYO8a, (double)font.Jbh80KExBSb().Neh8doJQ0fq) * 180.0) / System.Math.PI));
            }
        }


        /// <summary>
        /// Each of the four header values is scaled to 1000 per Yct8dxYlqb8 and truncated, as the
        /// ascent and descent are.
        /// </summary>
        private static PdfArrays.PdfArray GetFontBBox(igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            PdfArrays.PdfArray box = new PdfArrays.PdfArray();
            box.EqjbM5fcUx(new PdfNumbers.IMarkup((int)(((double)font.Vqv80kW7xKP().CJj8dZ8btDW * 1000.0) / ((double)font.Vqv80kW7xKP().Yct8dxYlqb8))));
            box.EqjbM5fcUx(new PdfNumbers.IMarkup((int)(((double)font.Vqv80kW7xKP().MOD8dVNQpjh * 1000.0) / ((double)font.Vqv80kW7xKP().Yct8dxYlqb8))));
            box.EqjbM5fcUx(new PdfNumbers.IMarkup((int)(((double)font.Vqv80kW7xKP().Yvh8dT6S23B * 1000.0) / ((double)font.Vqv80kW7xKP().Yct8dxYlqb8))));
            box.EqjbM5fcUx(new PdfNumbers.IMarkup((int)(((double)font.Vqv80kW7xKP().SlV8dvXWA58 * 1000.0) / ((double)font.Vqv80kW7xKP().Yct8dxYlqb8))));
            return box;
        }


        private static PdfNumbers.IMarkup GetFlags(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs) {
            // Starts from 0 and applies the fixed-pitch, symbolic and italic steps in that order.
            // The BitConverter round trip reinterprets the same 32 bits as a signed int, so a set
            // top bit yields a negative number.
            return new PdfNumbers.IMarkup(BitConverter.ToInt32(BitConverter.GetBytes(SetItalicFlag(SetSymbolicFlags(SetFixedPitchFlag(0, font), glyphs), font)), 0));
        }

        private static uint SetItalicFlag(uint flags, igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            if (font.k7O80x5rTpS() != null) {
                // Bit index 6 goes to xNq8F94l7tW or VA88FajGDZ0, depending on jcw8FsJ7I50 of
                // KDH8cOUk6rS at index 0. Without a k7O80x5rTpS() table the flags pass through
                // unchanged.
                flags = T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.jcw8FsJ7I50(font.k7O80x5rTpS().KDH8cOUk6rS, 0) ? T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.xNq8F94l7tW(flags, 6) : T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.VA88FajGDZ0(flags, 6);
            }

            return flags;
        }

        private static uint SetSymbolicFlags(uint flags, SortedSet<GlyphMapping> glyphs) {
            // Both branches apply the same two helpers to bit indices 5 and 2 in swapped roles.
            // The result therefore depends only on UsesStandardCharacters.
            if (UsesStandardCharacters(glyphs)) {
                flags = T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.xNq8F94l7tW(flags, 5);
                flags = T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.VA88FajGDZ0(flags, 2);
            } else {
                flags = T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.xNq8F94l7tW(flags, 2);
                flags = T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.VA88FajGDZ0(flags, 5);
            }

            return flags;
        }


        private static uint SetFixedPitchFlag(uint flags, igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            // Bit index 0 follows pOj8ye5AtUP(). Without Y9T80tod65j() the flags are returned as
            // given.
            if (font.Y9T80tod65j() != null) {
                flags = font.Y9T80tod65j().pOj8ye5AtUP() ? T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.xNq8F94l7tW(flags, 0) : T77x5x62k0NY5M3HWgA.hkMeDU6PKivbJF7UQvp.VA88FajGDZ0(flags, 0);
            }

            return flags;
        }


        /// <summary>
        /// An empty set returns true. A value of 0 or above 0xFFFF fails before the char cast, so
        /// one U+1F600 makes the whole set non-standard; otherwise the lookup must not return -1.
        /// </summary>
        private static bool UsesStandardCharacters(SortedSet<GlyphMapping> glyphs) {
            foreach (GlyphMapping glyph in glyphs) {
                uint unicodeValue = glyph.UnicodeValue;
                if ((unicodeValue == 0) || (unicodeValue > ushort.MaxValue)) {
                    return false;
                }

                if (fkZkj1DZa9onTLLq1sT.hDEjwjDVjbmHmtG9M2B.CtR8H93axTj((char)unicodeValue) == -1) {
                    return false;
                }
            }

            return true;
        }


        private static PdfCore.IElement CreateEncoding(VCEestvIuxJ0YZXQlQ.SimpleFontEncoding encoding, igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            // The encoding entry is either a dictionary holding the base name plus a differences
            // array, or only the base name.
            if (encoding.VIHKZnpkUa()) {
                PdfDictionaries.PdfDictionary encodingDictionary = new PdfDictionaries.PdfDictionary();
                encodingDictionary.pgWPlXWmm1(PdfKeys.KeyNames.FgbWcxBQrw, new PdfNameObjects.DictEntry(PdfKeys.KeyNames.kO4r9LxJ1j));
                encodingDictionary.pgWPlXWmm1(PdfKeys.KeyNames.Sw2mH7CePf, CreateDifferences(encoding, font));
                return encodingDictionary;
            } else {
                return new PdfNameObjects.DictEntry(PdfKeys.KeyNames.kO4r9LxJ1j);
            }
        }


        /// <summary>
        /// Produces alternating code and glyph-name entries, one pair per character from
        /// JHtKNmFFaf(). Names come from the original font when QeS8AiIdEZY() is true, and
        /// otherwise from the subset using the mapped glyph id.
        /// </summary>
        private static PdfArrays.PdfArray CreateDifferences(VCEestvIuxJ0YZXQlQ.SimpleFontEncoding encoding, igFtwSiDteoXa05oIqB.OpenTypeFont font) {
            PdfArrays.PdfArray differences = new PdfArrays.PdfArray();
            Dictionary<uint, uint> glyphMap = GetGlyphMap(font);
            igFtwSiDteoXa05oIqB.OpenTypeFont subset = (igFtwSiDteoXa05oIqB.OpenTypeFont)GetResolvedFontId(font);
            bool isCff = font.QeS8AiIdEZY();
            foreach (JIVIKmPs38miJI7VgBZ.lINspcPYaZE45seuCxu character in encoding.JHtKNmFFaf()) {
                sKF7jUPu9sji45CI6Lu.mBw4xFPUxHRbaJgsTU7 cmapTable = font.T3v80vi1ijE();
                XoRYvPiuSPr7pNYlxyn.mePJQqiUDnMHrTSTMB3 os2 = font.k7O80x5rTpS();
                // Uses platform 3 cmap (3, 0) when UQQ8ckBaCBy[0] is 4 or 5, and (3, 10)
                // otherwise. If that table is missing, it falls back to (3, 0) again or to (3, 1).
                ogXyUjPH6RklEpbrN6m.BMWopAPRwlonJU9BB05 cmap = cmapTable.lDT8m2hOq2o((ushort)3, os2.UQQ8ckBaCBy[0] == 4 || os2.UQQ8ckBaCBy[0] == 5 ? (ushort)0 : (ushort)10);
                if (cmap == null) {
                    cmap = cmapTable.lDT8m2hOq2o((ushort)3, os2.UQQ8ckBaCBy[0] == 4 || os2.UQQ8ckBaCBy[0] == 5 ? (ushort)0 : (ushort)1);
                }

                uint glyphId = cmap.eK9WvJVF4SG(character.vki8bGUaqus());
                if (!isCff) {
                    // Throws KeyNotFoundException if the glyph the cmap returns was not among
                    // those subset.
                    glyphId = glyphMap[glyphId];
                }

                PdfNameObjects.DictEntry glyphName = new PdfNameObjects.DictEntry((isCff ? font : subset).v9EWbKuWkfi(glyphId));
                // The code is the byte that the encoding assigned to this character, read through
                // MI5Kx89nss.
                PdfNumbers.IMarkup code = new PdfNumbers.IMarkup(encoding.MI5Kx89nss(character));

                differences.EqjbM5fcUx(code);
                differences.EqjbM5fcUx(glyphName);
            }

            return differences;
        }


        /// <summary>
        /// Returns the cached subset of the font; if there is none yet, creates the subset
        /// for the given glyphs and caches it together with its glyph map.
        /// </summary>
        public static u152M4PTFu1Y7KeuBqq.FontKey GetOrCreateSubset(igFtwSiDteoXa05oIqB.OpenTypeFont font,
       SortedSet<GlyphMapping> glyphs) {

            if (!subsetCache.TryGetValue((u152M4PTFu1Y7KeuBqq.FontKey)font, out u152M4PTFu1Y7KeuBqq.FontKey subset)) {

                // Not found, so add one
                HbExkuPi2PQYsMsOD2Z.IEnlN0P2lJ0B5FJAfxj subsetter = HbExkuPi2PQYsMsOD2Z.IEnlN0P2lJ0B5FJAfxj.CGO8Pnvbjsb(font);
                // A SortedSet collapses repeated glyph ids, so mappings that share a glyph id
                // request it only once.
                SortedSet<uint> glyphIds = new SortedSet<uint>();
                foreach (GlyphMapping glyph in glyphs) {
                    glyphIds.Add(glyph.GlyphId);
                }

                subset = subsetter.yV2Wb4oeGN9(glyphIds);
                // Both caches are written together here and nowhere else, which keeps their keys
                // identical. The TryGetValue guard keeps Add from meeting a duplicate key.
                subsetCache.Add((u152M4PTFu1Y7KeuBqq.FontKey)font, subset);
                // This is the map from original to subset glyph ids that CreateWidths,
                // CreateDifferences and CreateToUnicodeStream index.
                glyphMapCache.Add((u152M4PTFu1Y7KeuBqq.FontKey)font, (Dictionary<uint, uint>)subsetter.gI4WbzbLNCv());
            }
            return subset;
        }


        ///
        /// <summary>
        /// Returns the glyph map cached for the font. The font must already be in the cache.
        /// </summary>
        ///
        public static Dictionary<uint, uint> GetGlyphMap(u152M4PTFu1Y7KeuBqq.FontKey font) {
            // Throws a plain Exception with resource message 11288 instead of returning null, so
            // callers need no null check.
            if (!glyphMapCache.TryGetValue(font, out Dictionary<uint, uint> glyphMap)) {
                throw (new Exception(Localization.StringResources.iomkOb79isa(11288)));
            }

            return glyphMap;
        }


        ///
        /// <summary>
        /// Returns the subset corresponding to the font. The font must already be in the cache.
        /// </summary>
        ///
        public static u152M4PTFu1Y7KeuBqq.FontKey GetResolvedFontId(u152M4PTFu1Y7KeuBqq.FontKey font) {
            // Fails with the same message as GetGlyphMap when no subset has been cached for the
            // font.
            if (!subsetCache.TryGetValue(font, out u152M4PTFu1Y7KeuBqq.FontKey subset)) {
                throw (new Exception(Localization.StringResources.iomkOb79isa(11288)));
            }

            return subset;
        }


        /// <summary>
        /// Pairs each glyph's code with its Unicode value, using the subset id unless QeS8AiIdEZY()
        /// is true. It needs the cached glyph map, so the subset must already exist.
        /// </summary>
        private static PdfCore.IElement CreateToUnicodeStream(igFtwSiDteoXa05oIqB.OpenTypeFont font, SortedSet<GlyphMapping> glyphs) {
            Dictionary<uint, uint> glyphMap = GetGlyphMap(font);
            List<System.Tuple<uint, uint>> mappings = new List<System.Tuple<uint, uint>>();
            foreach (GlyphMapping glyph in glyphs) {
                uint glyphId;
                if (font.QeS8AiIdEZY()) {
                    glyphId = glyph.GlyphId;
                } else {
                    glyphId = glyphMap[glyph.GlyphId];
                }

                Codec.CodeUnit code = new Codec.CodeUnit(glyphId, 2);
                uint unicodeValue = glyph.UnicodeValue;
                mappings.Add(new System.Tuple<uint, uint>(code.Decimal, unicodeValue));
            }

            List<List<System.Tuple<uint, uint>>> chunks = new List<List<System.Tuple<uint, uint>>>();
            // Splits the mappings into chunks of at most 100: 250 mappings give 100, 100 and 50.
            // No mappings gives no chunks, leaving only the opening and closing text.
            for (int start = 0; start < mappings.Count; start += 100) {
                chunks.Add(mappings.GetRange(start, System.Math.Min(100, mappings.Count - start)));
            }

            System.Text.StringBuilder builder = new System.Text.StringBuilder();


            builder.Append(Localization.StringResources.iomkOb79isa(11338));
            foreach (List<System.Tuple<uint, uint>> chunk in chunks) {
                // Each block is prefixed with its own entry count.
                builder.Append(chunk.Count.ToString() + Localization.StringResources.iomkOb79isa(11818));

                foreach (System.Tuple<uint, uint> mapping in chunk) {
                    // ConvertFromUtf32 throws ArgumentOutOfRangeException for values in the
                    // surrogate range or above 0x10FFFF.
                    string text = char.ConvertFromUtf32((int)mapping.Item2);
                    // A value above 0xFFFF becomes a surrogate pair, and each UTF-16 unit is
                    // formatted in turn. U+1F600 is written as 0xD83D then 0xDE00 for the same
                    // code.
                    if (text.Length > 1) {
                        builder.Append(Localization.StringResources.iomkOb79isa(11848) + mapping.Item1.ToString(Localization.StringResources.iomkOb79isa(11854)) + Localization.StringResources.iomkOb79isa(11862));
                        for (int index = 0; index < text.Length; index++) {
                            int codeUnit = text[index];
                            builder.Append(codeUnit.ToString(Localization.StringResources.iomkOb79isa(11854)));
                        }

                        builder.Append(Localization.StringResources.iomkOb79isa(11872));
                    } else {
                        builder.Append(Localization.StringResources.iomkOb79isa(11848) + mapping.Item1.ToString(Localization.StringResources.iomkOb79isa(11854)) + Localization.StringResources.iomkOb79isa(11862));
                        builder.Append(mapping.Item2.ToString(Localization.StringResources.iomkOb79isa(11854)));
                        builder.Append(Localization.StringResources.iomkOb79isa(11872));
                    }

                }

                builder.Append(Localization.StringResources.iomkOb79isa(11880));
            }



            builder.Append(Localization.StringResources.iomkOb79isa(11904));
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(builder.ToString());


            // The buffer is sized to the encoded byte count and passed to gwb8FPamGD6 with zero
            // offsets and that full length.
            DataModels.DataSource source = new DataModels.DataSource(bytes.Length);
            DataModels.DataSource.gwb8FPamGD6(bytes, 0, source, 0L, bytes.Length);

            // Uses the same hReYbJ2u7k filter as the font file stream.
            return new Figures.PdfStream(source, new PdfFilters.PdfFilter(PdfNames.PdfName.hReYbJ2u7k));
        }
    }
}
