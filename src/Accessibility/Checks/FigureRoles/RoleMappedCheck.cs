/*
 * Base for checks that flag an element by where its parent sits. Directly under the structure tree
 * root it warns, and under a tagged parent it is judged by that parent's role-mapped type. Unlike
 * the allowed-role base there is no list of accepted parent types, so any block-level parent
 * fails. Subclasses give the role and the four messages.
 */
using Document.Holders;
using Pdf.StructureTree;
using TagRoleChecks;
using Roles;
using Tagging;

namespace Accessibility.Checks.FigureRoles
{
    internal abstract class RoleMappedCheck : TagRoleCheck
    {   
        private readonly string mRootDesc;
        private readonly string mErrorDesc;
        private readonly string mWarnDesc;
        private readonly string mGroupingDesc;

        protected RoleMappedCheck(RoleName role, string rootDesc, string errorDesc, string warnDesc, string groupingDesc)
            : base(role)
        {
            mRootDesc = rootDesc;
            mErrorDesc = errorDesc;
            mWarnDesc = warnDesc;
            mGroupingDesc = groupingDesc;
        }

        protected sealed override void ReportElement(TaggedElement el)
        {
            // The parent comes from UtilFunctions.GetParent as a document holder, which may be the
            // tree root rather than a tagged element.
            IDocumentHolder parent = UtilFunctions.GetParent(this, el);

            if (parent is StructureElement)
            {
                WarnOnStructureElement(el, mRootDesc);
                return;
            }

            var parentEl = parent as TaggedElement;
            // A parent that is neither a StructureElement nor a TaggedElement, or whose type does
            // not map, records nothing.
            if (parentEl == null) { return; }
            var parentType = TagUtilsWrapper.GetRoleMappedType(parentEl, PdfRoleMap);
            if (parentType == null) { return; }

            if (TagUtilsWrapper.IsBlockLevelType(parentType))
            {
                FailOnStructureElement(el, mErrorDesc);
            }
            else if (TagUtilsWrapper.IsSpanLevelType(parentType))
            {
                WarnOnStructureElement(el, mWarnDesc);
            }
            else if (TagUtilsWrapper.IsGroupingType(parentType))
            {
                var placement = UtilFunctions.GetPlacement(parentEl);
                if (placement != PlacementTypes.PlacementKind.Block)
                {
                    WarnOnStructureElement(el, mGroupingDesc);
                }
            }
            else
            {
                IncrementPassed();
            }
        }
    }
}
