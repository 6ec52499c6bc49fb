using Accessibility.Checks.AllowedRoles;
using PdfLib.Matterhorn.Properties;

namespace PTagChecks
{
	/// <summary>
	/// All checking comes from AllowedRoleCheck. This class only supplies the Id, caption and
	/// weight 2.
	/// </summary>
	internal class PTagCheck : AllowedRoleCheck
    {
        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 629959280);
        public override string Caption => PdfLib.Matterhorn.Properties.Resources.CheckCaptionPTag;
		public override uint UAWeight => 2;
    }
}
