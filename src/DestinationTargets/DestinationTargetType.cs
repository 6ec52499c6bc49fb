namespace DestinationTargets
{
    /// <summary>
    /// What a destination target holds: a string destination, an explicit destination, or a
    /// named destination.
    /// </summary>
    internal enum DestinationTargetType
    {
        String,
        Explicit,
        Named
    }
}
