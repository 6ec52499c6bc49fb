/*
 * Builds a 256-entry table of glyph widths and a bounding box for a Type 3 font, scaling font
 * units by 1000, with one instance per font object kept in its tag. Widths come from FirstChar,
 * LastChar and Widths, and codes outside that range get the descriptor's MissingWidth. Unlike the
 * Type 1 path, the FontDescriptor is optional here, and the box is read from the font's own
 * FontBBox.
 */
using System;

namespace Pdf.Fonts.Standard
{
    internal class Type3FontFactory : PdfFontEncodings.PdfTextEncoding
    {
        private readonly double missingWidth;

        /// <summary>
        /// Creates the instance only on the first call and caches it in the font's tag; later calls
        /// return the cached object.
        /// </summary>
        internal static Type3FontFactory GetOrCreate(Type3Fonts.Type3Font font)
        {
            if (font.GetTag() == null)
            {
                font.SetTag(new Type3FontFactory(font));
            }
            return (Type3FontFactory)font.GetTag();
        }

        public override bool IsEmbedded()
        {
            return false;
        }

        protected override void SetEmbedded(bool value)
        {
        }

        /// <summary>
        /// The name is a fixed string from the lookup and is never read from the font.
        /// </summary>
        public override string BaseFont => ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667154618);

        public override FontTypes.FontKind Type => FontTypes.FontKind.Type3;

        public override double MissingWidth => missingWidth;

        private Type3FontFactory(Type3Fonts.Type3Font font)
        {
            fontDescriptor = font;

            PdfIntegers.PdfInteger firstChar = font.FirstChar.GetInteger();
            if ((Tree.Numerics.NumericNode)firstChar == (Tree.Numerics.NumericNode)null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701531608));
            }

            PdfIntegers.PdfInteger lastChar = font.LastChar.GetInteger();
            if ((Tree.Numerics.NumericNode)lastChar == (Tree.Numerics.NumericNode)null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717743333));
            }

            NodeModel.SequenceNode widths = font.Widths.GetArray();
            if (widths == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703138827));
            }

            // Without a descriptor or its MissingWidth, codes outside FirstChar..LastChar get
            // width 0.
            FontDescriptors.FontDescriptor descriptor = font.FontDescriptor;
            missingWidth = 0d;
            if (descriptor != null && descriptor.MissingWidth != null)
            {
                missingWidth = descriptor.MissingWidth.Number.GetDoubleValue() / 1000d;
            }

            // For example, with FirstChar 0 and LastChar 9, codes 10 to 255 get missingWidth and
            // code 5 reads Widths[5].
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

            PdfGeometry.TransformMatrix bbox = font.FontBBox;
            if (bbox == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66007577));
            }

            boundingBox = new Geometry6.Rectangle2(bbox.GetA().Number.GetDoubleValue() / 1000d, bbox.GetB().Number.GetDoubleValue() / 1000d, bbox.GetC().Number.GetDoubleValue() / 1000d, bbox.GetD().Number.GetDoubleValue() / 1000d);
        }

        /// <summary>
        /// ZapfDingbats and Symbol get their own encodings. Every other name gets the built-in
        /// encoding, so unlike the Type 1 version this method never returns null.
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

            return FontEncodings.FontEncoding.GetBuiltInEncoding();
        }
    }
}
