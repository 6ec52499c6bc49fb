using App.Composites;
using Filtering;
using Model;
using Xunit;

namespace Tests.Content;

public class CompositeMatcherResetTests
{
    // Matches the first node it is asked about and no later one, until reset.
    class FirstNodeOnly : IFilterMatcher
    {
        bool seen;

        public bool Matches(ContentNode node)
        {
            bool first = !seen;
            seen = true;
            return first;
        }

        public IFilterMatcher Reset() => new FirstNodeOnly();
    }

    // A reset "any of" composite starts a new pass: its inner matchers are the reset ones.
    [Fact]
    public void ResetCompositeHoldsResetInnerMatchers()
    {
        IFilterMatcher composite = new PageComposite(new FirstNodeOnly(), new FirstNodeOnly());
        Assert.True(composite.Matches(null));
        Assert.True(composite.Matches(null));
        Assert.False(composite.Matches(null));

        IFilterMatcher fresh = composite.Reset();
        Assert.True(fresh.Matches(null));
        Assert.True(fresh.Matches(null));
        Assert.False(fresh.Matches(null));
    }
}
