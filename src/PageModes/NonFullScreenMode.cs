namespace PageModes
{
    /// <summary>
    /// The viewer preference for the page mode on leaving full-screen mode.
    /// </summary>
    internal enum NonFullScreenMode
    {
        UseNone,
        UseOutlines,
        UseThumbs,
        UseOC,
        UseAttachments
    }
}
