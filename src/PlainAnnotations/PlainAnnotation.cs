/*
 * Wraps an annotation whose Subtype is FreeText, using only the base properties, with one wrapper
 * stored per node.
 */
using Annotations;
using ObjectTreeNode = ObjectTree.TreeNode;

namespace PlainAnnotations
{
    internal class PlainAnnotation : Annotation
    {
        internal static PlainAnnotation CreateFromPOS(ObjectTreeNode dict)
        {
            if (dict.GetAnnotation() == null) dict.SetAnnotation(new PlainAnnotation(dict));
            return (PlainAnnotation)dict.GetAnnotation();
        }

        /// <summary>
        /// Reached only through CreateFromPOS, which stores the result on the node.
        /// </summary>
        private PlainAnnotation(ObjectTreeNode a) : base(a)
        {
        }
    }
}
