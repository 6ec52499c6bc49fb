namespace App.Pdf.Graphics
{
    /// <summary>
    /// A rendering intent. The values follow ColorRendering.RenderingIntent one to one, so the
    /// two are cast into each other.
    /// </summary>
    internal enum RenderingIntentKind
    {
        Relative = 0,
        Absolute = 1,
        Saturation = 2,
        Perceptual = 3,
    }
}
