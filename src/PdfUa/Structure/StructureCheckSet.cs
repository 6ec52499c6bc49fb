/*
 * Groups the structure-elements, PDF/UA tagging, role-map and alternative-text sets into one
 * aggregate. This aggregate is the second member of the root PDF/UA set.
 */
namespace PdfUa.Structure
{
    internal class StructureCheckSet : AggregateChecks.AggregateCheck
    {
        public StructureCheckSet()
        {
            Add(new PdfUa.StructureElements.StructureElementsCheckSet());
            Add(new PreflightChecks.PdfUaTaggingCheckSet());
            Add(new PdfUa.RoleMap.RoleMapCheckSet());
            Add(new PdfUa.AlternativeText.AlternativeTextCheckSet());
        }
        public override string Id
        {
            get
            {
                // The key comes from the XOR of two negative constants, and there is no caching.
                return ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2102935880);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAStructure;
    }
}
