namespace RubyAlignTypes
{
    /// <summary>
    /// Layout attribute RubyAlign. The structure view spells the values start, center, end,
    /// distributeLetter and distributeSpace.
    /// </summary>
    internal enum RubyAlignment
    {
        RubyAlignStart,
        RubyAlignCenter,
        RubyAlignEnd,
        RubyAlignJustify,
        RubyAlignDistributeSpace,
        start = RubyAlignStart,
        center = RubyAlignCenter,
        end = RubyAlignEnd,
        distributeLetter = RubyAlignJustify,
        distributeSpace = RubyAlignDistributeSpace
    }
}
