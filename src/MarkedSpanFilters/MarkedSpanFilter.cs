/*
 * Matches nodes that have children and are marked-content containers, and AsContainer runs only
 * after HasChildren passes. Reset returns a fresh instance.
 */
namespace MarkedSpanFilters
{
    internal class MarkedSpanFilter : Filtering.IFilterMatcher
    {
        public bool Matches(Model.ContentNode a)
        {
            return a.HasChildren() && a.AsContainer().IsMarkedContent;
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new MarkedSpanFilter();
        }

        public MarkedSpanFilter()
        {
        }
    }
}
