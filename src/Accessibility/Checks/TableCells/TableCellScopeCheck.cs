/*
 * Base for checks that judge a cell-like element by its role-mapped parent and by the element's
 * own placement. A missing parent warns and a block-level parent fails. A table-level parent
 * passes only when the element is placed as a block. A span-level or grouping parent warns when
 * the element is placed as a block, and anything else passes.
 */
using TagRoleChecks;
using Roles;
using Tagging;

namespace Accessibility.Checks.TableCells
{
    internal abstract class TableCellScopeCheck : TagRoleCheck
    {
        private readonly string mMissingParentDesc;
        private readonly string mFailDesc;
        private readonly string mWarnDesc;
        private readonly string mPlacementDesc;

        /// <summary>
        /// The checks on this base number their Ids under it.
        /// </summary>
        protected const string TagBaseId = nameof(TableCellScopeCheck);

        protected TableCellScopeCheck(RoleName role, string missingParentDesc, string failDesc, string warnDesc, string placementDesc)
            : base(role)
        {
            mMissingParentDesc = missingParentDesc;
            mFailDesc = failDesc;
            mWarnDesc = warnDesc;
            mPlacementDesc = placementDesc;
        }

        /// <summary>
        /// Not sealed, unlike the other role bases here, so subclasses may replace this logic.
        /// Every path records exactly one outcome.
        /// </summary>
        protected override void ReportElement(TaggedElement el)
        {
            var tr = TagUtilsWrapper.GetParentElement(el, PdfRoleMap);
            if (tr == null)
            {
                WarnOnStructureElement(el, mMissingParentDesc);
                return;
            }

            string trMappedType = TagUtilsWrapper.GetRoleMappedType(tr, PdfRoleMap);
            if (TagUtilsWrapper.IsBlockLevelType(trMappedType))
            {
                FailOnStructureElement(el, mFailDesc);
                return;
            }

            if (TagUtilsWrapper.IsTableLevelType(trMappedType))
            {
                // Placement is read from the checked element itself, not from its parent as in the
                // allowed-role and role-mapped bases.
                if (UtilFunctions.GetPlacement(el) != PlacementTypes.PlacementKind.Block)
                {
                    WarnOnStructureElement(el, mWarnDesc);
                    return;
                }
                IncrementPassed();
                return;
            }

            // A span-level or grouping parent with a non-block element falls through to the pass
            // below.
            if (TagUtilsWrapper.IsSpanLevelType(trMappedType) || TagUtilsWrapper.IsGroupingType(trMappedType))
            {
                if (UtilFunctions.GetPlacement(el) == PlacementTypes.PlacementKind.Block)
                {
                    WarnOnStructureElement(el, mPlacementDesc);
                    return;
                }
            }

            IncrementPassed();
        }
    }
}
