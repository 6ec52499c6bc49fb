/*
 * Wraps the figure bounding-box check in a one-member aggregate with a looked-up Id and a caption
 * from the resources class.
 */
namespace PdfUa.Figure
{
    internal class FigureCheckSet : AggregateChecks.AggregateCheck
    {
        public FigureCheckSet()
        {
            Add(new FENREZA.CheckerLib.Tests.Complex.FigureBBoxCheck());
        }
        public override string Id
        {
            get
            {
                return ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114558470);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUAFigure;
    }
}
