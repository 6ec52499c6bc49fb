namespace DestinationTargets
{
    /// <summary>
    /// What an element of a shape holds: raw binary data, a geometry, or a proxy to another
    /// element.
    /// </summary>
    internal enum DestinationTargetType
    {
        String,
        Explicit,
        Named
    }
}
