/*
 * Presents a field's Kids array as an indexed list whose elements may be child fields or widget
 * annotations. Writes store each object's root record, and reads wrap the stored dictionary again,
 * picking the wrapper from its Subtype and FT entries. Removal and lookup match by dictionary and
 * only recognise the wrapper types they test for.
 */
using System;
using System.Collections.Generic;
using ObjectTree;
using App.Caching2;

namespace KidCollections {
  class KidCollection: PdfArrayBases.PdfArrayBase {
    internal static KidCollection CreateFromPOS(NodeModel.SequenceNode array) {
      if (array.GetAnnotation() == null) array.SetAnnotation(new KidCollection(array));
      return (KidCollections.KidCollection)array.GetAnnotation();
    }
    public static KidCollection CreateEmpty() {
      var cd = CreateFromPOS(new NodeModel.SequenceNode());
      cd.GetArray().GetOrCreateContext();
      return cd;
    }
    private KidCollection(NodeModel.SequenceNode array) {
      InitializeFrom(array);
    }
    public int Count {
      get {
        return this.GetArray().Count;
      }
    }
    public void Add(Document.Tree.ITreeNode node) {
      this.GetArray().Add(node.GetRootRecord());
    }
    public void Add(PdfAnnotations2.PdfAnnotation annotation) {
      this.GetArray().Add(annotation.GetRootRecord());
    }
    public void Insert(int index, Document.Tree.ITreeNode node) {
      this.GetArray().Insert(index, node.GetRootRecord());
    }
    public void Insert(int index, PdfAnnotations2.PdfAnnotation annotation) {
      this.GetArray().Insert(index, annotation.GetRootRecord());
    }
    public void RemoveAt(int index) {
      this.GetArray().RemoveAt(index);
    }
    /// <summary>
    /// Any ITreeNode that is neither kind of FormField is ignored and leaves the array unchanged.
    /// </summary>
    public void Remove(Document.Tree.ITreeNode node) {
      if (node is FormFields2.FormField) this.GetArray().Remove(((FormFields2.FormField)(object)node).GetDictionary()); else if (node is FormFields3.FormField) this.GetArray().Remove(((FormFields3.FormField)(object)node).GetDictionary());
    }
    public void Remove(PdfAnnotations2.PdfAnnotation annotation) {
      this.GetArray().Remove(annotation.GetDictionary());
    }
    public int IndexOf(Document.Tree.ITreeNode node) {
      // A node of any other type gives -1 without searching the array.
      if (node is FormFields2.FormField) return this.GetArray().IndexOf(((FormFields2.FormField)(object)node).GetDictionary()); else if (node is FormFields3.FormField) return this.GetArray().IndexOf(((FormFields3.FormField)(object)node).GetDictionary()); else if (node is PdfAnnotations2.PdfAnnotation) return this.GetArray().IndexOf(((PdfAnnotations2.PdfAnnotation)(object)node).GetDictionary()); else return -1;
    }
    public DictionaryBases.DictionaryBase this[int index] {
      get {
        TreeNode kid = (TreeNode) this.GetArray().GetChild(index).AsGroup();
        // When Subtype is present, only Widget is accepted. It becomes a FormFields3 field if FT
        // is also present and a PdfAnnotation otherwise, and any other subtype throws a
        // PageException.
        if (kid.GetChild(CacheKey.Subtype) != null) {
          if (kid.GetName(CacheKey.Subtype).Symbol == CacheKey.Widget) {
            if (kid.GetChild(CacheKey.FT) != null) return FormFields3.FormField.CreateFromPOS(kid); else return PdfAnnotations2.PdfAnnotation.CreateFromPOS(kid);
          } else throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856115645));
        }
        // With no Subtype the kid is taken as a field and dispatched on FT by the FormFields2
        // factory.
        return FormFields2.FormField.CreateFromPOS(kid);
      }
      set {
        // The setter stores the value's root record at the index, and the getter builds the
        // wrapper again from it.
        this.GetArray().SetChild(index, value.GetRootRecord());
      }
    }
    public void Clear() {
      this.GetArray().Clear();
    }
  }
}
