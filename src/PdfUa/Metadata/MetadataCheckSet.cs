/*
 * Groups three metadata checks into an aggregate: Metadata in the catalog, PDF/UA identification
 * and document title. This aggregate sits beside document settings in the settings-and-metadata
 * set.
 */
namespace PdfUa.Metadata
{
    internal class MetadataCheckSet : AggregateChecks.AggregateCheck
    {
        public MetadataCheckSet()
        {
            Add(new MetadataInCatalogChecks.MetadataInCatalogCheck());
            Add(new FENREZA.CheckerLib.Tests.Complex.PdfUaIdentificationCheck());
            Add(new FENREZA.CheckerLib.Tests.Complex.DocumentTitleCheck());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1669892369);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAMetadata;
    }
}
