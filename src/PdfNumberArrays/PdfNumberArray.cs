#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using System;
using App.Caching2;
using Naming;
using PdfArrayBases;
using PdfNames;

namespace PdfNumberArrays {
   /// <summary>
   /// An array of exactly four entries.
   /// </summary>
   internal class PdfNumberArray : PdfArrayBase {

      /// <summary>
      /// Wrap an array, which must have exactly four entries.
      /// </summary>
      /// <param name="array"></param>
      /// <returns></returns>
      internal static PdfNumberArray CreateFromPOS(NodeModel.SequenceNode array) {
         // Caching happens only after the constructor's length check passes; an array whose length
         // is not four throws before anything is attached.
         if (array.GetAnnotation() == null) {
            array.SetAnnotation(new PdfNumberArray(array));
         }
         return (PdfNumberArray)array.GetAnnotation();
      }


      /// <summary>
      /// Create a default instance of four entries.
      /// </summary>
      /// <returns>New object</returns>
      public static PdfNumberArray CreateFilledArray() {
         // Four Zero-name entries meet the length rule in the constructor.
         NodeModel.SequenceNode array = new NodeModel.SequenceNode();
         array.Add(new PdfName(CacheKey.Zero));
         array.Add(new PdfName(CacheKey.Zero));
         array.Add(new PdfName(CacheKey.Zero));
         array.Add(new PdfName(CacheKey.Zero));
         return CreateFromPOS(array);
      }

      /// <summary>
      /// Private constructor, because all access to array-based wrappers must be via CreateFromPOS
      /// </summary>
      /// <param name="array">Must be of length 4</param>
      private PdfNumberArray(NodeModel.SequenceNode array) {
         // The length is checked only here; a later change to the array's length is not detected.
         if (array.Count != 4) {
            throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989873527));
         }

         InitializeFrom(array);
      }

      public NameWrapper this[int idx] {
         get {
            // An index outside 0 to 3 is passed straight to GetChild without a check here.
            return NameWrapper.CreateFromPOS(GetArray().GetChild(idx).AsIndexed());
         }
         set {
            // A null value throws NullReferenceException when value.Value is read.
            GetArray().SetChild(idx, value.Value);
         }
      }
   }
}
