/*
 * Records at document start whether the catalog's outline has a first entry. It then watches
 * structure elements until one has a role matching any role from RoleName.GetReaderRoles. At
 * document end it adds one failure if such a role was seen and no outline entry exists, and counts
 * one pass otherwise. OnDocumentStart must run before the walk, because it is what resets
 * headingsExist.
 */
namespace FENREZA.Matterhorn.Checks;

using System.Linq;
using Properties;
using Roles;
using Tagging;

/// <summary>
/// Check for existing outlines when there are headings, PAC2021-IDX2X5
/// </summary>
internal class OutlinePresenceCheck : CheckVisitors.PdfCheckBase
{
    private bool outlinesExist;

    private bool headingsExist;

    public override void OnDocumentStart()
    {
        // A missing Outlines dictionary and an outline with no First entry both count as no
        // outline.
        this.outlinesExist = CurrentDocument.GetCatalog().Outlines?.First != null;
        this.headingsExist = false;
    }

    public override void OnStructureElementStart( TaggedElement elem )
    {
        base.OnStructureElementStart( elem );

        // Once a matching role has been seen, the flag stays true and later elements skip the role
        // lookup.
        if( this.headingsExist )
        {
            return;
        }

        var role = TagUtilsWrapper.GetRoleMappedType( elem, PdfRoleMap );
        this.headingsExist = RoleName.GetReaderRoles().Any( heading => heading.Matches( role ) );
    }

    public override void OnDocumentEnd()
    {
        if( this.headingsExist && !this.outlinesExist )
        {
            AddFailure( Resources.CheckFailOutlineIsNotPresentDespiteHeadings, -1, null, null );
            return;
        }

        IncrementPassed();
    }

    public override string Id => "PAC2021-IDX2X5";

    public override string Caption => Resources.CheckCaptionOutlineIsPresent;

    public override uint UAWeight => 1;
}
