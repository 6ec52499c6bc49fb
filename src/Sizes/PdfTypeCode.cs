namespace Sizes
{
    /// <summary>
    /// The names that Objects.Arrays.PdfArray maps each code to; the default value is the first.
    /// </summary>
    internal enum PdfTypeCode
    {
        _Stroke,
        StrokeAlpha,
        NonstrokingAlpha,
        MiterLimit,
        Flatness,
        Smoothness,
        LineWidth,
        Font,
        FontSize,
        CharSpacing,
        HorizScaling,
        WordSpacing,
        Leading,
        RenderingIntent,
        SoftMaskAlpha,
        Transfer,
        PatternOpacity,
    }
}
