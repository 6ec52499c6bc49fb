/*
 * Builds a 256-entry table of glyph widths and a bounding box for a Type 1 font, both in
 * text-space units (font units divided by 1000). Each font object gets one instance, created by
 * GetOrCreate and kept in the font's tag. The base font name is first mapped from the Arial,
 * CourierNew and TimesNewRoman aliases to a standard name. If the name is one of the fourteen
 * standard names checked, widths come from built-in metric tables and the box is fixed. Otherwise
 * widths and box are read from the font's FirstChar, LastChar, Widths and FontDescriptor entries.
 * GetFallbackEncoding uses the same name checks to pick an encoding.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Pdf.Fonts.Encoded
{
    /// <summary>
    /// The constructor fills the inherited fontDescriptor, glyphWidths and boundingBox fields; the
    /// base class reads them afterwards.
    /// </summary>
    internal class Type1FontFactory : PdfFontEncodings.PdfTextEncoding
    {
        /// <summary>
        /// Width for codes outside FirstChar..LastChar. It stays 0 for standard fonts, because
        /// their branches return before it is assigned.
        /// </summary>
        private readonly double missingWidth;

        /// <summary>
        /// Creates the instance only on the first call and stores it as the font's tag, so later
        /// calls reuse the same tables. The cast expects the tag to hold a Type1FontFactory; a tag
        /// of any other type throws InvalidCastException.
        /// </summary>
        internal static Type1FontFactory GetOrCreate(StandardFonts.StandardFont font)
        {
            if (font.GetTag() == null)
            {
                font.SetTag(new Type1FontFactory(font));
            }
            return (Type1FontFactory)font.GetTag();
        }

        /// <summary>
        /// Builds a new standard font object from the two keys, so this call gets a fresh instance
        /// rather than one cached on an earlier font object.
        /// </summary>
        public static Type1FontFactory CreateFromBounds(App.Caching2.CacheKey fontKey, App.Caching2.CacheKey encodingKey)
        {
            return GetOrCreate(StandardFonts.StandardFont.CreateStandard(fontKey, encodingKey));
        }

        /// <summary>
        /// SetEmbedded ignores its argument, so this result can never change to true.
        /// </summary>
        public override bool IsEmbedded()
        {
            return false;
        }

        protected override void SetEmbedded(bool value)
        {
        }

        public override string BaseFont
        {
            get
            {
                // If BaseFont has no name, a fixed string from the lookup is returned instead of
                // throwing.
                if (((StandardFonts.StandardFont)(object)fontDescriptor).BaseFont == null)
                {
                    return ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693348230);
                }

                return ((StandardFonts.StandardFont)(object)fontDescriptor).BaseFont.Value.Name;
            }
        }

        public override FontTypes.FontKind Type => FontTypes.FontKind.Type1;

        public override double MissingWidth => missingWidth;

        /// <summary>
        /// Throws if BaseFont has no value. A standard name returns early from its branch; only
        /// other names reach the dictionary-reading path below.
        /// </summary>
        private Type1FontFactory(StandardFonts.StandardFont font)
        {
            fontDescriptor = font;

            PdfNames.PdfName name = font.BaseFont.Value;
            if (name == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2037922073));
            }

            // The alias map is applied before every comparison, so "Arial,Bold" takes the
            // HelveticaBold branch. The box values are already scaled to match the /1000 used for
            // read boxes: -0.166 stands for -166 font units.
            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.Helvetica)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients8, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory8);
                boundingBox = new Geometry6.Rectangle2(-0.166, -0.225, 1, 0.931);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.HelveticaOblique)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients7, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory7);
                boundingBox = new Geometry6.Rectangle2(-0.17, -0.225, 1.116, 0.931);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.HelveticaBold)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients5, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory5);
                boundingBox = new Geometry6.Rectangle2(-0.17, -0.228, 1.003, 0.962);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.HelveticaBoldOblique)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients6, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory6);
                boundingBox = new Geometry6.Rectangle2(-0.174, -0.228, 1.114, 0.962);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.Courier)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients4, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory4);
                boundingBox = new Geometry6.Rectangle2(-0.023, -0.25, 0.715, 0.805);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.CourierBold)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients1, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory1);
                boundingBox = new Geometry6.Rectangle2(-0.113, -0.25, 0.749, 0.801);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.CourierBoldOblique)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients2, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory2);
                boundingBox = new Geometry6.Rectangle2(-0.057, -0.25, 0.869, 0.801);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.CourierOblique)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients3, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory3);
                boundingBox = new Geometry6.Rectangle2(-0.027, -0.25, 0.849, 0.805);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesBold)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients10, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory10);
                boundingBox = new Geometry6.Rectangle2(-0.168, -0.218, 1, 0.935);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesBoldItalic)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients11, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory11);
                boundingBox = new Geometry6.Rectangle2(-0.2, -0.218, 0.996, 0.921);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesItalic)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients12, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory12);
                boundingBox = new Geometry6.Rectangle2(-0.169, -0.217, 1.01, 0.883);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesRoman)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients13, FontEncodings.FontEncoding.GetBuiltInEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory13);
                boundingBox = new Geometry6.Rectangle2(-0.168, -0.218, 1, 0.898);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.Symbol)
            {
                // Symbol indexes its metrics through the standard encoding and ZapfDingbats
                // through its own encoding; the twelve Latin fonts use the built-in encoding.
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients9, FontEncodings.FontEncoding.GetStandardEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory9);
                boundingBox = new Geometry6.Rectangle2(-0.18, -0.293, 1.09, 1.01);
                return;
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.ZapfDingbats)
            {
                glyphWidths = BuildWidths(CoefficientTables.CoefficientTableSet.Coefficients14, FontEncodings.FontEncoding.GetZapfDingbatsEncoding(), CoefficientTables.CoefficientTableSet.CoefficientsByCategory14);
                boundingBox = new Geometry6.Rectangle2(-0.001, -0.143, 0.981, 0.82);
                return;
            }

            // A non-standard font must supply FirstChar, LastChar, Widths and a FontDescriptor;
            // each missing entry throws its own lookup message.
            PdfIntegers.PdfInteger firstChar = font.FirstChar.GetInteger();
            if ((Tree.Numerics.NumericNode)firstChar == (Tree.Numerics.NumericNode)null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717743757));
            }

            PdfIntegers.PdfInteger lastChar = font.LastChar.GetInteger();
            if ((Tree.Numerics.NumericNode)lastChar == (Tree.Numerics.NumericNode)null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058254135));
            }

            NodeModel.SequenceNode widths = font.Widths.GetArray();
            if (widths == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136191098));
            }

            FontDescriptors.FontDescriptor descriptor = font.FontDescriptor;
            if (descriptor == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469606569));
            }

            // MissingWidth is optional and defaults to 0. For example, a MissingWidth of 250
            // becomes 0.25.
            missingWidth = descriptor.MissingWidth == null ? 0d : descriptor.MissingWidth.Number.GetDoubleValue() / 1000d;
            // Codes below FirstChar and above LastChar get missingWidth, and codes in between read
            // Widths from index 0. For example, with FirstChar 32 and LastChar 126, codes 0 to 31
            // and 127 to 255 get missingWidth, and code 65 reads Widths[33]. Widths needs LastChar
            // − FirstChar + 1 entries. A FirstChar or LastChar outside 0..255 throws
            // IndexOutOfRangeException.
            glyphWidths = new double[256];
            for (int code = 0; code < firstChar.GetIntValue(); code++)
            {
                glyphWidths[code] = missingWidth;
            }

            for (int code = firstChar.GetIntValue(); code <= (int)lastChar; code++)
            {
                glyphWidths[code] = widths.GetNumberChild(code - firstChar.GetIntValue()).GetDoubleValue() / 1000d;
            }

            for (int code = lastChar.GetIntValue() + 1; code < 256; code++)
            {
                glyphWidths[code] = missingWidth;
            }

            // FontBBox comes from the descriptor. Its four numbers are read through GetA to GetD
            // and each is divided by 1000.
            PdfGeometry.TransformMatrix bbox = descriptor.FontBBox;
            if (bbox == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385273943));
            }

            boundingBox = new Geometry6.Rectangle2(bbox.GetA().Number.GetDoubleValue() / 1000d, bbox.GetB().Number.GetDoubleValue() / 1000d, bbox.GetC().Number.GetDoubleValue() / 1000d, bbox.GetD().Number.GetDoubleValue() / 1000d);
        }

        /// <summary>
        /// Computes the width for each code 0..255 as an index into metrics, whose positions follow
        /// the given encoding. A code named in the glyph list is resolved by glyph name. Any other
        /// code is translated from the inherited Encoding into the given encoding. When neither
        /// path finds an index, the code's width is 0.
        /// </summary>
        private double[] BuildWidths(double[] metrics, FontEncodings.FontEncoding encoding, Dictionary<StandardGlyphNames.GlyphName, double> overrides)
        {
            double[] result = new double[256];
            for (ushort code = 0; code < 256; code++)
            {
                if (GetGlyphList() != null && GetGlyphList().HasValue(code))
                {
                    StandardGlyphNames.GlyphName glyph = StandardGlyphNames.GlyphName.FromName(GetGlyphList().GetName(code));
                    int symbolCode = StartupNs.CharacterClassifier.GetCode(glyph);
                    // A result of -1 means the glyph has no symbol code. The lookup then falls
                    // through to the overrides and the encoding's own code for the glyph.
                    if (symbolCode != -1)
                    {
                        // The symbol code is translated into the target encoding; -1 means that
                        // encoding has no slot for it.
                        int translated = FontEncodings.FontEncoding.GetSymbolEncoding().TranslateCode(encoding, (ushort)symbolCode);
                        if (translated != -1)
                        {
                            result[code] = metrics[translated];
                            continue;
                        }
                    }

                    // Overrides hold widths by glyph name for glyphs that the code-based lookups
                    // above did not resolve.
                    if (overrides.ContainsKey(glyph))
                    {
                        result[code] = overrides[glyph];
                        continue;
                    }

                    int index = encoding.GetCharacterCode(glyph);
                    // A glyph that the target encoding does not contain gets width 0.
                    result[code] = index == -1 ? 0d : metrics[index];
                }
                else
                {
                    // If the code maps directly into the target encoding, metrics is read at the
                    // mapped position. Only when it doesn't are the glyph-name overrides and
                    // lookups tried.
                    int mapped = Encoding.TranslateCode(encoding, code);
                    if (mapped == -1)
                    {
                        StandardGlyphNames.GlyphName glyphName = Encoding.GetGlyphName(code);
                        if (overrides.ContainsKey(glyphName))
                        {
                            result[code] = overrides[glyphName];
                            continue;
                        }

                        int index = encoding.GetCharacterCode(glyphName);
                        result[code] = index == -1 ? 0d : metrics[index];
                    }
                    else
                    {
                        result[code] = metrics[mapped];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The alternate names that stand for standard fonts (Arial, CourierNew and TimesNewRoman,
        /// with a Bold, Italic or BoldItalic style after a comma).
        /// </summary>
        private static readonly Dictionary<string, string> StandardNames = new Dictionary<string, string>
        {
            { "Arial", "Helvetica" }, { "Arial,Bold", "Helvetica-Bold" },
            { "Arial,Italic", "Helvetica-Oblique" }, { "Arial,BoldItalic", "Helvetica-BoldOblique" },
            { "CourierNew", "Courier" }, { "CourierNew,Bold", "Courier-Bold" },
            { "CourierNew,Italic", "Courier-Oblique" }, { "CourierNew,BoldItalic", "Courier-BoldOblique" },
            { "TimesNewRoman", "Times-Roman" }, { "TimesNewRoman,Bold", "Times-Bold" },
            { "TimesNewRoman,Italic", "Times-Italic" }, { "TimesNewRoman,BoldItalic", "Times-BoldItalic" }
        };

        /// <summary>
        /// Maps a name only on an exact, case-sensitive match of the whole string. For example,
        /// "Arial,Italic" becomes Helvetica-Oblique, while "Arial-Bold" is returned unchanged as
        /// the same instance.
        /// </summary>
        private static PdfNames.PdfName ToStandardName(PdfNames.PdfName name)
        {
            return StandardNames.TryGetValue(name.Name, out string standard) ? new PdfNames.PdfName(standard) : name;
        }

        /// <summary>
        /// ZapfDingbats and Symbol are checked on the raw name, without alias mapping. All twelve
        /// Helvetica, Courier and Times names, and their aliases, get the built-in encoding. Any
        /// other name returns null.
        /// </summary>
        protected override FontEncodings.FontEncoding GetFallbackEncoding()
        {
            PdfNames.PdfName name = ((StandardFonts.StandardFont)(object)fontDescriptor).BaseFont.Value;
            if (name.Symbol == App.Caching2.CacheKey.ZapfDingbats)
            {
                return FontEncodings.FontEncoding.GetZapfDingbatsEncoding();
            }

            if (name.Symbol == App.Caching2.CacheKey.Symbol)
            {
                return FontEncodings.FontEncoding.GetStandardEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.Helvetica)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.HelveticaOblique)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.HelveticaBold)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.HelveticaBoldOblique)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.Courier)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.CourierBold)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.CourierBoldOblique)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.CourierOblique)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesBold)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesBoldItalic)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesItalic)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            if (ToStandardName(name).Symbol == App.Caching2.CacheKey.TimesRoman)
            {
                return FontEncodings.FontEncoding.GetBuiltInEncoding();
            }

            return null;
        }
    }
}
