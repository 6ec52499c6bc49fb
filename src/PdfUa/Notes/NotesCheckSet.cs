/*
 * Pairs two Note tag checks, one for the presence of an ID and one for its uniqueness, in one
 * aggregate.
 */
namespace PdfUa.Notes
{
    internal class NotesCheckSet : AggregateChecks.AggregateCheck
    {
        public NotesCheckSet()
        {
            Add(new PdfAccessibility.NoteTagIds.NoteTagHasIdCheck());
            Add(new PdfAccessibility.NoteTagUniqueIds.NoteTagUniqueIdCheck());
        }
        public override string Id
        {
            get
            {
                // Shift binds tighter than XOR, so the first constant is halved before the XOR.
                return ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596742972);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUANotes;
    }
}
