namespace PageLayouts
{
    /// <summary>
    /// The page layout of the catalog: how a viewer arranges pages when the document opens.
    /// </summary>
    internal enum PageLayoutKind
    {
        SinglePage,
        OneColumn,
        TwoColumnLeft,
        TwoColumnRight,
        TwoPageLeft,
        TwoPageRight
    }
}
