namespace WritingModeTypes
{
    /// <summary>
    /// Layout attribute WritingMode. The structure view spells the values LrTb, RlTb and TbRl.
    /// </summary>
    internal enum WritingMode
    {
        WritingModeLrTb,
        WritingModeRlTb,
        WritingModeTbRl,
        LrTb = WritingModeLrTb,
        RlTb = WritingModeRlTb,
        TbRl = WritingModeTbRl
    }
}
