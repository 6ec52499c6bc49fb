/*
 * Matches nodes that have resources and whose displayable form reports a structure element. It
 * keeps no state, so Reset returns a new instance.
 */
namespace ElementKindFilters
{
    internal class ElementKindFilter : Filtering.IFilterMatcher
    {
        public bool Matches(Model.ContentNode a)
        {
            return a.HasResources() && a.AsDisplayable().HasStructureElement();
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new ElementKindFilter();
        }

        public ElementKindFilter()
        {
        }
    }
}
