/*
 * Check group that adds no children; Id is the class name, and Caption is the WCAG 2 parsing
 * resource.
 */
using AggregateChecks;

namespace Wcag.Parsing
{
    internal class PARSING : AggregateCheck
    {
        public override string Id => nameof(PARSING);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Parsing;

        public PARSING()
        {
        }
    }
}
