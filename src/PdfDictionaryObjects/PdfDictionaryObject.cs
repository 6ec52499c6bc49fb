#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using Model3;

namespace PdfDictionaryObjects {
   internal class PdfDictionaryObject : PdfObject {

      /// <summary>
      /// Get or create the wrapper of the given object
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      public static PdfDictionaryObject CreateFromPOS(Tree.Core.TreeNode o) {
         // The first call attaches the wrapper to the node; later calls return that same instance.
         if (o.GetAnnotation() == null) {
            o.SetAnnotation(new PdfDictionaryObject(o));
         }
         return (PdfDictionaryObject)o.GetAnnotation();
      }

      private PdfDictionaryObject(Tree.Core.TreeNode node) {
         SetDictionary(node);
      }
   }
}
