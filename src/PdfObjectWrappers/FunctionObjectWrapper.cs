namespace PdfObjectWrappers
{
    internal class FunctionObjectWrapper
    {
        private Model3.PdfObject pdfObject;

        internal FunctionObjectWrapper(App.GraphicStates.GraphicStateBase graphicState)
        {
            SetPdfObject(graphicState);
        }

        internal FunctionObjectWrapper(Naming.NameWrapper name)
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

        public FunctionObjectWrapper Clone()
        {
            if (GetPdfObject() is App.GraphicStates.GraphicStateBase)
            {
                return new FunctionObjectWrapper((App.GraphicStates.GraphicStateBase)GetPdfObject().GetNext());
            }

            return new FunctionObjectWrapper((Naming.NameWrapper)GetPdfObject()
                .GetNext());
        }

        public static bool HasSameSymbol(FunctionObjectWrapper first, FunctionObjectWrapper second)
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

            return (object)first == (object)second;
        }
    }
}
