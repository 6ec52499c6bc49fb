#pragma warning disable CSE0003, CSE0001
#pragma warning disable CS0023, CS8632
using AnnotationFields;
using App.Caching2;
using DictionaryBases;

namespace PdfPageBoxes {
   /// <summary>
   /// 'BoxColorInfo' - a dictionary object containing visual characteristics of the associated page
   /// </summary>
   internal class BoxColorInfo : DictionaryBase {

      /// <summary>
      /// Each wrapper uses the wrapped dictionary as its boxes node, set in the constructor,
      /// and all four box properties read and write that node.
      /// </summary>
      private readonly ObjectTree.TreeNode boxes;

      /// <summary>
      /// Get or create the wrapper of the given dictionary
      /// </summary>
      /// <param name="dict"></param>
      /// <returns></returns>
      internal static BoxColorInfo CreateFromPOS(ObjectTree.TreeNode dict) {
         // The wrapper is cached on dict, and its boxes node is dict itself.
         if (dict.GetAnnotation() == null) {
            dict.SetAnnotation(new BoxColorInfo(dict));
         }
         return (BoxColorInfo)dict.GetAnnotation();
      }


      private BoxColorInfo(ObjectTree.TreeNode dict) {
         // boxes is the wrapped dictionary itself, so boxes already present in it are read and
         // assigned boxes are stored in it.
         boxes = dict;
         SetDictionary(dict);
      }


      /// <summary>
      /// Get or set the 'CropBox' entry
      /// </summary>
      public BoxStyle CropBox {
         get {
            // The CropBox getter returns null when the wrapped dictionary has no CropBox entry.
            ObjectTree.TreeNode dict = boxes.GetNode(CacheKey.CropBox);
            if (dict is not null) {
               return BoxStyle.CreateFromPOS(dict);
            }
            return null;
         }
         set {
            // Assigning null passes null to SetChild for CropBox.
            boxes.SetChild(CacheKey.CropBox, value?.GetDictionary());
         }
      }


      /// <summary>
      /// Get or set the 'BleedBox' entry
      /// </summary>
      public BoxStyle BleedBox {
         get {
            // Reads BleedBox from the boxes node; null when the entry is absent.
            ObjectTree.TreeNode dict = boxes.GetNode(CacheKey.BleedBox);
            if (dict is not null) {
               return BoxStyle.CreateFromPOS(dict);
            }
            return null;
         }
         set {
            boxes.SetChild(CacheKey.BleedBox, value?.GetDictionary());
         }
      }


      /// <summary>
      /// Get or set the 'TrimBox' entry
      /// </summary>
      public BoxStyle TrimBox {
         get {
            // Reads TrimBox from the boxes node; null when the entry is absent.
            ObjectTree.TreeNode dict = boxes.GetNode(CacheKey.TrimBox);
            if (dict is not null) {
               return BoxStyle.CreateFromPOS(dict);
            }
            return null;
         }
         set {
            boxes.SetChild(CacheKey.TrimBox, value?.GetDictionary());
         }
      }


      /// <summary>
      /// Get or set the 'ArtBox' entry
      /// </summary>
      public BoxStyle ArtBox {
         get {
            // Reads ArtBox from the boxes node; null when the entry is absent.
            ObjectTree.TreeNode dict = boxes.GetNode(CacheKey.ArtBox);
            if (dict is not null) {
               return BoxStyle.CreateFromPOS(dict);
            }
            return null;
         }
         set {
            boxes.SetChild(CacheKey.ArtBox, value?.GetDictionary());
         }
      }

   }
}
