/*
 * Configures a table-cell-scope check for RoleName.Tester. It hands the base its as-root warning,
 * invalid-syntax failure and inappropriate-use warning, and the base does the inspection.
 */
using Accessibility.Checks.TableCells;
using FENREZA.Matterhorn.Properties;
using Roles;

namespace SpanTagChecks
{
	internal class SpanTagCheck : TableCellScopeCheck
	{
        /// <summary>
        /// Both inappropriate-use slots receive the same message.
        /// </summary>
        public SpanTagCheck()
            : base(RoleName.Tester, FENREZA.Matterhorn.Properties.Resources.CheckWarnSpanTagAsRoot, FENREZA.Matterhorn.Properties.Resources.CheckFailSpanTagInvalidSyntax, FENREZA.Matterhorn.Properties.Resources.CheckWarnSpanInappropriateUse, FENREZA.Matterhorn.Properties.Resources.CheckWarnSpanInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730449814);
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionSpanTag;
		public override uint UAWeight => 2;
    }
}
