namespace StructureTagFilters
{
    /// <summary>
    /// Matches displayable nodes with resources that report a colour.
    /// </summary>
    internal class StructureTagFilter : Filtering.IFilterMatcher
    {
        public bool Matches(Model.ContentNode a)
        {
            return a.HasResources() && a.AsDisplayable().HasColor();
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new StructureTagFilter();
        }

        public StructureTagFilter()
        {
        }
    }
}
