/*
 * Builds the Navigable guideline group: the constructor adds seven sub-check groups through Add2,
 * and Id and Caption name it by its class name and a resource caption.
 */
using AggregateChecks;
using Wcag.BypassBlocks;
using Wcag.FocusOrder;
using Wcag.FocusVisible;
using Wcag.HeadingsAndLabels;
using Wcag.LinkPurpose;
using Wcag.MultipleWays;
using Wcag.PageTitled;

namespace Wcag.Navigable
{
    /// <summary>
    /// Groups the seven navigation criteria, in the order of their numbers.
    /// </summary>
    internal class NavigableCheck : AggregateCheck
    {
        public NavigableCheck()
        {
            // PageTitledCheck, LinkPurposeCheck and MultipleWaysCheck add no sub-checks of their
            // own, so they sit here as empty groups.
            Add2(new BypassBlocksCheck());
            Add2(new PageTitledCheck());
            Add2(new FocusOrderCheck());
            Add2(new LinkPurposeCheck());
            Add2(new MultipleWaysCheck());
            Add2(new HeadingsAndLabelsCheck());
            Add2(new FocusVisibleCheck());
        }

        public override string Id => nameof(NavigableCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Navigable;
    }
}
