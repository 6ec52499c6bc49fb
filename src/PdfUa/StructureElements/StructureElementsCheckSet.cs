/*
 * Nests five element-specific sets, for headings, notes, annotations, figures and tables, under
 * one aggregate. This aggregate is added first in the structure set.
 */
namespace PdfUa.StructureElements
{
    internal class StructureElementsCheckSet : AggregateChecks.AggregateCheck
    {
        /// <summary>
        /// Each child set adds its own checks in its constructor, so this one constructor call
        /// creates the whole subtree.
        /// </summary>
        public StructureElementsCheckSet()
        {
            Add(new PdfUa.Heading.HeadingCheckSet());
            Add(new PdfUa.Notes.NotesCheckSet());
            Add(new PdfUa.Annotations.AnnotationsCheckSet());
            Add(new PdfUa.Figure.FigureCheckSet());
            Add(new PdfUa.Table.TableCheckSet());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547831461);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAStructureElements;
    }
}
