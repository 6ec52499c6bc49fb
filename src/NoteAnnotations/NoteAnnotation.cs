/*
 * Wraps an annotation whose Subtype is Text. It adds nothing to the base properties and is created
 * once per node.
 */
using Annotations;
using ObjectTreeNode = ObjectTree.TreeNode;

namespace NoteAnnotations
{
    internal class NoteAnnotation : Annotation
    {
        public static NoteAnnotation CreateFromPOS(ObjectTreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new NoteAnnotation(dict));
            }

            return (NoteAnnotation)dict.GetAnnotation();
        }

        /// <summary>
        /// Private so that instances come only from CreateFromPOS, which stores them on the node.
        /// </summary>
        private NoteAnnotation(ObjectTreeNode dictionary) : base(dictionary)
        {
        }
    }
}
