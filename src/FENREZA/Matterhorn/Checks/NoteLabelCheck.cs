/*
 * Checks each structure element whose role-mapped type matches RoleName.Grade20. It counts a pass
 * when any of the element's descendants has a role matching RoleName.Grade10, and warns on the
 * element otherwise.
 */
namespace FENREZA.Matterhorn.Checks;

using FENREZA.Matterhorn.Properties;
using Roles;
using System.Linq;
using Tagging;

internal class NoteLabelCheck : CheckVisitors.PdfCheckBase
{
    public override string Id => "PAC2021-FCX3Z8";

    public override string Caption => Resources.CheckCaptionNoteContainsLbl;

    public override uint UAWeight => 1;

    public override void OnStructureElementStart( TaggedElement elem )
    {
        base.OnStructureElementStart( elem );

        var role = TagUtilsWrapper.GetRoleMappedType( elem, PdfRoleMap );
        if( !RoleName.Grade20.Matches( role ) )
        {
            return;
        }

        // The null is passed to GetDescendantRoles unchanged. A matching descendant at any depth
        // is enough, and Any returns at the first match.
        if( UtilFunctions.GetDescendantRoles( elem, PdfRoleMap, null ).Any( RoleName.Grade10.Matches ) )
        {
            IncrementPassed();
            return;
        }

        WarnOnStructureElement( elem, Resources.CheckWarnNoteContainsLbl );
    }
}
