namespace NFSu5J5M5hrsgswk5dr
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
