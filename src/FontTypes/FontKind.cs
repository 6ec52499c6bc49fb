namespace FontTypes
{
    /// <summary>
    /// The kind of a simple font's program; a composite font reports None.
    /// </summary>
    internal enum FontKind
    {
        None,
        Type1,
        Type3
    }
}
