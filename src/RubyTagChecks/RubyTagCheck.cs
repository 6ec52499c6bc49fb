using Accessibility.Checks.TableCells;
using PdfLib.Matterhorn.Properties;
using Roles;

namespace RubyTagChecks
{
	/// <summary>
	/// Behaviour is inherited from TableCellScopeCheck. Only the identity, caption and weight 2 are
	/// set here.
	/// </summary>
	internal class RubyTagCheck : TableCellScopeCheck
	{
        public RubyTagCheck()
            : base(RoleName.Grade26, PdfLib.Matterhorn.Properties.Resources.CheckWarnRubyTagAsRoot, PdfLib.Matterhorn.Properties.Resources.CheckFailRubyTagInvalidSyntax, PdfLib.Matterhorn.Properties.Resources.CheckWarnRubyInappropriateUse, PdfLib.Matterhorn.Properties.Resources.CheckWarnRubyInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311267752);
        public override string Caption => PdfLib.Matterhorn.Properties.Resources.CheckCaptionRubyTag;
		public override uint UAWeight => 2;
    }
}
