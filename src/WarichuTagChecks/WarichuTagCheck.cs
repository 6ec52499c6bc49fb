/*
 * Declares the Warichu tag check as a TableCellScopeCheck for the Grade30 role with weight 2. The
 * scope logic comes from the base class, and this class supplies only its id, caption and
 * messages.
 */
using FENREZA.Matterhorn;
using Accessibility.Checks.TableCells;
using Properties = FENREZA.Matterhorn.Properties;
using Roles;

namespace WarichuTagChecks
{
    internal class WarichuTagCheck : TableCellScopeCheck
    {
        /// <summary>
        /// The messages go in this order: a warning for the tag as root, a failure for invalid
        /// syntax, then the inappropriate-use warning for both remaining slots.
        /// </summary>
        public WarichuTagCheck()
            : base(RoleName.Grade30, Properties.Resources.CheckWarnWarichuTagAsRoot, Properties.Resources.CheckFailWarichuTagInvalidSyntax, Properties.Resources.CheckWarnWarichuInappropriateUse, Properties.Resources.CheckWarnWarichuInappropriateUse)
        {
        }

        public override string Id
        {
            get { return "WarichuTag"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionWarichuTag; }
        }

        public override uint UAWeight
        {
            get { return 2; }
        }
    }
}
