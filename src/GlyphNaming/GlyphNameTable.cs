namespace GlyphNaming
{
    /// <summary>
    /// The glyph names a subset keeps. TrueTypeSubsetter only holds one for its callers; no
    /// member of it is read.
    /// </summary>
    internal class GlyphNameTable
    {
    }
}
