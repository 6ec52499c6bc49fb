/*
 * Wraps a sequence node as a number list; CreateFromPOS caches the wrapper as the node's
 * annotation, so repeated calls on one node return the same object.
 */
namespace NumberLists
{
    class NumberList : PdfArrayBases.PdfArrayBase
    {
        internal static NumberList CreateFromPOS(NodeModel.SequenceNode array)
        {
            if (array.GetAnnotation() == null) array.SetAnnotation(new NumberList(array));
            return (NumberList)array.GetAnnotation();
        }

        public static NumberList Empty()
        {
            return CreateFromPOS(new NodeModel.SequenceNode());
        }

        private NumberList(NodeModel.SequenceNode array)
            : base()
        {
            InitializeFrom(array);
        }
    }
}
