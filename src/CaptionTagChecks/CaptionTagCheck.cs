/*
 * Reports each element of the checked role by looking at its owning structure element. A missing
 * owner gives a root warning, and an owner without a standard type gives no result. Otherwise the
 * owner's standard type picks one of four outcomes: position validation, a warning, a warning
 * unless the owner is block-level, or a pass.
 */
using FENREZA.Matterhorn.Properties;
using Roles;
using Tagging;

namespace CaptionTagChecks;

/// <summary>
/// Analyzes grouping elements tagged with a "Caption" tag.
/// </summary>
internal class CaptionTagCheck : TagRoleChecks.TagRoleCheck
{
    /// <summary>
    /// The same role is used again in DoValidation to recognise sibling elements of this kind.
    /// </summary>
    public CaptionTagCheck()
        : base(RoleName.Grade02)
    {
    }

    /// <summary>
    /// Called for each structure element with the checked role.
    /// </summary>
    /// <param name="structureElement">The StructElem being checked.</param>
    protected override void ReportElement(TaggedElement structureElement)
    {
        // Owner and child types are resolved through the document role map, so custom tags count
        // as their mapped standard types.
        TaggedElement parentElement = TagUtilsWrapper.GetOwnerStructElem(structureElement, PdfRoleMap);
        if (parentElement == null) {
            WarnOnStructureElement(structureElement, FENREZA.Matterhorn.Properties.Resources.CheckWarnCaptionTagAsRoot);
            return;
        }
        string parentStandardType = TagUtilsWrapper.GetStandardStructureType(parentElement, PdfRoleMap);
        // An owner that has no standard type is skipped silently, with neither a pass nor a
        // failure.
        if (parentStandardType == null) {
            return;
        }
        if (TagUtilsWrapper.IsWhitelistedCaptionParent(parentStandardType)) {
            DoValidation(parentStandardType, parentElement, structureElement);
        } else if (TagUtilsWrapper.IsBlacklistedCaptionParent(parentStandardType)) {
            WarnOnStructureElement(structureElement, FENREZA.Matterhorn.Properties.Resources.CheckWarnCaptionInappropriateUse);
        } else if (TagUtilsWrapper.IsCategorizedCaptionParent(parentStandardType)) {
            // A missing placement warns just as a non-Block placement does.
            PlacementTypes.PlacementKind? level = UtilFunctions.GetPlacement(parentElement);
            if (level.HasValue == false || level.Value != PlacementTypes.PlacementKind.Block) {
                WarnOnStructureElement(structureElement, FENREZA.Matterhorn.Properties.Resources.CheckWarnCaptionInappropriateUse);
            }
        } else {
            // Any standard structure type, no remark needed
            IncrementPassed();
        }
    }

    /// <summary>
    /// The element passes only when its position inside an allowed owner fits that owner's type,
    /// and every other case falls through to the syntax failure.
    /// </summary>
    private void DoValidation(string parentStandardType, TaggedElement parentElement, TaggedElement structureElement)
    {
        if (RoleName.Grade12.Matches(parentStandardType)) {
            TaggedElement assocTH = TagUtilsWrapper.GetFirstChild(parentElement, PdfRoleMap);
            TaggedElement assocTD = TagUtilsWrapper.GetLastChild(parentElement, PdfRoleMap);
            bool parentIsTableTH = assocTH != null && RoleName.Grade02.Matches(TagUtilsWrapper.GetStandardStructureType(assocTH, PdfRoleMap));
            bool parentIsTableTD = assocTD != null && RoleName.Grade02.Matches(TagUtilsWrapper.GetStandardStructureType(assocTD, PdfRoleMap));
            // Exactly one end child may have this role, and the element must be that end. For
            // children [this, P], the first matches and the last does not, so the XOR is true and
            // the element passes. Two end children of this role give a false XOR and fail.
            if (parentIsTableTH ^ parentIsTableTD && ((object)assocTH == (object)structureElement || (object)assocTD == (object)structureElement)) {
                IncrementPassed();
                return;
            }
        } else if (RoleName.Grade08.Matches(parentStandardType) || RoleName.Grade03.Matches(parentStandardType)) {
            // Comparison is by reference, so only the identical object returned as the first child
            // passes.
            if ((object)TagUtilsWrapper.GetFirstChild(parentElement, PdfRoleMap) == (object)structureElement) {
                IncrementPassed();
                return;
            }
        }
        FailOnStructureElement(structureElement, FENREZA.Matterhorn.Properties.Resources.CheckFailCaptionTagInvalidSyntax);
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215368);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionCaptionTag;

    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 2;
}
