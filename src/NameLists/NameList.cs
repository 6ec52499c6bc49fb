/*
 * Wraps a sequence node as a name list and caches that wrapper on the node itself.
 */
namespace NameLists
{
    class NameList : PdfArrayBases.PdfArrayBase
    {
        internal static NameList CreateFromPOS(NodeModel.SequenceNode array)
        {
            // A second call on the same node finds the stored annotation and returns the first
            // wrapper, not a new one.
            if (array.GetAnnotation() == null) array.SetAnnotation(new NameList(array));
            return (NameList)array.GetAnnotation();
        }

        public static NameList Empty()
        {
            return CreateFromPOS(new NodeModel.SequenceNode());
        }

        private NameList(NodeModel.SequenceNode array)
            : base()
        {
            InitializeFrom(array);
        }
    }
}
