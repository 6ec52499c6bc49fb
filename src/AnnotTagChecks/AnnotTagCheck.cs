using FENREZA.Matterhorn.Properties;

namespace AnnotTagChecks;

/// <summary>
/// Checks the use of the "Annot" tag.
/// </summary>
internal class AnnotTagCheck : Accessibility.Checks.TableCells.TableCellScopeCheck
{
    /// <summary>
    /// The tag check logic is inherited from TableCellScopeCheck. Only identity and weight are
    /// given here.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215276);

    public override string Caption => Resources.CheckCaptionAnnotTag;

    public override uint UAWeight => 2;
}
