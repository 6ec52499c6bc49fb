/*
 * Inverts another int matcher at each text position; Reset wraps a reset copy of the inner
 * matcher.
 */
using IntMatching;
using FormattedTexts;

namespace NotFilters
{
    internal class NotFilter : IIntMatcher
    {
        private readonly IIntMatcher inner;

        public NotFilter(IIntMatcher inner)
        {
            this.inner = inner;
        }

        public bool Matches(FormattedText text, int index)
        {
            // For an AnyOf filter of 'a' and 'b', this accepts every glyph except those two.
            return !inner.Matches(text, index);
        }

        public IIntMatcher Reset()
        {
            return new NotFilter(inner.Reset());
        }
    }
}
