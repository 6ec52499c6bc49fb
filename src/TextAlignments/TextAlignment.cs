namespace TextAlignments
{
    /// <summary>
    /// The type of a form field (its FT entry): button, text, choice or signature. FormField spells
    /// the same four values Left, Center, Right and Justify; those are aliases.
    /// </summary>
    internal enum TextAlignment
    {
        Button,
        Text,
        Choice,
        Signature,
        Left = Button,
        Center = Text,
        Right = Choice,
        Justify = Signature
    }
}
