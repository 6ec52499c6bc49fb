/*
 * Inverts another matcher, so a node matches exactly when the wrapped matcher rejects it. Reset
 * also resets the wrapped matcher and wraps the result, so both start over together.
 */
using Model;

namespace NegatedFilters
{
    internal class NegatedFilter : Filtering.IFilterMatcher
    {
        private readonly Filtering.IFilterMatcher inner;

        public NegatedFilter(Filtering.IFilterMatcher a)
        {
            this.inner = a;
        }

        public bool Matches(ContentNode a)
        {
            return !this.inner.Matches(a);
        }

        public Filtering.IFilterMatcher Reset()
        {
            return new NegatedFilter(this.inner.Reset());
        }
    }
}
