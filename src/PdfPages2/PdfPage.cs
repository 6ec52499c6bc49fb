/*
 * Wraps a dictionary node as a form field page object and builds new ones prefilled as a button
 * widget annotation. Values under V and DV are read as a text binding for slot nodes or a stream
 * wrapper for keyed nodes, and any other node kind raises PageException. The wrapper is cached on
 * the node, and absent entries read as null.
 */
#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using System;
using App.Caching2;
using App.Errors;
using App.Text;
using Document.Tree;
using FormFields3;
using LengthLimits;
using Model3;
using Naming;
using PdfGeometry;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfStreams;

namespace PdfPages2 {
   internal class PdfPage : FormField, ILengthConstrained, ITreeNode {

      /// <summary>
      /// Returns the wrapper already cached on dict, creating and attaching one only on first use.
      /// </summary>
      internal static PdfPage CreateFromPOS(ObjectTree.TreeNode dict) {
         if (dict.GetAnnotation() == null) {
            dict.SetAnnotation(new PdfPage(dict));
         }
         return (PdfPage)dict.GetAnnotation();
      }

      /// <summary>
      /// Create a new instance
      /// </summary>
      /// <param name="rect">Value for the Rect entry</param>
      /// <returns>New instance</returns>
      public static PdfPage CreatePage(TransformMatrix rect) {
         PdfPage annotation = CreateFromPOS(new ObjectTree.TreeNode());
         annotation.Type = NameWrapper.FromKey(CacheKey.Annot);
         annotation.Subtype = NameWrapper.FromKey(CacheKey.Widget);
         annotation.Rect = rect;
         annotation.GetRootRecord().GetOrCreateContext();
         annotation.Format = NameWrapper.FromKey(CacheKey.Btn);

         // BorderColour gets three zero reals, giving the array [0 0 0].
         NodeModel.SequenceNode array = new NodeModel.SequenceNode();
         array.Add(new PdfNumeric.PdfReal(0d));
         array.Add(new PdfNumeric.PdfReal(0d));
         array.Add(new PdfNumeric.PdfReal(0d));
         annotation.GetRootRecord().SetChild(CacheKey.BorderColour, array);
         return annotation;
      }

      private PdfPage(ObjectTree.TreeNode dict) : base(dict) { }

      public override PdfObject Value {
         get {
            Tree.Core.TreeNode p = GetRootRecord().GetChild(CacheKey.V);
            if (p == null) {
               return null;
            }

            // A V entry that is neither a slot nor a keyed node throws instead of returning null,
            // so callers must expect PageException for other entry kinds.
            if (p.IsSlot()) {
               return TextBinding.CreateFromPOS(p.AsSlot());
            } else if (p.IsKeyed()) {
               return PdfStreamWrapper.CreateFromPOS(p.AsKeyed());
            } else {
               throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587890581));
            }
         }
         set {
            // Stores the wrapped node of value, or null when value is null; reading it back
            // succeeds only for the node kinds the getter maps.
            GetRootRecord().SetChild(CacheKey.V, value?.GetDictionary());
         }
      }
      public override PdfObject DefaultValue {
         get {
            Tree.Core.TreeNode p = GetRootRecord().GetChild(CacheKey.DV);
            if (p == null) {
               return null;
            }

            // DV follows the same mapping as Value, so a slot yields TextBinding and a keyed node
            // yields PdfStreamWrapper.
            if (p.IsSlot()) {
               return TextBinding.CreateFromPOS(p.AsSlot());
            } else if (p.IsKeyed()) {
               return PdfStreamWrapper.CreateFromPOS(p.AsKeyed());
            } else {
               throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670037621));
            }
         }
         set {
            GetRootRecord().SetChild(CacheKey.DV, value?.GetDictionary());
         }
      }
      public PdfIntegerNumber MaxLen {
         get {
            PdfInteger nums = GetRootRecord().GetInteger(CacheKey.MaxLen);
            if (nums != null) {
               return PdfIntegerNumber.CreateFromPOS(nums);
            }
            return null;
         }
         set {
            GetRootRecord().SetChild(CacheKey.MaxLen, value?.GetInteger());
         }
      }
   }
}
