namespace BlockAlignTypes
{
    /// <summary>
    /// Layout attribute BlockAlign. The structure view spells the values before, middle, After
    /// and justify.
    /// </summary>
    internal enum BlockAlignment
    {
        BlockAlignBefore,
        BlockAlignMiddle,
        BlockAlignAfter,
        BlockAlignJustify,
        before = BlockAlignBefore,
        middle = BlockAlignMiddle,
        After = BlockAlignAfter,
        justify = BlockAlignJustify
    }
}
