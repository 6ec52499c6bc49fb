/*
 * Builds and caches per-font width and bounding-box metrics for a Type1 font dictionary that is
 * never embedded. GetOrCreate stores one SimpleFontMetrics in the font's tag and returns that
 * instance on later calls. The constructor checks the required dictionary entries and throws a
 * PageException naming the font if one is absent. It then fills a 256-entry width table and a
 * bounding box, with every value scaled from thousandths to text-space units.
 */
namespace App.Fonts
{
    /// <summary>Standard Type1 inbuilt font</summary>
    internal class SimpleFontMetrics : PdfFontEncodings.PdfTextEncoding
    {
        /// <summary>Width used for characters without an entry in the widths array</summary>
        private readonly System.Double missingWidth;

        internal static SimpleFontMetrics GetOrCreate(Type1Fonts.Type1Font font)
        {
            // The tag is the cache: only the first call builds metrics, and later calls return the
            // same instance through the cast below.
            if (font.GetTag() == null)
            {
                font.SetTag(new SimpleFontMetrics(font));
            }

            return (SimpleFontMetrics) font.GetTag();
        }

        /// <summary>
        /// Creates the metrics from the font dictionary.
        /// </summary>
        /// <param name="font">Font dictionary from PDF</param>
        private SimpleFontMetrics(Type1Fonts.Type1Font font)
        {
            // Kept in the inherited field so the BaseFont getter can later cast it back to
            // Type1Font.
            fontDescriptor = font;

            // Read before the validation checks because each error message built below embeds this
            // name between two looked-up message parts.
            System.String fontName = font.BaseFont.Value.Name;

            if (font.FirstChar == null)
            {
                throw new App.Errors.PageException(
                    SingletonHolder126.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(unchecked(1390010318 - 1612481493) ^ -222456285),
                        fontName,
                        ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634108553),
                        SingletonHolder126.Instance2));
            }

            PdfIntegers.PdfInteger firstChar = font.FirstChar.GetInteger();

