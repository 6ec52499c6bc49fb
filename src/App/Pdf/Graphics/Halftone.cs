/*
 * Holds a halftone value that is either a graphics state object or a name wrapper, set once
 * through one of the two constructors. Clone builds a copy from the held object's GetNext result
 * and picks the constructor by the kind of the current value. HasSameSymbol compares names by
 * symbol.
 */
namespace App.Pdf.Graphics
{
    internal class Halftone
    {
        private Model3.PdfObject pdfObject;

        internal Halftone(App.GraphicStates.GraphicStateBase graphicState)
        {
            SetPdfObject(graphicState);
        }

        internal Halftone(Naming.NameWrapper name)
        {
            SetPdfObject(name);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Model3.PdfObject GetPdfObject()
        {
            return pdfObject;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetPdfObject(Model3.PdfObject value)
        {
            pdfObject = value;
        }

        public Halftone Clone()
        {
            if (GetPdfObject() is App.GraphicStates.GraphicStateBase)
            {
                return new Halftone((App.GraphicStates.GraphicStateBase)GetPdfObject().GetNext());
            }

            // Any value that is not a graphics state is cast as a name, so a value of another type
            // throws here.
            return new Halftone((Naming.NameWrapper)GetPdfObject()
                .GetNext());
        }

        public static bool HasSameSymbol(Halftone first, Halftone second)
        {
            if (first == null && second == null)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            if (first.GetPdfObject() is Naming.NameWrapper &&
                second.GetPdfObject() is Naming.NameWrapper)
            {
                return ((first.GetPdfObject() as Naming.NameWrapper).Value
                       .Symbol ==
                       (second.GetPdfObject() as Naming.NameWrapper)
                       .Value.Symbol);
            }

            // Other pairings match only when both arguments are the same Halftone instance, so two
            // wrappers around one graphics state count as different.
            return (object)first == (object)second;
        }
    }
}
