/*
 * Declares a rule collection with no children: the constructor leaves the registry unused, and
 * only an id and caption are returned.
 */
namespace Accessibility.OnInput
{
    class OnInputRule : RecordCollection
    {
        public OnInputRule(CheckRegistry pAc)
        {
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0003";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2OnInput;
        }
    }
}
