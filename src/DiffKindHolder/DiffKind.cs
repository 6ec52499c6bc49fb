namespace DiffKindHolder
{
    /// <summary>
    /// How an item of one sequence relates to the other sequence it is compared with.
    /// </summary>
    internal enum DiffKind
    {
        Unchanged,
        Inserted,
        Deleted,
        Modified
    }
}
