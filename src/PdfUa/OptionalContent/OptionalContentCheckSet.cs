/*
 * Holds the two optional-content configuration checks, one requiring a name and one ruling out
 * auto state. The aggregate is nested inside the content set.
 */
namespace PdfUa.OptionalContent
{
    internal class OptionalContentCheckSet : AggregateChecks.AggregateCheck
    {
        public OptionalContentCheckSet()
        {
            Add(new PdfAccessibility.OptionalContentNames.OCConfigDictHasNameCheck());
            Add(new PdfAccessibility.OptionalContentAutoState.OCConfigDictHasNoAutoStateCheck());
        }
        public override string Id
        {
            get
            {
                // The negative constant is shifted right with its sign kept, and then the XOR is
                // applied.
                return ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43111618);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAOptionalContent;
    }
}
