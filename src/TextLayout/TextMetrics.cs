/*
 * Builds text placement matrices and measures string widths from the font's glyph widths, font
 * size and spacing settings. MeasureWidth calls MeasureLineWidth with zero adjustment; both
 * measuring methods map the text to glyph codes through the font, sum the glyph widths, then add
 * character and word spacing.
 */
using System;

namespace TextLayout
{
    internal class TextMetrics
    {
        public static Geometry.Matrices.Matrix ComposeFontMatrix(Geometry.Matrices.Matrix ctm, Geometry.Matrices.Matrix textMatrix, double fontSize, double horizontalScaling, double rise)
        {
            // Horizontal scaling is a percentage, so 100 leaves the font size unchanged in x; rise
            // becomes a y translation applied before the text matrix and then the ctm.
            return new Geometry.Matrices.Matrix(fontSize * horizontalScaling / 100, 0, 0, fontSize, 0, rise) * textMatrix * ctm;
        }

        public static Geometry.Matrices.Matrix CreateLineOffsetMatrix(int charCount, int spaceCount, double glyphWidth, double adjustment, double charSpacing, double wordSpacing, double fontSize)
        {
            // The adjustment is in thousandths, so 500 takes half a glyph unit off the width
            // before scaling by font size.
            double offset_y = ((glyphWidth - adjustment / 1000) * fontSize + charCount * charSpacing + spaceCount * wordSpacing);
            return new Geometry.Matrices.Matrix(1, 0, 0, 1, 0, offset_y);
        }

        public static double MeasureWidth(FontModels.FontBase font, Primitives.ByteNumber[] text, double charSpacing, double wordSpacing, double fontSize, double horizontalScaling)
        {
            return MeasureLineWidth(font, text,0,charSpacing,wordSpacing,fontSize,horizontalScaling);
        }
        public static double MeasureLineWidth(FontModels.FontBase font, Primitives.ByteNumber[] text,double adjustment, double charSpacing, double wordSpacing, double fontSize,double horizontalScaling)
        {
            uint[] glyphs;
            font.TryGlyphsToCodes(text, out glyphs);
            double sum_width = 0.0;
            int num = glyphs.Length;
            int num_2 = 0;
            for (int j = 0; j < glyphs.Length; j++)
            {
                // A space is a single-byte code 32 in the text, found by the glyph index j.
                if (text[j].GetByteCount() == 1 && text[j].Decimal == 32)
                {
                    num_2++;
                }
                sum_width += font.GetWidth(glyphs[j]);
            }//至此，glyphs中的所有宽度都已求出，并进行了求和
            // Example: widths 1.5, font size 10, 3 glyphs, char spacing 1, 1 space, word spacing
            // 2, scaling 100 gives 15 + 3 + 2 = 20.
            return ((sum_width - adjustment / 1000) * fontSize + num * charSpacing + num_2 * wordSpacing) * horizontalScaling / 100;
        }

        public static double MeasureWordSpacedWidth(FontModels.FontBase font, Primitives.ByteNumber[] text, double charSpacing, double wordSpacing, double fontSize)
        {
            uint[] glyphs;
            font.TryGlyphsToCodes(text, out glyphs);
            double sum_width = 0.0;
            int num=glyphs.Length;
            int num_1 = 0;
            for (int i = 0; i < glyphs.Length; i++)
            {
                // A space in the final position gets no word spacing.
                if (glyphs[i] == 32 && i!=glyphs.Length-1)
                {
                    num_1++;
                }
                sum_width += font.GetWidth(glyphs[i]);//求和，GetWidth是返回width大小的函数
            }
            // Char spacing falls between glyphs, so it is counted one time fewer than there are
            // glyphs; dividing by font size gives the width in font-size units.
            return (sum_width * fontSize + (num - 1) * charSpacing + num_1 * wordSpacing) / fontSize;
        }
    }
}
