using Accessibility.Checks.TableCells;
using PdfLib.Matterhorn.Properties;
using Roles;

namespace ReferenceTagChecks
{
	/// <summary>
	/// Behaviour is inherited from TableCellScopeCheck. Only the identity, caption and weight 2 are
	/// set here.
	/// </summary>
	internal class ReferenceTagCheck : TableCellScopeCheck
	{
        public ReferenceTagCheck()
            : base(RoleName.Grade21, PdfLib.Matterhorn.Properties.Resources.CheckWarnReferenceTagAsRoot, PdfLib.Matterhorn.Properties.Resources.CheckFailReferenceTagInvalidSyntax, PdfLib.Matterhorn.Properties.Resources.CheckWarnReferenceInappropriateUse, PdfLib.Matterhorn.Properties.Resources.CheckWarnReferenceInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814056991);
        public override string Caption => PdfLib.Matterhorn.Properties.Resources.CheckCaptionReferenceTag;
		public override uint UAWeight => 2;
    }
}
