/*
 * Wraps a numeric tree node in a NumberNode cached on that node's annotation; FromDouble builds a
 * new PdfReal from the double and wraps it, and Number reads the stored node back as a numeric.
 */
namespace Numbers
{
    class NumberNode : Model3.PdfObject
    {
        internal static NumberNode CreateFromPOS(Tree.Numerics.NumericNode number)
        {
            if (number.GetAnnotation() == null) number.SetAnnotation(new NumberNode(number));
            return (NumberNode)number.GetAnnotation();
        }

        public static NumberNode FromDouble(double value)
        {
            var number = new PdfNumeric.PdfReal(value);
            return CreateFromPOS(number);
        }

        protected NumberNode(Tree.Numerics.NumericNode number)
            : base()
        {
            // The constructor routes the node through the Number setter, so the stored node is the
            // wrapped number.
            Number = number;
        }
        public Tree.Numerics.NumericNode Number
        {
            get
            {
                // return number
                return GetDictionary().AsNumeric();
            }
            set
            {
                // set number
                SetDictionary(value);
            }
        }
    }
}
