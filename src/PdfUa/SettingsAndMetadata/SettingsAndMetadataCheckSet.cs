/*
 * Combines the metadata set and the document-settings set into one aggregate, added third in the
 * root PDF/UA set.
 */
namespace PdfUa.SettingsAndMetadata
{
    internal class SettingsAndMetadataCheckSet : AggregateChecks.AggregateCheck
    {
        public SettingsAndMetadataCheckSet()
        {
            Add(new PdfUa.Metadata.MetadataCheckSet());
            Add(new PdfUa.DocumentSettings.DocumentSettingsCheckSet());
        }
        public override string Id
        {
            get
            {
                // The XOR of two constants gives the key that is passed to the string lookup each
                // time Id is read.
                return ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028540242);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUASettingsAndMetadata;
    }
}
