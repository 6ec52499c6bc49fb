namespace DestinationTargets
{
    /// <summary>
    /// Which kind of page-position target a DestinationTargets.ExplicitTarget wraps.
    /// </summary>
    internal enum ExplicitTargetKind
    {
        Point,
        Point3D,
        Point4D,
        Line,
        MultiLine,
        Polygon,
        Curve,
        Collection
    }
}
