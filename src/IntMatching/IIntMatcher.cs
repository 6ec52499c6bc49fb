/*
 * Tests a FormattedText together with a struct-parents integer; Reset returns a matcher for
 * further use.
 */
using FormattedTexts;

namespace IntMatching
{
	internal interface IIntMatcher
	{
		bool Matches(FormattedText structElem, int structParentsValue);

		IIntMatcher Reset();
	}
}
