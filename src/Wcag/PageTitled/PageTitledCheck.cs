/*
 * Check group with no child checks; Id comes from nameof, and Caption is the WCAG 2 page-titled
 * resource.
 */
using AggregateChecks;

namespace Wcag.PageTitled
{
    internal class PageTitledCheck : AggregateCheck
    {
        public override string Id => nameof(PageTitledCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2PageTitled;

        public PageTitledCheck()
        {
        }
    }
}
