/*
 * Base for checks that judge an element of one role by the role-mapped type of its parent element.
 * Subclasses supply the role, the allowed block-level parent types and four messages.
 * ReportElement then records one pass, warning or failure for each element, and subclasses cannot
 * replace it. A grouping parent placed as a block records nothing at all. The parent and its type
 * both come from TagUtilsWrapper, resolved through PdfRoleMap.
 */
using TagRoleChecks;
using Roles;
using System.Collections.Generic;
using System.Linq;
using Tagging;

namespace Accessibility.Checks.AllowedRoles
{
    internal abstract class AllowedRoleCheck : TagRoleCheck
    {
        private readonly string mMissingParentDesc;
        private readonly string mErrDesc;
        private readonly string mWarnDesc;
        private readonly string mGroupingDesc;
        /// <summary>
        /// Contains compares these with ordinal string equality, and with no types given, every
        /// block-level parent fails.
        /// </summary>
        private readonly IEnumerable<string> mTypes;

        /// <summary>
        /// The checks on this base number their Ids under it.
        /// </summary>
        protected const string TagBaseId = nameof(AllowedRoleCheck);

        /// <summary>
        /// types lists the block-level parent types the role may stand in.
        /// </summary>
        protected AllowedRoleCheck(RoleName role, string missingParentDesc, string errDesc, string warnDesc, string groupingDesc, params string[] types)
            : base(role)
        {
            mMissingParentDesc = missingParentDesc;
            mErrDesc = errDesc;
            mWarnDesc = warnDesc;
            mGroupingDesc = groupingDesc;
            mTypes = types;
        }

        /// <summary>
        /// The type tests run in the order block, span, grouping, so a type that matches more than
        /// one is handled by the first. Example: with types "A" and "B", a block-level parent
        /// mapped to "B" passes and one mapped to "C" fails.
        /// </summary>
        protected sealed override void ReportElement(TaggedElement el)
        {
            TaggedElement tr = TagUtilsWrapper.GetParentElement(el, PdfRoleMap);
            if (tr == null)
            {
                WarnOnStructureElement(el, mMissingParentDesc);
                return;
            }

            string trMappedType = TagUtilsWrapper.GetRoleMappedType(tr, PdfRoleMap);
            if (TagUtilsWrapper.IsBlockLevelType(trMappedType))
            {
                if (mTypes.Contains(trMappedType))
                {
                    IncrementPassed();
                }
                else
                {
                    FailOnStructureElement(el, mErrDesc);
                }
            }
            else if (TagUtilsWrapper.IsSpanLevelType(trMappedType))
            {
                WarnOnStructureElement(el, mWarnDesc);
            }
            else if (TagUtilsWrapper.IsGroupingType(trMappedType))
            {
                // Placement is read from the parent, not from the checked element. A grouping
                // parent placed as a block records neither a pass nor a warning.
                var placement = UtilFunctions.GetPlacement(tr);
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
