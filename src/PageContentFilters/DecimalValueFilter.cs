/*
 * Matches path-bearing displayable nodes whose color state's text runs include a number with the
 * same Decimal as the value given at construction. Nodes without resources never match, and Reset
 * builds a new filter with the same value.
 */
using System.Linq;

namespace PageContentFilters
{
    internal class DecimalValueFilter : Filtering.IFilterMatcher
    {
        private readonly Primitives.ByteNumber value;

        public DecimalValueFilter(Primitives.ByteNumber a)
        {
            this.value = a;
        }

        public bool Matches(Model.ContentNode a) {
            if (a.HasResources())
            {
                Elements2.ShapeBase shape = a.AsDisplayable();
                // Any stops at the first run with an equal Decimal, and an empty run list gives
                // false.
                return shape.HasPath() && shape.GetColorState().Text.Runs.Any(HasSameDecimal);
            }
            return false;
        }

        public Filtering.IFilterMatcher Reset() {
            return new DecimalValueFilter(this.value);
        }

        private bool HasSameDecimal(Primitives.ByteNumber a) {
            return a.Decimal == this.value.Decimal;
        }
    }
}
