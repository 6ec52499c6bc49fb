namespace NodeTags
{
    /// <summary>
    /// The fill rule of a clipping path: nonzero winding (the default) or even-odd.
    /// </summary>
    internal enum NodeTag
    {
        NonZero = 0,
        EvenOdd = 1,
        Odd = EvenOdd,
    }
}
