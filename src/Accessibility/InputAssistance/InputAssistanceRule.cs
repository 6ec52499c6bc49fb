/*
 * Groups four input-assistance check descriptors under one rule id and caption, passing each the
 * same check registry; the collection has no logic of its own beyond returning that id and
 * caption.
 */
using CaptionChecks.Prevention;
using CaptionChecks.Suggestion;

namespace Accessibility.InputAssistance
{
    class InputAssistanceRule : RecordCollection
    {
        public InputAssistanceRule(CheckRegistry pAc)
        {
            AddRule(new ErrorIdentificationCheckDescriptor(pAc));
            AddRule(new LabelsOrInstructionsCheckDescriptor(pAc));
            AddRule(new ErrorSuggestionCheckDescriptor(pAc));
            AddRule(new ErrorPreventionCheckDescriptor(pAc));
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0016";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2InputAssistance;
        }

    }
}
