/*
 * Treats a two-element integer array as a bounded range: index 0 is Lower and index 1 is Upper,
 * and each accessor reads or writes only its own slot in the wrapped array.
 */
namespace NumberRanges
{
    class NumberRange : PdfArrayBases.PdfArrayBase
    {
        internal static NumberRange CreateFromPOS(NodeModel.SequenceNode array)
        {
            if (array.GetAnnotation() == null) array.SetAnnotation(new NumberRange(array));
            return (NumberRange)array.GetAnnotation();
        }

        /// <summary>
        /// Builds a fresh array with the entries in order, so Create(1, 10) gives [1 10]; nothing
        /// here checks that lower is at most upper.
        /// </summary>
        public static NumberRange Create(int lower, int upper)
        {
            var array = new NodeModel.SequenceNode();
            array.Add(new PdfIntegers.PdfInteger(lower));
            array.Add(new PdfIntegers.PdfInteger(upper));
            return CreateFromPOS(array);
        }

        private NumberRange(NodeModel.SequenceNode array)
            : base()
        {
            InitializeFrom(array);
        }
        public PdfIntegerNumbers.PdfIntegerNumber Lower
        {
            get
            {
                // get index 0
                var token = GetArray().GetIntegerChild(0);
                // When GetIntegerChild returns null, Lower is null rather than a wrapper.
                return token != null ? PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(token) : null;
            }
            // Stores the value's own node rather than a clone; a null value is passed straight to
            // SetChild.
            set
            {
                // set index 0
                GetArray().SetChild(0, value?.GetDictionary());
            }
        }
        public PdfIntegerNumbers.PdfIntegerNumber Upper
        {
            get
            {
                // get index 1
                var token = GetArray().GetIntegerChild(1);
                return token != null ? PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(token) : null;
            }
            set
            {
                // set index 1
                GetArray().SetChild(1, value?.GetDictionary());
            }
        }
    }
}
