using AggregateChecks;
using Wcag.ConsistentIdentification;
using Wcag.ConsistentNavigation;
using Wcag.OnFocus;
using Wcag.OnInput;

namespace Wcag.Understandable
{
    /// <summary>
    /// Groups the four criteria of the Predictable guideline, in the order of their numbers.
    /// </summary>
    internal class UnderstandableSubCheckOne : AggregateCheck
    {
        public UnderstandableSubCheckOne()
        {
            Add2(new OnFocusCheck());
            Add2(new OnInputCheck());
            Add2(new ConsistentNavigationCheck());
            Add2(new ConsistentIdentificationCheck());
        }

        public override string Id => nameof(UnderstandableSubCheckOne);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Predictable;
    }
}
