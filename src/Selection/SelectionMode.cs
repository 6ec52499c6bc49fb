namespace Selection
{
    /// <summary>
    /// How a selection frame picks content: every node it meets, only nodes wholly inside it,
    /// or nodes that overlap it significantly. The callers spell the same three values in
    /// several ways; each spelling is kept as an alias.
    /// </summary>
    internal enum SelectionMode
    {
        All = 0,
        Contained = 1,
        Overlapping = 2,
        Any = All,
        Shrink = All,
        Inside = Contained,
        Auto = Contained,
        Contain = Contained,
        Intersecting = Overlapping,
        Element = Overlapping,
        Overlap = Overlapping,
    }
}
