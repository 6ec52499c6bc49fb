namespace FormulaAltTextCheck
{
    /// <summary>
    /// The Id base of the alternate-text checks on illustrations; the formula check is numbered
    /// under it.
    /// </summary>
    static class CheckFigureWithAltText
    {
        internal const string BaseId = nameof(CheckFigureWithAltText);
    }
}
