using AggregateChecks;
using Wcag.EnoughTime;
using Wcag.InputModalities;
using Wcag.KeyboardAccessible;
using Wcag.Navigable;
using Wcag.SeizuresAndPhysicalReactions;

namespace Wcag.Operable
{
    /// <summary>
    /// Groups the five guidelines of the Operable principle, in the order of their numbers.
    /// </summary>
    internal class OperableCheck : AggregateCheck
    {
        public OperableCheck()
        {
            Add2(new KeyboardAccessibleCheckSet());
            Add2(new EnoughTimeCheck());
            Add2(new SeizuresAndPhysicalReactionsCheck());
            Add2(new NavigableCheck());
            Add2(new InputModalitiesCheckSet());
        }

        public override string Id => nameof(OperableCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Operable;
    }
}
