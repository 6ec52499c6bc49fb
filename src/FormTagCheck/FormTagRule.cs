using FENREZA.Matterhorn.Properties;
using Accessibility.Checks.TableCells;

namespace FormTagCheck
{
    /// <summary>
    /// The tag role and placement rules live in TableCellScopeCheck; this only gives the id and
    /// weight.
    /// </summary>
    internal class FormTagRule : TableCellScopeCheck
    {
        public override string Id => TagBaseId + "-1";

        public override string Caption => Resources.CheckCaptionFormTag;

        public override uint UAWeight => 2;
    }
}
