/*
 * Check group with no child checks; Id is the class name, and Caption is the WCAG 2 label-in-name
 * resource.
 */
using AggregateChecks;

namespace Wcag.LabelInName
{
    internal class LabelInNameCheck : AggregateCheck
    {
        public override string Id => nameof(LabelInNameCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2LabelInName;

        public LabelInNameCheck()
        {
        }
    }
}
