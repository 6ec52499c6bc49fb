/*
 * Configures a table-cell-scope check for the RoleName.Grade21 role. It gives the base its as-root
 * warning, invalid-syntax failure and inappropriate-use warning, and the base class performs the
 * element inspection.
 */
using Accessibility.Checks.TableCells;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace ReferenceTagChecks
{
	internal class ReferenceTagCheck : TableCellScopeCheck
	{
        /// <summary>
        /// The inappropriate-use message is passed for both usage slots.
        /// </summary>
        public ReferenceTagCheck()
            : base(RoleName.Grade21, FENREZA.Matterhorn.Properties.Resources.CheckWarnReferenceTagAsRoot, FENREZA.Matterhorn.Properties.Resources.CheckFailReferenceTagInvalidSyntax, FENREZA.Matterhorn.Properties.Resources.CheckWarnReferenceInappropriateUse, FENREZA.Matterhorn.Properties.Resources.CheckWarnReferenceInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814056991);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionReferenceTag;
		public override uint UAWeight => 2;
    }
}
