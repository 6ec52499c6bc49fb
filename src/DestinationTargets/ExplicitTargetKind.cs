namespace DestinationTargets
{
    /// <summary>
    /// Which kind of page-position target a DestinationTargets.ExplicitTarget wraps.
    /// </summary>
    internal enum ExplicitTargetKind
    {
        Fit,
        Xyz,
        FitR,
        FitH,
        FitV,
        FitB,
        FitBH,
        FitBV
    }
}
