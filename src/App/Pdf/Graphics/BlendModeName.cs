namespace App.Pdf.Graphics
{
    /// <summary>
    /// The blend modes (a graphics state's BM) that App.Pdf.Graphics.BlendMode maps each code to;
    /// the default value is the first, Normal.
    /// </summary>
    internal enum BlendModeName
    {
        Normal,
        Compatible,
        Multiply,
        Screen,
        Overlay,
        Darken,
        Lighten,
        ColorDodge,
        ColorBurn,
        HardLight,
        SoftLight,
        Difference,
        Exclusion,
        Hue,
        Saturation,
        Color,
        Luminosity,
    }
}
