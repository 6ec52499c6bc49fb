#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using Model3;
using PdfText;

namespace PdfArrayBases {
   /// <summary>
   /// Superclass for wrappers of array objects
   /// </summary>
   internal class PdfArrayBase : PdfObject {
      /// <summary>
      /// Factory method to create a wrapper
      /// </summary>
      /// <param name="array"></param>
      /// <returns></returns>
      internal static PdfArrayBase CreateFromPOS(NodeModel.SequenceNode array) {
         // Builds a new wrapper on every call and does not cache it on the node.
         return new PdfArrayBase(array);
      }

      /// <summary>
      /// Exists for subclasses
      /// </summary>
      protected PdfArrayBase() { }

      protected PdfArrayBase(NodeModel.SequenceNode array) {
         InitializeFrom(array);
      }

      [System.Runtime.CompilerServices.SpecialName]
      public NodeModel.SequenceNode GetArray() {
         // The array is stored as the wrapper's dictionary node and read back as a list.
         return GetDictionary().AsList();
      }

      [System.Runtime.CompilerServices.SpecialName]
      protected void InitializeFrom(NodeModel.SequenceNode array) {
         SetDictionary(array);
      }

      /// <summary>
      /// Always returns true, whatever the collector or the isNew flag.
      /// </summary>
      internal override bool Accept(PdfStringCollector collector, bool isNew) {
         return true;
      }


   }
}
