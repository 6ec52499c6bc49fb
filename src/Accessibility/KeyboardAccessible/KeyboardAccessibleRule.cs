/*
 * Groups three keyboard-related check descriptors, each built with the same check registry, under
 * one rule id and caption; the collection itself only reports that id and caption.
 */
namespace Accessibility.KeyboardAccessible
{
    class KeyboardAccessibleRule : RecordCollection
    {
        public KeyboardAccessibleRule(CheckRegistry pAc)
        {
            AddRule(new KeyboardCheckDescriptor(pAc));
            AddRule(new NoKeyboardTrapCheckDescriptor(pAc));
            AddRule(new CharacterKeyShortcutsCheckDescriptor(pAc));
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0017";
        }

        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckSetCaptionWCAG2KeyboardAccessible;
        }

    }
}
