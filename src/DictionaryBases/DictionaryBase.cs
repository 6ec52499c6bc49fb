/*
 * Binds a DictionaryBase wrapper to a tree node and keeps it on that node as its annotation. Later
 * lookups on the same node return that wrapper, and GetRootRecord gives access to the node's
 * entries as a group.
 */
namespace DictionaryBases
{
    internal class DictionaryBase : 
        Model3.PdfObject
    {
    
        internal static DictionaryBase CreateFromPOS(
            ObjectTree.TreeNode dict)
        {
            // A node that has no annotation yet gets a new wrapper. An existing annotation is
            // reused and rebound to this node; an annotation that is not a DictionaryBase makes
            // the cast throw.
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new DictionaryBase());
            }

            ((DictionaryBase)dict.GetAnnotation()).SetDictionary(dict);

            return ((DictionaryBase)dict.GetAnnotation());
        }



        public ObjectTree.TreeNode GetRootRecord()
        {
            return this.GetDictionary().AsGroup();
        }
        
        public void SetDictionary(ObjectTree.TreeNode a)
        {
            base.SetDictionary(a);
        }


    }
}
