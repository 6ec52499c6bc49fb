/*
 * Matches nodes that have resources and whose displayable form reports a path. It keeps no state,
 * so Reset returns a new instance.
 */
namespace ChildElementFilters
{
    internal class ChildElementFilter : Filtering.IFilterMatcher
    {
        public bool Matches(Model.ContentNode a)
        {
            return a.HasResources() && a.AsDisplayable().HasPath();
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new ChildElementFilter();
        }

        public ChildElementFilter()
        {
        }
    }
}
