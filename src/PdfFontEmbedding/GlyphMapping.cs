/*
 * Pairs a glyph id in the source font with the Unicode value it stands for; FontEmbedder builds
 * widths, subsets and ToUnicode entries from these pairs.
 */
namespace PdfFontEmbedding {
    partial class FontEmbedder {
        internal struct GlyphMapping {
            /// <summary>
            /// Glyph mapping
            /// </summary>
            public uint GlyphId;

            /// <summary>
            /// Unicode mapping
            /// </summary>
            public uint UnicodeValue;

            public GlyphMapping(uint glyphId, uint unicodeValue) {
                GlyphId = glyphId;
                UnicodeValue = unicodeValue;
            }
        }
    }
}
