namespace PrintFieldTypes
{
    /// <summary>
    /// PrintField attribute Checked. The structure view spells the values auto, none and required,
    /// in the same order.
    /// </summary>
    internal enum CategoryKind
    {
        On,
        Off,
        Neutral,
        auto = On,
        none = Off,
        required = Neutral
    }
}
