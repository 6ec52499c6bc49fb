/*
 * Wraps an array node as a rectangle of exactly four numbers and builds new ones from four reals.
 * The length check runs only when a wrapper is first created for an array, because later calls
 * return the wrapper cached on the node.
 */
#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using System;
using System.Linq;
using Numbers;
using PdfArrayBases;

namespace PdfRectangles {
   /// <summary>
   /// A pdf array of exactly four numbers.
   /// </summary>
   internal class PdfRectangle : PdfArrayBase {

      /// <summary>
      /// Wrap a PDF array of exactly four numbers.
      /// </summary>
      /// <param name="array"></param>
      /// <returns></returns>
      internal static PdfRectangle CreateFromPOS(NodeModel.SequenceNode array) {
         if (array.GetAnnotation() == null) {
            array.SetAnnotation(new PdfRectangle(array));
         }
         return (PdfRectangle)array.GetAnnotation();
      }


      /// <summary>
      /// Create an instance from four coordinates.
      /// </summary>
      /// <returns></returns>
      public static PdfRectangle FromCoordinates(double t, double x, double y, double z) {
         // Stores the arguments in order at indices 0 to 3, so FromCoordinates(0, 0, 612, 792)
         // yields [0 0 612 792] and this[2] reads 612.
         NodeModel.SequenceNode array = new NodeModel.SequenceNode();
         array.Add(new PdfNumeric.PdfReal(t));
         array.Add(new PdfNumeric.PdfReal(x));
         array.Add(new PdfNumeric.PdfReal(y));
         array.Add(new PdfNumeric.PdfReal(z));
         return CreateFromPOS(array);
      }


      private PdfRectangle(NodeModel.SequenceNode array) {
         if (array.Count != 4) {
            throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670037995));
         }
         InitializeFrom(array);
      }

      public NumberNode this[int idx] {
         get {
            return NumberNode.CreateFromPOS(GetArray().GetChild(idx).AsNumeric());
         }
         set {
            // value must not be null, because value.Number is read without a check and would throw
            // NullReferenceException.
            GetArray().SetChild(idx, value.Number);
         }
      }

   }
}
