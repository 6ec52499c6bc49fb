/*
 * Holds the single rule on file specification dictionaries as an aggregate. This gives it its own
 * Id and caption, and lets it nest inside the basic-requirements set.
 */
namespace PdfUa.EmbeddedFiles
{
    internal class EmbeddedFilesCheckSet : AggregateChecks.AggregateCheck
    {
        public EmbeddedFilesCheckSet()
        {
            Add(new FsDictsFieldCheck.FsDictsFieldRule());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744640061);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAEmbeddedFiles;
    }
}
