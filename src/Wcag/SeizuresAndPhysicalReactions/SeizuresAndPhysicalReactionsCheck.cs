/*
 * Aggregate check whose only child is ThreeFlashesCheck, itself an aggregate that adds no
 * sub-checks; its Id is the class name and its Caption comes from resources.
 */
using AggregateChecks;
using Wcag.ThreeFlashes;

namespace Wcag.SeizuresAndPhysicalReactions
{
    internal class SeizuresAndPhysicalReactionsCheck : AggregateCheck
    {
        public SeizuresAndPhysicalReactionsCheck()
        {
            Add2(new ThreeFlashesCheck());
        }

        public override string Id => nameof(SeizuresAndPhysicalReactionsCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2SeizuresAndPhysicalReactions;
    }
}
