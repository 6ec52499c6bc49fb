using Pdf.StructureTree;
using TagRoleChecks;
using Tagging;
using Properties = FENREZA.Matterhorn.Properties;
using Roles;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: Document tag is the root element
    /// </summary>
    internal class DocumentTagRootCheck : TagRoleCheck
    {
        public DocumentTagRootCheck()
            : base(RoleName.Owner)
        {
        }

        /// <summary>
        /// Only a parent that is a StructureElement passes. Any other parent, including null,
        /// produces a warning instead of a failure.
        /// </summary>
        protected override void ReportElement(TaggedElement structureElement)
        {
            if (structureElement.Parent is StructureElement)
                IncrementPassed();
            else
                WarnOnStructureElement(structureElement, Properties.Resources.CheckFailDocumentTagIsRoot);
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_N/A_DOCUMENT_TAG";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionDocumentTag;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 2;
    }
}
