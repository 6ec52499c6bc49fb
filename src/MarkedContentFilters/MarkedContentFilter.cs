/*
 * Matches any node for which HasChildren is true. It keeps no state, so Reset returns a new
 * instance.
 */
namespace MarkedContentFilters
{
    internal class MarkedContentFilter : Filtering.IFilterMatcher
    {
        public bool Matches(Model.ContentNode a)
        {
            return a.HasChildren();
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new MarkedContentFilter();
        }

        public MarkedContentFilter()
        {
        }
    }
}
