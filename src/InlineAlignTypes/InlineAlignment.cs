namespace InlineAlignTypes
{
    /// <summary>
    /// Layout attribute InlineAlign. The structure view spells the values before, middle and
    /// After.
    /// </summary>
    internal enum InlineAlignment
    {
        InlineAlignBefore,
        InlineAlignMiddle,
        InlineAlignAfter,
        before = InlineAlignBefore,
        middle = InlineAlignMiddle,
        After = InlineAlignAfter
    }
}
