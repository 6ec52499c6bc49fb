namespace Metadata
{
    /// <summary>
    /// The operators of a compact font's Top and Private DICTs. Each value is the operator's code:
    /// a one-byte operator is its byte b0; a two-byte operator (12 b1) is 0x0C00 + b1.
    /// </summary>
    internal enum DictOperator
    {
        Version = 0,
        Notice = 1,
        FullName = 2,
        FamilyName = 3,
        Weight = 4,
        FontBBox = 5,
        BlueValues = 6,
        OtherBlues = 7,
        FamilyBlues = 8,
        FamilyOtherBlues = 9,
        StdHW = 10,
        StdVW = 11,
        UniqueId = 13,
        Xuid = 14,
        Charset = 15,
        Encoding = 16,
        CharStrings = 17,
        Private = 18,
        Subrs = 19,
        DefaultWidthX = 20,
        NominalWidthX = 21,

        Copyright = 0x0C00,
        IsFixedPitch = 0x0C01,
        ItalicAngle = 0x0C02,
        UnderlinePosition = 0x0C03,
        UnderlineThickness = 0x0C04,
        PaintType = 0x0C05,
        CharstringType = 0x0C06,
        FontMatrix = 0x0C07,
        StrokeWidth = 0x0C08,
        BlueScale = 0x0C09,
        BlueShift = 0x0C0A,
        BlueFuzz = 0x0C0B,
        StemSnapH = 0x0C0C,
        StemSnapV = 0x0C0D,
        ForceBold = 0x0C0E,
        LanguageGroup = 0x0C11,
        ExpansionFactor = 0x0C12,
        InitialRandomSeed = 0x0C13,
        SyntheticBase = 0x0C14,
        PostScript = 0x0C15,
        BaseFontName = 0x0C16,
        BaseFontBlend = 0x0C17,
        Ros = 0x0C1E,
        CidFontVersion = 0x0C1F,
        CidFontRevision = 0x0C20,
        CidFontType = 0x0C21,
        CidCount = 0x0C22,
        UidBase = 0x0C23,
        FDArray = 0x0C24,
        FDSelect = 0x0C25,
        FontName = 0x0C26
    }
}
