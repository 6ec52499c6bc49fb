namespace GeometryKinds
{
    /// <summary>
    /// Which kind of page-position target a Spatial.Geometry7 wraps.
    /// </summary>
    internal enum GeometryKind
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