            if (font.LastChar == null)
            {
                throw new App.Errors.PageException(
                    SingletonHolder126.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1178809943 + -16790470) ^ -1195616199),
                        fontName,
                        ResourceKeyProvider.StringLookup.GetMessage(-1036282370 ^ -1036297268),
                        SingletonHolder126.Instance2));
            }

            PdfIntegers.PdfInteger lastChar = font.LastChar.GetInteger();

            if (lastChar == null)
            {
                throw new App.Errors.PageException(
                    SingletonHolder126.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372958210),
                        fontName,
                        ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299136467),
                        SingletonHolder126.Instance2));
            }

            if (font.Widths == null)
            {
                throw new App.Errors.PageException(
                    SingletonHolder126.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129575712),
                        fontName,
                        ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1442293928 << 2) ^ -1474194606),
                        SingletonHolder126.Instance2));
            }

            NodeModel.SequenceNode widths = font.Widths.GetArray();

            if (widths == null)
            {
                throw new App.Errors.PageException(
                    SingletonHolder126.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129575790),
                        fontName,
                        ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843506575),
                        SingletonHolder126.Instance2));
            }

            FontDescriptors.FontDescriptor descriptor = font.FontDescriptor;

            if (descriptor == null)
            {
                throw new App.Errors.PageException(
                    SingletonHolder126.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191091557),
                        fontName,
                        ResourceKeyProvider.StringLookup.GetMessage(unchecked(1534115374 << 3) ^ -612024510),
                        SingletonHolder126.Instance2));
            }

            // Widths in the dictionary are in thousandths of a text-space unit, so a MissingWidth
            // of 250 becomes 0.25; an absent entry gives 0.
            missingWidth
                = descriptor.MissingWidth == null
                ? 0
                : descriptor.MissingWidth.Number.GetDoubleValue() / 1000.0;

            // Holds one entry per single-byte character code, 0 to 255.
            glyphWidths = new System.Double[256];

            // Codes below FirstChar have no widths entry and take the missing width; the length
            // check stops at 256 if FirstChar is larger.
            for (System.Int32 code = 0; code < firstChar.GetIntValue() && code < glyphWidths.Length; code++)
            {
                glyphWidths[code] = missingWidth;
            }

            // The widths array starts at FirstChar, so with FirstChar 32 and LastChar 126, code 65
            // reads element 33 and a stored 500 becomes 0.5. Starting from Max(FirstChar, 0) keeps
            // a negative FirstChar from indexing below the table.
            for (System.Int32 code = System.Math.Max(firstChar.GetIntValue(), 0);
                 code <= (System.Int32) lastChar && code < glyphWidths.Length;
                 code++)
            {
                glyphWidths[code] = widths.GetNumberChild(code - firstChar.GetIntValue()).GetDoubleValue() / 1000.0;
            }

            // This is the first code after the explicit widths. LastChar 126 gives 127. A LastChar
            // of 256 or more gives 256, so the next loop does nothing. A negative LastChar gives
            // 0, so every code gets the missing width.
            System.Int32 afterLastChar = lastChar.GetIntValue() < glyphWidths.Length
                ? System.Math.Max(lastChar.GetIntValue() + 1, 0)
                : glyphWidths.Length;

            // The remaining codes up to 255 have no widths entry, so they take the missing width
            // like the codes below FirstChar.
            for (System.Int32 code = afterLastChar; code < 256; code++)
            {
                glyphWidths[code] = missingWidth;
            }

            PdfGeometry.TransformMatrix bbox = descriptor.FontBBox;

            if (bbox == null)
            {
                throw new App.Errors.PageException(
                    SingletonHolder126.Concat(
                        ResourceKeyProvider.StringLookup.GetMessage(unchecked(1427722943 + -15620966) ^ 1412053185),
                        fontName,
                        ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084355667),
                        SingletonHolder126.Instance2));
            }

            // The four FontBBox values are passed in order to the rectangle, each scaled by 1000
            // like the widths.
            boundingBox = new Geometry6.Rectangle2(
                bbox.GetA().Number.GetDoubleValue() / 1000.0,
                bbox.GetB().Number.GetDoubleValue() / 1000.0,
                bbox.GetC().Number.GetDoubleValue() / 1000.0,
                bbox.GetD().Number.GetDoubleValue() / 1000.0);
        }

        /// <summary>
        /// True if the font has an embedded font file.
        /// </summary>
        public override System.Boolean IsEmbedded()
        {
            // these fonts are never embedded
            return false;
        }

        /// <summary>
        /// Left empty because IsEmbedded always returns false for these fonts, so the flag has
        /// nowhere to go.
        /// </summary>
        protected override void SetEmbedded(System.Boolean embedded)
        {
        }

        /// <summary>
        /// This will get the name of this font.
        /// </summary>
        /// <returns>The BaseFont for this font.</returns>
        public override System.String BaseFont
        {
            get
            {
                // A missing BaseFont entry returns a looked-up default name instead of failing.
                if (((Type1Fonts.Type1Font) fontDescriptor).BaseFont == null)
                {
                    return
                        ResourceKeyProvider.StringLookup.GetMessage(
                            1092951121 >> 4 ^ 68329023);
                }

                return ((Type1Fonts.Type1Font) fontDescriptor).BaseFont.Value.Name;
            }
        }

        /// <summary>
        /// This will get the type of this font.
        /// </summary>
        public override FontTypes.FontKind Type
            => FontTypes.FontKind.Type1;

        /// <summary>
        /// Returns the width used for characters without an entry.
        /// </summary>
        public override System.Double MissingWidth => missingWidth;

        /// <summary>
        /// Returns null, so this font supplies no fallback encoding of its own.
        /// </summary>
        protected override FontEncodings.FontEncoding GetFallbackEncoding() => null;
    }
}
