/*
 * Configures a table-cell-scope check for RoleName.Grade26, the role that the RB, RT and RP rules
 * name as parent. The base class receives this check's warning and failure messages.
 */
using Accessibility.Checks.TableCells;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace RubyTagChecks
{
	internal class RubyTagCheck : TableCellScopeCheck
	{
        /// <summary>
        /// Both inappropriate-use arguments carry the same message.
        /// </summary>
        public RubyTagCheck()
            : base(RoleName.Grade26, FENREZA.Matterhorn.Properties.Resources.CheckWarnRubyTagAsRoot, FENREZA.Matterhorn.Properties.Resources.CheckFailRubyTagInvalidSyntax, FENREZA.Matterhorn.Properties.Resources.CheckWarnRubyInappropriateUse, FENREZA.Matterhorn.Properties.Resources.CheckWarnRubyInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311267752);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionRubyTag;
		public override uint UAWeight => 2;
    }
}
