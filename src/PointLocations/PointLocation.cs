namespace PointLocations
{
    /// <summary>
    /// Where a point lies against a convex polygon.
    /// </summary>
    internal enum PointLocation
    {
        Inside,
        Outside,
        OnBoundary
    }
}
