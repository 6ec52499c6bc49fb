/*
 * Defines the abstract font model the rest of the code works with, and FromDescriptor picks a
 * concrete one by testing a PDF font descriptor against four descriptor types in turn. It returns
 * the result of the first matching factory's GetOrCreate, or null if none matches. Subclasses
 * supply conversions between raw bytes, numeric codes, ByteNumber glyphs, strings and chars. Each
 * conversion is a Try method that reports success and returns its result through an out parameter.
 * The base keeps the descriptor, a width table indexed by code, a bounding box and a CMap cache
 * that ClearCache drops.
 */
using System;
using FontTypes;
using Type1Fonts;
using PdfFontBases;
using StandardFonts;
using CompositeFonts;
using Primitives;
using CMapModel;
using Geometry6;
using Type3Fonts;

namespace FontModels
{
    internal abstract class FontBase
    {
        /// <summary>
        /// Checks run top to bottom and the first matching type wins; a null descriptor fails every
        /// is test and so yields null, as does any other descriptor type.
        /// </summary>
        public static FontBase FromDescriptor(PdfFontBase descriptor)
        {
            if (descriptor is Type1Font)
            {
                return App.Fonts.SimpleFontMetrics.GetOrCreate((Type1Font)descriptor);
            }
            else if (descriptor is StandardFont)
            {
                return Pdf.Fonts.Encoded.Type1FontFactory.GetOrCreate((StandardFont)descriptor);
            }
            else if (descriptor is CompositeFont)
            {
                return PdfFontAdapters.EmbeddedFontAdapter.GetOrCreate((CompositeFont)descriptor);
            }
            else if (descriptor is Type3Font)
            {
                return Pdf.Fonts.Standard.Type3FontFactory.GetOrCreate((Type3Font)descriptor);
            }

            return null;
        }

        /// <summary>
        /// Only nulls the field; nothing in this class assigns cache again.
        /// </summary>
        public void ClearCache()
        {
            cache = null;
        }

        /// <summary>
        /// Uses the code directly as an array index, so a code of at least glyphWidths.Length
        /// throws IndexOutOfRangeException; being virtual, subclasses can override how a code maps
        /// to a width.
        /// </summary>
        public virtual double GetWidth(uint code)
        {
            return glyphWidths[code];
        }

        public Rectangle2 BBox
        {
            get
            {
                return boundingBox;
            }
        }

        public PdfFontBase Descriptor
        {
            get
            {
                return fontDescriptor;
            }
        }

        public abstract bool IsEmbedded();

        public abstract string BaseFont
        {
            get;
        }

        public abstract FontKind Type
        {
            get;
        }

        /// <summary>
        /// Each Try conversion below returns whether it succeeded and passes its result through the
        /// out parameter.
        /// </summary>
        public abstract bool TryBytesToGlyphs(byte[] bytes, out ByteNumber[] glyphs);

        public abstract bool TryCodesToGlyphs(uint[] codes, out ByteNumber[] glyphs);

        public abstract bool TryCodeToGlyph(uint code, out ByteNumber glyph);

        public abstract bool TryStringToGlyphs(string text, out ByteNumber[] glyphs);

        public abstract bool TryCharToGlyph(char character, out ByteNumber glyph);

        public abstract bool TryGlyphsToBytes(ByteNumber[] glyphs, out byte[] bytes);

        public abstract bool TryGlyphToBytes(ByteNumber glyph, out byte[] bytes);

        public abstract bool TryGlyphsToCodes(ByteNumber[] glyphs, out uint[] codes);

        public abstract bool TryGlyphToCode(ByteNumber glyph, out uint code);

        public abstract bool TryGlyphsToString(ByteNumber[] glyphs, out string text);

        public abstract bool TryGlyphToChars(ByteNumber glyph, out char[] characters);

        public abstract bool TryCodesToBytes(uint[] codes, out byte[] bytes);

        public abstract bool TryCodeToBytes(uint code, out byte[] bytes);

        public abstract bool TryCodesToString(uint[] codes, out string text);

        public abstract bool TryCodeToChars(uint code, out char[] characters);

        public abstract bool TryBytesToCodes(byte[] bytes, out uint[] codes);

        public abstract bool TryStringToCodes(string text, out uint[] codes);

        public abstract bool TryCharToCode(char character, out uint code);

        public abstract bool TryStringToBytes(string text, out byte[] bytes);

        public abstract bool TryCharToBytes(char character, out byte[] bytes);

        public abstract bool TryBytesToString(byte[] bytes, out string text);

        public abstract double MissingWidth
        {
            get;
        }

        protected abstract void SetEmbedded(bool embedded);

        public abstract System.Nullable<double> Ascent
        {
            get;
        }

        public abstract System.Nullable<double> Descent
        {
            get;
        }

        protected PdfFontBase fontDescriptor;
        /// <summary>
        /// Widths indexed by character code, read by GetWidth.
        /// </summary>
        protected double[] glyphWidths;
        protected Rectangle2 boundingBox;
        protected CMap cache;
    }
}
