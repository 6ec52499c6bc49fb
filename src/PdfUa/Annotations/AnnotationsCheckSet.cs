/*
 * Bundles five annotation checks into one aggregate set: trap-net annotations, widgets in Form
 * tags, links in Link tags, other annotations in Annot tags, and printer marks.
 */
namespace PdfUa.Annotations
{
    internal class AnnotationsCheckSet : AggregateChecks.AggregateCheck
    {
        /// <summary>
        /// Each construction creates fresh child check instances, so two instances of this set
        /// never share a check object.
        /// </summary>
        public AnnotationsCheckSet()
        {
            Add(new FENREZA.CheckerLib.Tests.Complex.TrapNetAnnotsCheck());
            Add(new WidgetAnnotationChecks.WidgetAnnotationsInFormTagCheck());
            Add(new LinkAnnotationsInLinkTagChecks.LinkAnnotationsInLinkTagCheck());
            Add(new AnnotationsInAnnotTagChecks.AnnotationsInAnnotTagCheck());
            Add(new PrinterMarkChecks.PrinterMarkAnnotationCheck());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064951040);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAAnnotations;
    }
}
