using Accessibility.Checks.AllowedRoles;
using PdfLib.Matterhorn.Properties;
using Roles;

namespace PTagChecks
{
	/// <summary>
	/// All checking comes from AllowedRoleCheck. This class only supplies the Id, caption and
	/// weight 2.
	/// </summary>
	internal class PTagCheck : AllowedRoleCheck
    {
        public PTagCheck()
            : base(RoleName.Grade07, PdfLib.Matterhorn.Properties.Resources.CheckWarnPTagAsRoot, PdfLib.Matterhorn.Properties.Resources.CheckFailPTagInvalidSyntax, PdfLib.Matterhorn.Properties.Resources.CheckWarnPInappropriateUse, PdfLib.Matterhorn.Properties.Resources.CheckWarnPInappropriateUse, RoleName.Grade15, RoleName.Grade14, RoleName.Grade11)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 629959280);
        public override string Caption => PdfLib.Matterhorn.Properties.Resources.CheckCaptionPTag;
		public override uint UAWeight => 2;
    }
}
