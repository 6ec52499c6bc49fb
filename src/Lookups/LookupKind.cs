namespace Lookups
{
    /// <summary>
    /// The lookup type of a glyph substitution lookup, as stored in the font.
    /// </summary>
    internal enum LookupKind : ushort
    {
        Single = 1,
        Multiple = 2,
        Alternate = 3,
        Ligature = 4,
        Context = 5,
        ChainingContext = 6,
        Extension = 7
    }
}
