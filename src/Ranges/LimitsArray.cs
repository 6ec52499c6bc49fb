/*
 * Presents a two-slot array of text entries as the lower and upper limits of a range, with index 0
 * for Lower and index 1 for Upper.
 */
using System;

namespace Ranges
{
    class LimitsArray : PdfArrayBases.PdfArrayBase
    {
        internal static LimitsArray CreateFromPOS(NodeModel.SequenceNode array)
        {
            if (array.GetAnnotation() == null) array.SetAnnotation(new LimitsArray(array));
            return (LimitsArray)array.GetAnnotation();
        }

        /// <summary>
        /// A null bound still adds a null entry, so the upper value always lands at index 1; for
        /// example, Create(null, b) gives [null, b's buffer].
        /// </summary>
        public static LimitsArray Create
            (App.Text.TextBinding lower, App.Text.TextBinding upper)
        {
            var array = new NodeModel.SequenceNode();
            array.Add(lower?.Buffer());
            array.Add(upper?.Buffer());
            return CreateFromPOS(array);
        }

        private LimitsArray(NodeModel.SequenceNode array)
            : base()
        {
            InitializeFrom(array);
        }
        public App.Text.TextBinding Lower
        {
            get
            {
                // get index 0
                var token = GetArray().GetStringChild(0);
                // When GetStringChild returns null, Lower is null instead of a TextBinding.
                return token != null ? App.Text.TextBinding.CreateFromPOS(token) : null;
            }
            // Stores a clone of the value's node, so the array keeps its own copy apart from the
            // caller's TextBinding.
            set
            {
                // set index 0
                GetArray().SetChild(0, value?.GetDictionary().Clone());
            }
        }
        public App.Text.TextBinding Upper
        {
            get
            {
                // get index 1
                var token = GetArray().GetStringChild(1);
                return token != null ? App.Text.TextBinding.CreateFromPOS(token) : null;
            }
            set
            {
                // set index 1
                GetArray().SetChild(1, value?.GetDictionary().Clone());
            }
        }
    }
}
