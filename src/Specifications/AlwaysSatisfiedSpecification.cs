/*
 * Filter matcher that accepts every node; Reset returns a fresh instance, as it holds no state.
 */
namespace Specifications
{
    internal class AlwaysSatisfiedSpecification : Filtering.IFilterMatcher
    {
    	public bool Matches(Model.ContentNode node)
    	{
    		return true;
    	}

    	public Filtering.IFilterMatcher Reset()
    	{
    		return new AlwaysSatisfiedSpecification();
    	}

    	public AlwaysSatisfiedSpecification()
    	{
    	}
    }
}
