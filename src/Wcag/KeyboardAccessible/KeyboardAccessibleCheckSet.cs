using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;
using Wcag.CharacterKeyShortcuts;
using Wcag.Keyboard;
using Wcag.NoKeyboardTrap;

namespace Wcag.KeyboardAccessible
{
	/// <summary>
	/// Groups three WCAG keyboard children, KEYBOARD, NoKeyboardTrapCheck and
	/// CharacterKeyShortcutsCheck, under one aggregate. They are added in that sequence.
	/// </summary>
	internal class KeyboardAccessibleCheckSet : AggregateCheck
	{
		public KeyboardAccessibleCheckSet()
			: base()
		{
			Add2(new KEYBOARD());
			Add2(new NoKeyboardTrapCheck());
			Add2(new CharacterKeyShortcutsCheck());
		}

		public override string Id
		{
			// All three operands are constants, so the chained XOR is folded into one key at
			// compile time.
			get { return ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882115537); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2KeyboardAccessible; }
		}
	}
}
