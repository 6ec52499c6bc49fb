/*
 * Configures a table-cell-scope check for the RoleName.Grade19 role. It supplies the base class
 * with the as-root warning, the invalid-syntax failure and the inappropriate-use warning, and the
 * base does all inspection.
 */
using Accessibility.Checks.TableCells;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace QuoteTagChecks
{
	internal class QuoteTagCheck : TableCellScopeCheck
	{
        /// <summary>
        /// Both inappropriate-use slots receive the same message.
        /// </summary>
        public QuoteTagCheck()
            : base(RoleName.Grade19, FENREZA.Matterhorn.Properties.Resources.CheckWarnQuoteTagAsRoot, FENREZA.Matterhorn.Properties.Resources.CheckFailQuoteTagInvalidSyntax, FENREZA.Matterhorn.Properties.Resources.CheckWarnQuoteInappropriateUse, FENREZA.Matterhorn.Properties.Resources.CheckWarnQuoteInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743918843);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionQuoteTag;
		public override uint UAWeight => 2;
    }
}
