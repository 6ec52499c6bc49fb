namespace DestinationTargets
{
    /// <summary>
    /// Which destination type a DestinationTargets.ExplicitTarget wraps.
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
