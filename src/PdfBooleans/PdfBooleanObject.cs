#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using Model3;

namespace PdfBooleans {
   /// <summary>
   /// A PDFObject that is a boolean
   /// </summary>
   internal class PdfBooleanObject : PdfObject {

      internal static PdfBooleanObject CreateFromPOS(BooleanNodes.BooleanNode boolean) {
         // One wrapper per boolean node; later calls return the wrapper already attached to it.
         if (boolean.GetAnnotation() == null) {
            boolean.SetAnnotation(new PdfBooleanObject(boolean));
         }
         return (PdfBooleanObject)boolean.GetAnnotation();
      }

      /// <summary>
      /// Create a new instance of a boolean
      /// </summary>
      /// <param name="value">True or false</param>
      /// <returns>New boolean</returns>
      public static PdfBooleanObject FromBool(bool value) {
         // Each call makes a new node, so two calls with the same value give two separate
         // wrappers.
         BooleanNodes.BooleanNode b = new BooleanNodes.BooleanNode(value);
         return CreateFromPOS(b);
      }

      /// <summary>
      /// Force constructors through the factory method
      /// </summary>
      /// <param name="boolean">The boolean to be wrapped</param>
      protected PdfBooleanObject(BooleanNodes.BooleanNode boolean) {
         SetBoolean(boolean);
      }

      [System.Runtime.CompilerServices.SpecialName]
      public BooleanNodes.BooleanNode GetBoolean() {
         // Reads back the node that SetBoolean stored as the dictionary.
         return GetDictionary().AsPair();
      }

      [System.Runtime.CompilerServices.SpecialName]
      public void SetBoolean(BooleanNodes.BooleanNode boolean) {
         SetDictionary(boolean);
      }

   }
}
