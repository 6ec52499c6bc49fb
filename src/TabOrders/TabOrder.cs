namespace TabOrders
{
    /// <summary>
    /// A page's Tabs entry: the order in which its annotations are visited (row, column, structure,
    /// annotations array, widgets), or None when the entry is absent.
    /// </summary>
    internal enum TabOrder
    {
        None,
        Row,
        Column,
        Structure,
        Annotations,
        Widgets
    }
}
