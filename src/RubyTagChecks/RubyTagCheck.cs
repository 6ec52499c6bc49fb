using Accessibility.Checks.TableCells;
using PdfLib.Matterhorn.Properties;

namespace RubyTagChecks
{
	/// <summary>
	/// Behaviour is inherited from TableCellScopeCheck. Only the identity, caption and weight 2 are
	/// set here.
	/// </summary>
	internal class RubyTagCheck : TableCellScopeCheck
	{
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311267752);
        public override string Caption => PdfLib.Matterhorn.Properties.Resources.CheckCaptionRubyTag;
		public override uint UAWeight => 2;
    }
}
