/*
 * Aggregate check that adds no sub-checks; it supplies only a class-name Id and a resource-string
 * Caption.
 */
using AggregateChecks;

namespace Wcag.TextSpacing
{
    internal class TextSpacingCheck : AggregateCheck
    {
        public override string Id => nameof(TextSpacingCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2TextSpacing;

        public TextSpacingCheck()
        {
        }
    }
}
