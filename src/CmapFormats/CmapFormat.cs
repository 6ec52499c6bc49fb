namespace CmapFormats
{
    /// <summary>
    /// The kind of font program. An OpenType font is subset and written as a TrueType font
    /// program, so both names stand for the same value.
    /// </summary>
    internal enum CmapFormat
    {
        TrueType = 0,
        OpenType = TrueType
    }
}
