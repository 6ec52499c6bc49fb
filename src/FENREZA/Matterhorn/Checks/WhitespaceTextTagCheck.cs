/*
 * Finds structure elements whose role-mapped type matches one of the fifteen roles in TextTags.
 * For each one, it climbs from the element through its parents to find an integer key and a
 * rectangle, and uses the key as an index into CurrentDocument.Pages. It warns only when the key
 * is found and UtilFunctions.HaveMcidInCurrentOrParent accepts the element on that page. When the
 * values came from an ancestor, it uses the approximation warning text instead. This check never
 * counts a pass.
 */
namespace FENREZA.Matterhorn.Checks;

using FENREZA.Matterhorn.Properties;
using Geometry6;
using Roles;
using Tagging;
using System.Collections.Generic;
using System.Linq;

internal class WhitespaceTextTagCheck : CheckVisitors.PdfCheckBase
{
    /// <summary>
    /// Filled once by the static constructor. Order does not matter, since lookups go through Any.
    /// </summary>
    private static readonly IReadOnlyList<RoleName> TextTags;

    public override void OnStructureElementStart( TaggedElement elem )
    {
        base.OnStructureElementStart( elem );

        var role = TagUtilsWrapper.GetRoleMappedType( elem, PdfRoleMap );
        if( !TextTags.Any( tag => tag.Matches( role ) ) )
        {
            return;
        }

        var referenceStruct = -1;
        Rectangle2 page = null;
        var isInheritedMB = false;

        // The loop stops as soon as the key is not -1 or the rectangle is non-null, so it can end
        // with a key but no rectangle. Both values are overwritten on every step, so only the last
        // element's values remain.
        for( var structElem = elem; referenceStruct == -1 && page == null && structElem != null; structElem = structElem.Parent as TaggedElement )
        {
            referenceStruct = TagUtilsWrapper.ToInt( structElem );

            page = TagUtilsWrapper.ItemAt( structElem, referenceStruct, CurrentDocument );

            // This becomes true when the last element examined is an ancestor rather than elem
            // itself.
            isInheritedMB = !ReferenceEquals( structElem, elem );
        }


        // The key indexes CurrentDocument.Pages directly, so it is used as a page index here.
        if(
                referenceStruct == -1
             || !UtilFunctions.HaveMcidInCurrentOrParent( elem, CurrentDocument.Pages[referenceStruct] ) )
        {
            return;
        }

        // The rectangle passed here may be null when the loop stopped on the key alone.
        AddWarning( isInheritedMB ? Resources.CheckWarnTextTagContainsOnlyWhitespaceApproximation : Resources.CheckWarnTextTagContainsOnlyWhitespace, referenceStruct, page, elem );
    }

    public override string Id => "PAC2021-K1P3P5";

    public override string Caption => Resources.CheckCaptionTextTagContainsOnlyWhitespace;

    public override uint UAWeight => 1;

    static WhitespaceTextTagCheck()
    {
        TextTags = RoleName.ToReadOnlyList( new[]
                                 {
                                     RoleName.Reader,
                                     RoleName.Writer,
                                     RoleName.Editor,
                                     RoleName.Auditor,
                                     RoleName.Manager,
                                     RoleName.Operator,
                                     RoleName.Administrator,
                                     RoleName.Grade07,
                                     RoleName.Grade10,
                                     RoleName.Grade11,
                                     RoleName.Grade20,
                                     RoleName.Grade21,
                                     RoleName.Grade22,
                                     RoleName.Grade23,
                                     RoleName.Grade25
                                 } );
    }
}
