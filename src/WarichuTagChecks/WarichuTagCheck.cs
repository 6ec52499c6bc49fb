using FENREZA.Matterhorn;
using Accessibility.Checks.TableCells;
using Properties = FENREZA.Matterhorn.Properties;

namespace WarichuTagChecks
{
    /// <summary>
    /// All checking logic comes from the table cell scope base; this type only supplies identity,
    /// caption and weight.
    /// </summary>
    internal class WarichuTagCheck : TableCellScopeCheck
    {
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
