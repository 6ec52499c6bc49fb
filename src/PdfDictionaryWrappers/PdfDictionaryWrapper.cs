/*
 * Binds a PdfDictionaryWrapper to a tree node through the node's annotation: CreateFromPOS builds
 * one only when the annotation is empty, then returns whatever the annotation holds, cast to this
 * type.
 */
using App.GraphicStates;

namespace PdfDictionaryWrappers
{
    internal class PdfDictionaryWrapper : GraphicStateBase
    {
        public static PdfDictionaryWrapper CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfDictionaryWrapper(dict));
            }
            return (PdfDictionaryWrapper)dict.GetAnnotation();
        }

        public ObjectTree.TreeNode GetDictionary7()
        {
            return GetDictionary().AsGroup();
        }

        public void SetDictionary(ObjectTree.TreeNode dictionary)
        {
            // Forwards to the base setter; the private constructor uses it to bind the node.
            base.SetDictionary(dictionary);
        }

        private PdfDictionaryWrapper(ObjectTree.TreeNode dictionary)
        {
            SetDictionary(dictionary);
        }
    }
}
