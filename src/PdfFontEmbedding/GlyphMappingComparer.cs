/*
 * Orders GlyphMapping values by GlyphId alone, so two mappings with the same glyph id compare
 * equal whatever their Unicode values.
 */
using System;
using System.Collections.Generic;

namespace PdfFontEmbedding
{
    partial class FontEmbedder
    {
        /// <summary>
        /// Sorts GlyphMapping by GlyphId
        /// </summary>
        internal class GlyphMappingComparer : IComparer<GlyphMapping>
        {
            public int Compare(GlyphMapping x, GlyphMapping y)
            {
                return (x.GlyphId.CompareTo(y.GlyphId));
            }
        }
    }
}
