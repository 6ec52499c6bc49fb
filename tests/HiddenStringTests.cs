using Xunit;

namespace Tests;

public class HiddenStringTests
{
    // Check ids and static tables are keyed by these placeholders: equal keys must give equal
    // strings, different keys and different accessors different ones.
    [Fact]
    public void PlaceholdersAreStablePerKeyAndDistinctAcrossKeysAndAccessors()
    {
        var keys = new[] { 0, 1, -1, 46518, int.MinValue };
        var seen = new System.Collections.Generic.HashSet<string>();
        foreach (var key in keys)
        {
            Assert.Equal(ResourceKeyProvider.StringLookup.GetMessage(key), ResourceKeyProvider.StringLookup.GetMessage(key));
            Assert.True(seen.Add(ResourceKeyProvider.StringLookup.GetMessage(key)));
            Assert.True(seen.Add(Runtime.StringDecoder.Decode(key)));
            Assert.True(seen.Add(pLomqavHpCYdmoXhf0yg.StringDecoder.hlPvHo85p95(key)));
            Assert.True(seen.Add(Localization.StringResources.iomkOb79isa(key)));
            Assert.True(seen.Add(Localization.StringResources.GetString(key)));
            Assert.True(seen.Add(Localization.StringResources.Get(key)));
        }
    }
}
