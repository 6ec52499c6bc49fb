/*
 * Presents a sequence node of field or annotation dictionaries as a list. Writes store only each
 * item's dictionary, and reads wrap the stored dictionary again, choosing the wrapper type from
 * the keys it holds; wrappers are cached on each node's annotation.
 */
using ObjectTree;
using App.Caching2;

namespace FieldCollections {
  class FieldCollection: PdfArrayBases.PdfArrayBase {
    internal static FieldCollection CreateFromPOS(NodeModel.SequenceNode array) {
      if (array.GetAnnotation() == null) array.SetAnnotation(new FieldCollection(array));
      return (FieldCollections.FieldCollection)array.GetAnnotation();
    }
    public static FieldCollection CreateEmpty() {
      var cd = CreateFromPOS(new NodeModel.SequenceNode());
      cd.GetArray().GetOrCreateContext();
      return cd;
    }
    private FieldCollection(NodeModel.SequenceNode array) {
      InitializeFrom(array);
    }
    public int Count {
      get {
        return this.GetArray().Count;
      }
    }
    /// <summary>
    /// Only the item's dictionary goes into the array, so the element read back is whatever wrapper
    /// that dictionary's keys select.
    /// </summary>
    public void Add(Model3.PdfObject item) {
      this.GetArray().Add(item.GetDictionary());
    }
    public void Insert(int index, Model3.PdfObject item) {
      this.GetArray().Insert(index, item.GetDictionary());
    }
    public void RemoveAt(int index) {
      this.GetArray().RemoveAt(index);
    }
    public Model3.PdfObject this[int index] {
      get {
        TreeNode field = this.GetArray().GetDictionaryChild(index);
        bool hasFieldType = field.GetChild(CacheKey.FT) != null;
        bool hasSubtype = field.GetChild(CacheKey.Subtype) != null;
        // FT with Subtype gives a FormFields3 field, FT alone goes through the FormFields2
        // factory, and anything else, including Subtype alone, is read as an annotation.
        if (hasFieldType & hasSubtype) return (FormFields3.FormField.CreateFromPOS(field)); else if (hasFieldType) return (FormFields2.FormField)FormFields2.FormField.CreateFromPOS(field); else return PdfAnnotations2.PdfAnnotation.CreateFromPOS(field);
      }
      set {
        this.GetArray().SetChild(index, value.GetDictionary());
      }
    }
  }
}
