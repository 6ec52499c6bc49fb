/*
 * Joins filter matchers with logical AND: a node matches only when every held matcher matches, and
 * checking stops at the first failure. Reset returns a new composite built from each matcher's own
 * Reset result, in the same order.
 */
using System.Collections.Generic;

namespace CompositeSpecifications
{
    internal class CompositeSpecification : Filtering.IFilterMatcher
    {
    	public CompositeSpecification(ICollection<Filtering.IFilterMatcher> matchers)
    	{
    		// Stores the caller's collection by reference, so later changes to it change what
    		// matches.
    		this.matchers = matchers;
    	}

    	public CompositeSpecification(Filtering.IFilterMatcher first, Filtering.IFilterMatcher second)
    	{
    		this.matchers = new LinkedList<Filtering.IFilterMatcher>();
    		this.matchers.Add(first);
    		this.matchers.Add(second);
    	}

    	public bool Matches(Model.ContentNode node)
    	{
    		// An empty collection yields true.
    		foreach (Filtering.IFilterMatcher matcher in this.matchers)
    		{
    			if (!matcher.Matches(node))
    			{
    				return false;
    			}
    		}
    		return true;
    	}

    	public Filtering.IFilterMatcher Reset()
    	{
    		Filtering.IFilterMatcher[] array = new Filtering.IFilterMatcher[this.matchers.Count];
    		int num = 0;
    		foreach (Filtering.IFilterMatcher matcher in this.matchers)
    		{
    			array[num] = matcher.Reset();
    			num++;
    		}
    		return new CompositeSpecification(array);
    	}

    	private readonly ICollection<Filtering.IFilterMatcher> matchers;
    }
}
