/*
 * Empty check group. Its Id comes from nameof on the class, and its Caption is the WCAG 2
 * labels-or-instructions resource string.
 */
using AggregateChecks;

namespace Wcag.LabelsOrInstructions
{
    internal class LabelsOrInstructionsCheck : AggregateCheck
    {
        public override string Id => nameof(LabelsOrInstructionsCheck);

        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2LabelsOrInstructions;

        public LabelsOrInstructionsCheck()
        {
        }
    }
}
