/*
 * Matches nodes that have resources and whose displayable form reports shading. It keeps no state,
 * so Reset returns a new instance.
 */
namespace AttributeFilters
{
    internal class SpecialElementFilter : Filtering.IFilterMatcher
    {
        public bool Matches(Model.ContentNode a)
        {
            return a.HasResources() && a.AsDisplayable().HasShading();
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new SpecialElementFilter();
        }

        public SpecialElementFilter()
        {
        }
    }
}
