namespace TextRendering
{
    /// <summary>
    /// A text rendering mode without its clipping part (the Tr operand modulo 4).
    /// </summary>
    internal enum Alignment
    {
        Fill = 0,
        Stroke = 1,
        FillThenStrokeText = 2,
        Invisible = 3,
        StrokeText = Stroke,
        NoTextRendering = Invisible,
    }
}
