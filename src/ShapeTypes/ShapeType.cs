namespace ShapeTypes
{
    /// <summary>
    /// What an element of a shape holds: raw binary data, a geometry, or a proxy to another
    /// element.
    /// </summary>
    internal enum ShapeType
    {
        Binary,
        Geometry,
        Proxy
    }
}
