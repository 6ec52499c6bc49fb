/*
 * Collects four heading checks into one aggregate set: no mixing of heading structures, the first
 * heading being H1, no skipped heading levels, and a single heading per node.
 */
namespace PdfUa.Heading
{
    internal class HeadingCheckSet : AggregateChecks.AggregateCheck
    {
        public HeadingCheckSet()
        {
            Add(new HeadingStructureMixCheck.HeadingStructureMixRule());
            Add(new HeadingChecks.FirstHeadingH1Check());
            Add(new NoHeadingsSkippedChecks.NoHeadingsSkippedCheck());
            Add(new PdfAccessibility.Headings.SingleHeadingPerNodeCheck());
        }
        public override string Id
        {
            get
            {
                // The XOR result is used only as the lookup key and is not stored.
                return ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483459067);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAHeading;
    }
}
