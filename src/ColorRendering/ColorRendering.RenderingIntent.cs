namespace ColorRendering
{
    /// <summary>
    /// Values 0 to 3 are ordered as shown; keep them stable.
    /// </summary>
    internal enum RenderingIntent
    {
        /// <summary>Colors that are out of gamut are mapped to the nearest possible in-gamut color.  White points are ignored.</summary>
        RelativeColorimetric = 0,

        /// <summary>Reproduces the color absolutely, including the white point.</summary>
        AbsoluteColorimetric = 1,

        /// <summary>Maps the fully saturated input colors to the reproduction medium's fully saturated colors.</summary>
        Saturation = 2,

        /// <summary>Maps the full gamut of input colors to fit in the gamut of the output medium.</summary>
        Perceptual = 3,
    }
}
