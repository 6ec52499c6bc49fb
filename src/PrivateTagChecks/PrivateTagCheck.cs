/*
 * Checks the RoleName.Grade06 elements handed over by the TagRoleCheck base. It resolves each one
 * through the role map and fails it when the resolved role name has invalid syntax.
 */
using System;
using TagRoleChecks;
using Tagging;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace PrivateTagChecks
{
	internal class PrivateTagCheck : TagRoleCheck
	{
		public PrivateTagCheck()
			: base(RoleName.Grade06)
		{
		}

		protected override void ReportElement(TaggedElement a)
		{
			TaggedElement role = TagUtilsWrapper.GetTaggedElement(a, PdfRoleMap);
			// An element that cannot be resolved through the role map counts as passed.
			if (role == null) { IncrementPassed(); return; }

			String roleName = TagUtilsWrapper.GetRoleName(role, PdfRoleMap);
			// A null role name ends the check without recording a pass or a failure.
			if (roleName == null)
            {
				return;
            }
			if ( TagUtilsWrapper.HasInvalidSyntax(roleName) )
			{
				FailOnStructureElement(a, Resources.CheckFailPrivateTagInvalidSyntax);
				return;
			}
			IncrementPassed();
		}


		public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483458495);
		public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionPrivateTag;
		public override uint UAWeight => 2;
    }
}
