/*
 * Matches nodes that have resources and whose displayable form reports text. It keeps no state, so
 * Reset returns a new instance.
 */
namespace ElementPropertyFilters
{
    internal class ElementPropertyFilter : Filtering.IFilterMatcher
    {
        public bool Matches(Model.ContentNode a)
        {
            return a.HasResources() && a.AsDisplayable().HasText();
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new ElementPropertyFilter();
        }

        public ElementPropertyFilter()
        {
        }
    }
}
