namespace TextAlignTypes
{
    /// <summary>
    /// Layout attribute TextAlign. The structure view spells the values start, center, end and
    /// justify.
    /// </summary>
    internal enum TextAlignment
    {
        TextAlignLeft,
        TextAlignCenter,
        TextAlignRight,
        TextAlignJustify,
        start = TextAlignLeft,
        center = TextAlignCenter,
        end = TextAlignRight,
        justify = TextAlignJustify
    }
}
