namespace RubyPositionTypes
{
    /// <summary>
    /// Layout attribute RubyPosition. The structure view spells the values before, after, Warichu
    /// (inter-character) and inline.
    /// </summary>
    internal enum RubyPosition
    {
        RubyPositionBefore,
        RubyPositionAfter,
        RubyPositionInterCharacter,
        RubyPositionInline,
        before = RubyPositionBefore,
        after = RubyPositionAfter,
        Warichu = RubyPositionInterCharacter,
        inline = RubyPositionInline
    }
}
