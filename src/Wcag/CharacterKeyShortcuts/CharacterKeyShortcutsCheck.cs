/*
 * Declares the WCAG character key shortcuts aggregate, which registers no children. It only
 * supplies its lookup-based Id and its resource caption.
 */
using AggregateChecks;
using Properties = FENREZA.Matterhorn.Properties;

namespace Wcag.CharacterKeyShortcuts
{
	internal class CharacterKeyShortcutsCheck : AggregateCheck
	{
		public override string Id
		{
			get { return ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610918766); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2CharacterKeyShortcuts; }
		}

		public CharacterKeyShortcutsCheck()
			: base()
		{
		}
	}
}
