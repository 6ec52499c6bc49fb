/*
 * Wraps the single document-tag root check in an aggregate, so it has its own Id and caption like
 * the other sets.
 */
namespace PdfUa.DocumentTag
{
    internal class DocumentTagCheckSet : AggregateChecks.AggregateCheck
    {
        public DocumentTagCheckSet()
        {
            Add(new FENREZA.CheckerLib.Tests.Complex.DocumentTagRootCheck());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625321099);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUADocumentTag;
    }
}
