using FENREZA.Matterhorn.Properties;
using TagCheckGroup;

namespace Accessibility.Checks.THTag
{
    /// <summary>
    /// Parent rules are inherited from TagConstraintRule; only identity and weight are set here.
    /// </summary>
    internal class THTagCheck : TagConstraintRule
    {
        public override string Id { get => ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453711048); }
        public override string Caption { get => Resources.CheckCaptionTHTag; }
        public override uint UAWeight { get => 2; }
    }
}
