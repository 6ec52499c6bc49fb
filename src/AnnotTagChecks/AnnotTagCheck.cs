/*
 * Checks elements of one role by passing that role and four report messages to the table-cell
 * scope base check; every behaviour comes from the base class.
 */
using FENREZA.Matterhorn.Properties;
using Roles;

namespace AnnotTagChecks;

/// <summary>
/// Checks the use of the "Annot" tag.
/// </summary>
internal class AnnotTagCheck : Accessibility.Checks.TableCells.TableCellScopeCheck
{
    /// <summary>
    /// The same inappropriate-use warning fills both of the last two message slots, so either slot
    /// reports identical text.
    /// </summary>
    public AnnotTagCheck()
        : base(RoleName.Grade25, Resources.CheckWarnAnnotTagAsRoot, Resources.CheckFailAnnotTagInvalidSyntax, Resources.CheckWarnAnnotInappropriateUse, Resources.CheckWarnAnnotInappropriateUse)
    {
    }

    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215276);

    public override string Caption => Resources.CheckCaptionAnnotTag;

    public override uint UAWeight => 2;
}
