/*
 * Check group that adds no children; Id is its class name, and Caption is the WCAG 2 link-purpose
 * resource.
 */
using AggregateChecks;

namespace Wcag.LinkPurpose
{
    internal class LinkPurposeCheck : AggregateCheck
    {
        public override string Id => nameof(LinkPurposeCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2LinkPurposeInContext;

        public LinkPurposeCheck()
        {
        }
    }
}
