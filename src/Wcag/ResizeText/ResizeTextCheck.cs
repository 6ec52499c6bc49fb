/*
 * Aggregate check that adds no sub-checks; it supplies only a class-name Id and a resource-string
 * Caption.
 */
using AggregateChecks;

namespace Wcag.ResizeText
{
    internal class ResizeTextCheck : AggregateCheck
    {
        public override string Id => nameof(ResizeTextCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2ResizeText;

        public ResizeTextCheck()
        {
        }
    }
}
