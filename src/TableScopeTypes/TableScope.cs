namespace TableScopeTypes
{
    /// <summary>
    /// Scope of a table header cell (table attribute Scope); None stands for an absent entry. The
    /// structure view spells None as ColumnGroup and Row as row.
    /// </summary>
    internal enum TableScope
    {
        None,
        Column,
        Row,
        Both,
        ColumnGroup = None,
        row = Row
    }
}
