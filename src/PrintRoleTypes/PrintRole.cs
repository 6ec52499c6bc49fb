namespace PrintRoleTypes
{
    /// <summary>
    /// PrintField attribute Role. The structure view spells the values caption, footer, header
    /// and label, in the same order.
    /// </summary>
    internal enum PrintRole
    {
        RadioButton,
        CheckBox,
        PushButton,
        TextValue,
        caption = RadioButton,
        footer = CheckBox,
        header = PushButton,
        label = TextValue
    }
}
