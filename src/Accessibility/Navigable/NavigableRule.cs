/*
 * Groups seven navigation check descriptors, each built with the shared check registry and added
 * in the listed order, under one rule id and caption; the collection adds no handling beyond
 * returning them.
 */
using CaptionChecks.Focus;

namespace Accessibility.Navigable
{
    class NavigableRule : RecordCollection
    {
        public NavigableRule(CheckRegistry pAc)
        {
            AddRule(new BypassBlocksCheckDescriptor(pAc));
            AddRule(new PageTitledCheckDescriptor(pAc));
            AddRule(new FocusOrderCheckDescriptor(pAc));
            AddRule(new LinkPurposeCheckDescriptor(pAc));
            AddRule(new MultipleWaysCheckDescriptor(pAc));
            AddRule(new HeadingsAndLabelsCheckDescriptor(pAc));
            AddRule(new FocusVisibleCheckDescriptor(pAc));
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0002";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2Navigable;
        }


    }
}
