/*
 * Static helpers for laying out text: they build affine matrices from spacing and scale values,
 * and they measure a run by summing per-glyph widths from a FontKey and then adding per-glyph and
 * per-space spacing. Both measuring methods first map the code units to glyph codes with
 * GetGlyphCodes, then index both arrays by the same position.
 */
using System;
using Codec;
using hk4yA9T7n9sckJt3dAP;
using lpodmr144CoEvKj8eU7;

namespace App.Geometry
{
    internal class TextMath
    {
        public static AffineMatrix ComposeTransform(AffineMatrix shadingValues, AffineMatrix parentValues, double centerX, double centerY, double angle)
        {
            // The first matrix has a = centerX*centerY/100, d = centerX and f = angle. It is
            // multiplied by parentValues and then by shadingValues, in that order.
            return new AffineMatrix(centerX * centerY / 100.0, 0.0, 0.0, centerX, 0.0, angle) * parentValues * shadingValues;
        }

        public static AffineMatrix CreateOffsetTransform(int colCount, int rowCount, double offset, double lineSpacing, double charSpacing, double postOffset, double expandedWidth)
        {
            // Only the sixth component is set. Example: offset 0, lineSpacing 250, expandedWidth
            // 12, colCount 2, charSpacing 1 and rowCount 0 give -0.25*12 + 2 = -1.
            double num = (offset - lineSpacing / 1000.0) * expandedWidth + colCount * charSpacing + rowCount * postOffset;
            return new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, num);
        }

        public static double MeasureRunWidth(FontKey metrics, CodeUnit[] textSpan, double charSpacing, double wordSpacing, double fontSize, double horizontalScaling)
        {
            return MeasureRunWidthWithSpacing(metrics, textSpan, 0.0, charSpacing, wordSpacing, fontSize, horizontalScaling);
        }

        public static double MeasureRunWidthWithSpacing(FontKey metrics, CodeUnit[] textSpan, double adjustment, double charSpacing, double wordSpacing, double fontSize, double horizontalScaling)
        {
            uint[] array;
            metrics.GetGlyphCodes(textSpan, out array);
            double num = 0.0;
            int num2 = array.Length;
            int num3 = 0;
            for (int i = 0; i < array.Length; i++)
            {
                uint charCode = array[i];
                // Word spacing counts only code units of length one with value 32, tested on
                // textSpan rather than on the glyph code.
                if (textSpan[i].GetLength() == 1 && textSpan[i].Decimal == 32u)
                {
                    num3++;
                }
                num += metrics.GetGlyphWidth(charCode);
            }
            // Example: widths summing to 1.2 at fontSize 10 give 12. Three glyphs at charSpacing
            // 0.5 add 1.5, and one space at wordSpacing 2 adds 2, for a total of 15.5. This is
            // then multiplied by horizontalScaling and divided by 100.
            return ((num - adjustment / 1000.0) * fontSize + num2 * charSpacing + num3 * wordSpacing) * horizontalScaling / 100.0;
        }

        public static double MeasureLineAdvance(FontKey metrics, CodeUnit[] textSpan, double charSpacing, double whitespaceSpacing, double expandedWidth, double scale)
        {
            uint[] array;
            metrics.GetGlyphCodes(textSpan, out array);
            double num = 0.0;
            int num2 = array.Length;
            int num3 = 0;
            for (int i = 0; i < array.Length; i++)
            {
                // Here spaces are found by glyph code and a trailing space is skipped. Character
                // spacing falls between glyphs, so n glyphs get n-1 gaps.
                if (array[i] == 32u && i != array.Length - 1)
                {
                    num3++;
                }
                num += metrics.GetGlyphWidth(array[i]);
            }
            // The total is divided by expandedWidth, so a zero expandedWidth gives infinity or
            // NaN.
            return (num * expandedWidth + (num2 - 1) * charSpacing + num3 * whitespaceSpacing) / expandedWidth;
        }
    }
}
