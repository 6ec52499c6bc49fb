/*
 * Aggregate check that adds no sub-checks; it supplies only a class-name Id and a resource-string
 * Caption.
 */
using AggregateChecks;

namespace Wcag.UseOfColor
{
    internal class UseOfColorCheck : AggregateCheck
    {
        public override string Id => nameof(UseOfColorCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2UseOfColor;

        public UseOfColorCheck()
        {
        }
    }
}
