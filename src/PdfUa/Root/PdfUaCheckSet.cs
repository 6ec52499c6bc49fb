/*
 * Forms the top of the PDF/UA check tree. Constructing it builds the basic-requirements, structure
 * and settings-and-metadata sets, and through their constructors all of their nested sets and
 * checks.
 */
namespace PdfUa.Root
{
    internal class PdfUaCheckSet : AggregateChecks.AggregateCheck
    {
        public PdfUaCheckSet()
        {
            Add(new PdfUa.BasicRequirements.BasicRequirementsCheckSet());
            Add(new PdfUa.Structure.StructureCheckSet());
            Add(new PdfUa.SettingsAndMetadata.SettingsAndMetadataCheckSet());
        }
        public override string Id
        {
            get
            {
                // Like every set here, the Id comes from the string lookup, and only the caption
                // comes from the resources class.
                return ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 731960151);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUA;
    }
}
