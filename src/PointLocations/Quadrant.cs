namespace PointLocations
{
    /// <summary>
    /// The quarter of the plane, around the current hull point, that the gift-wrapping sweep
    /// searches; the sweep goes from First to Fourth, counter-clockwise.
    /// </summary>
    internal enum Quadrant
    {
        First,
        Second,
        Third,
        Fourth
    }
}
