namespace PdfUa.Metadata
{
    /// <summary>
    /// Metadata checks. Reached through settings and metadata, ahead of document settings.
    /// </summary>
    internal class MetadataCheckSet : AggregateChecks.AggregateCheck
    {
        public MetadataCheckSet()
        {
            Add(new MetadataInCatalogChecks.MetadataInCatalogCheck());
            Add(new PdfUaIdentificationChecks.PdfUaIdentificationCheck());
            Add(new DocumentTitleChecks.DocumentTitleCheck());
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
