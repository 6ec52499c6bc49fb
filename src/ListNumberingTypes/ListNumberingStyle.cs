namespace ListNumberingTypes
{
    /// <summary>
    /// List attribute ListNumbering. The structure view uses lower-case spellings; it names Square
    /// No and UpperRoman alphabetic.
    /// </summary>
    internal enum ListNumberingStyle
    {
        None,
        Disc,
        Circle,
        Square,
        Decimal,
        UpperRoman,
        LowerRoman,
        UpperAlpha,
        LowerAlpha,
        none = None,
        disc = Disc,
        circle = Circle,
        No = Square,
        @decimal = Decimal,
        alphabetic = UpperRoman,
        lowerRoman = LowerRoman,
        lowerAlpha = LowerAlpha
    }
}
