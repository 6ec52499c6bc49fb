/*
 * Tests a content node for a match; Reset returns an IFilterMatcher for further use.
 */
using Model;

namespace Filtering
{
	internal interface IFilterMatcher
	{
		bool Matches(ContentNode docStructElem);

		IFilterMatcher Reset();
	}
}
