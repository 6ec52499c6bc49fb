namespace PageModes
{
    /// <summary>
    /// The page mode of the catalog: which panel, if any, a viewer shows when the document opens.
    /// </summary>
    internal enum PageModeKind
    {
        UseNone,
        UseOutlines,
        UseThumbs,
        FullScreen,
        UseOptionalContent,
        UseAttachments
    }
}
