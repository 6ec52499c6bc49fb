/*
 * Wraps a dictionary node as an annotation with typed, nullable accessors for its W, S and D
 * entries. The wrapper is stored on the node itself through its annotation slot, so every path
 * through CreateFromPOS gets one shared instance per node. Getters return null when an entry is
 * absent, and setters pass the wrapped node, or null, to SetChild.
 */
#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using App.Caching2;
using Arrays;
using DictionaryBases;
using Naming;
using Numbers;
using PdfNames;
using Tree.Numerics;

namespace PdfAnnotations {
   internal class PdfAnnotation : DictionaryBase {

      /// <summary>
      /// Reuses the wrapper already attached to dict, so two calls with the same node return the
      /// same object; if dict already carries a wrapper of another type, the cast throws
      /// InvalidCastException.
      /// </summary>
      internal static PdfAnnotation CreateFromPOS(ObjectTree.TreeNode dict) {
         if (dict.GetAnnotation() == null) {
            dict.SetAnnotation(new PdfAnnotation(dict));
         }
         return (PdfAnnotation)dict.GetAnnotation();
      }

      /// <summary>
      /// Create a new instance of an annotation
      /// </summary>
      /// <returns>New annotation</returns>
      public static PdfAnnotation CreateAnnotation() {
         return CreateFromPOS(new ObjectTree.TreeNode());
      }

      private PdfAnnotation(ObjectTree.TreeNode dict) {
         SetDictionary(dict);
      }


      public NumberNode Border {
         get {
            NumericNode p = GetRootRecord().GetNumber(CacheKey.W);
            if (p != null) {
               return NumberNode.CreateFromPOS(p);
            }
            return null;
         }
         set {
            GetRootRecord().SetChild(CacheKey.W, value?.Number);
         }
      }

      public NameWrapper ObjectType {
         get {
            // Backed by the S key; null when it is absent.
            PdfName name = GetRootRecord().GetName(CacheKey.S);
            if (name != null) {
               return NameWrapper.CreateFromPOS(name);
            }
            return null;
         }
         set {
            GetRootRecord().SetChild(CacheKey.S, value?.Value);
         }
      }


      public NumberArray ColorValues {
         get {
            NodeModel.SequenceNode arr = GetRootRecord().GetArray(CacheKey.D);
            if (arr != null) {
               return NumberArray.CreateFromPOS(arr);
            }
            return null;
         }
         set {
            GetRootRecord().SetChild(CacheKey.D, value?.GetArray());
         }
      }
   }
}
