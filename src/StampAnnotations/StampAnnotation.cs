/*
 * Wraps an annotation whose Subtype is Stamp, using only the base properties, with one wrapper
 * stored per node.
 */
using Annotations;
using ObjectTreeNode = ObjectTree.TreeNode;

namespace StampAnnotations
{
    internal class StampAnnotation : Annotation
    {
        internal static StampAnnotation CreateFromPOS(ObjectTreeNode dict)
        {
            if (dict.GetAnnotation() == null) dict.SetAnnotation(new StampAnnotation(dict));
            return (StampAnnotation)dict.GetAnnotation();
        }

        /// <summary>
        /// Reached only through CreateFromPOS, which stores the result on the node.
        /// </summary>
        private StampAnnotation(ObjectTreeNode a) : base(a)
        {
        }
    }
}
