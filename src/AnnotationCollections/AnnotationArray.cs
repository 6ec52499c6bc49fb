/*
 * Wraps a sequence node as a list of annotations, and stores the wrapper on the node so each node
 * keeps one wrapper. Edits pass each annotation's dictionary down to the sequence. Reads wrap the
 * child through Annotation.CreateFromPOS, which picks the subclass.
 */
using Annotations;
using PdfArrayBases;

namespace AnnotationCollections
{
    internal class AnnotationArray : PdfArrayBase
    {
        internal static AnnotationArray CreateFromPOS(NodeModel.SequenceNode array)
        {
            // Later calls for the same node find the stored wrapper and return that same instance.
            if (array.GetAnnotation() == null) array.SetAnnotation(new AnnotationArray(array));
            return (AnnotationArray)array.GetAnnotation();
        }

        public static AnnotationArray CreateEmpty()
        {
            var annotations = CreateFromPOS(new NodeModel.SequenceNode());
            annotations.GetArray().GetOrCreateContext();
            return annotations;
        }

        private AnnotationArray(NodeModel.SequenceNode array)
        {
            InitializeFrom(array);
        }

        public int Count => GetArray().Count;

        public void Add(Annotation item) => GetArray().Add(item.GetDictionary());

        public void Insert(int index, Annotation item) => GetArray().Insert(index, item.GetDictionary());

        public void Remove(Annotation item) => GetArray().Remove(item.GetDictionary());

        public void RemoveAt(int item) => GetArray().RemoveAt(item);

        public int IndexOf(Annotation item) => GetArray().IndexOf(item.GetDictionary());

        public void Clear() => GetArray().Clear();

        /// <summary>
        /// The child is wrapped by its Subtype, so it may come back as a link, stamp or form-field
        /// wrapper.
        /// </summary>
        public Annotation GetItem(int index) => Annotation.CreateFromPOS(GetArray().GetChild(index).AsGroup());

        public void SetItem(int index, Annotation item) => GetArray().SetChild(index, item.GetRootRecord());
    }
}
