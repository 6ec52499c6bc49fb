namespace MeasureModes
{
    /// <summary>
    /// Which metrics size a text's boxes: with EmbeddedMetrics the ascent and descent come from
    /// the embedded font program where it has them, otherwise from the font's box.
    /// </summary>
    internal enum MeasureMode
    {
        EmbeddedMetrics,
    }
}
