/*
 * Wraps an annotation whose Subtype is Shape, using only the base properties, with one wrapper
 * stored per node.
 */
using Annotations;
using ObjectTreeNode = ObjectTree.TreeNode;

namespace ShapeAnnotations
{
    internal class ShapeAnnotation : Annotation
    {
        internal static ShapeAnnotation CreateFromPOS(ObjectTreeNode dict)
        {
            if (dict.GetAnnotation() == null) dict.SetAnnotation(new ShapeAnnotation(dict));
            return (ShapeAnnotation)dict.GetAnnotation();
        }

        /// <summary>
        /// Reached only through CreateFromPOS, which stores the result on the node.
        /// </summary>
        private ShapeAnnotation(ObjectTreeNode a) : base(a)
        {
        }
    }
}
