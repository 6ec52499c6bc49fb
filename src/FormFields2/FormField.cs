/*
 * Base wrapper for form-field dictionaries. A static factory picks the subclass from FT and, for
 * Btn and Ch, from Ff bits, then caches it as the node's annotation. Properties read and write
 * entries of the root record directly. Format falls back to the parent's value, while the other
 * getters return null when their entry is absent. Subclasses supply Value and DefaultValue.
 */
using System.Text;

namespace FormFields2 {
  abstract class FormField: DictionaryBases.DictionaryBase, Document.Tree.ITreeNode {
    /// <summary>
    /// A node that already carries an annotation is returned as is, so each dictionary keeps one
    /// wrapper; the cast assumes that annotation is a FormFields2.FormField.
    /// </summary>
    public static FormField CreateFromPOS(ObjectTree.TreeNode o) {
      if (o.GetAnnotation() == null) {
        PdfNames.PdfName fieldType = (PdfNames.PdfName)o.GetName(App.Caching2.CacheKey.FT);
        // No FT yields a PdfFieldValue; Tx, Btn, Ch and Sig go to their own factories, Btn and Ch
        // then branch on Ff, and any other FT throws a PageException.
        if (fieldType == null) return PdfFieldValues.PdfFieldValue.CreateFromPOS(o); 
        else if (fieldType.Symbol == App.Caching2.CacheKey.Tx) return PdfFormFields.PdfFormField.CreateFromPOS(o); 
        else if (fieldType.Symbol == App.Caching2.CacheKey.Btn) return WidgetFields.TerminalFieldFactory.CreateFromPOS(o); 
        else if (fieldType.Symbol == App.Caching2.CacheKey.Ch) return ChoiceFields.ChoiceField.CreateFromPOS(o); 
        else if (fieldType.Symbol == App.Caching2.CacheKey.Sig) return PdfNullFields.PdfEmptyFieldValue.CreateFromPOS(o); 
        else throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874151885));
      } 
      else return (FormFields2.FormField)o.GetAnnotation();
    }
    protected FormField(ObjectTree.TreeNode dictionary) {
      this.SetDictionary(dictionary);
    }
    public Naming.NameWrapper Format {
      get {
        // A field may lack FT, so the getter walks up through Parent: a kid without FT under a
        // parent whose FT is Tx reports Tx. It is null when no ancestor has FT.
        PdfNames.PdfName fieldType = this.GetRootRecord().GetName(App.Caching2.CacheKey.FT);
        if (fieldType != null) return Naming.NameWrapper.CreateFromPOS(fieldType);
        return this.Parent?.Format;
      }
      set => this.GetRootRecord().SetChild(App.Caching2.CacheKey.FT, value?.Value);
    }
    public FormField Parent {
      get {
        ObjectTree.TreeNode parent = this.GetRootRecord().GetNode(App.Caching2.CacheKey.Parent);
        // The parent goes through the same factory, so repeated reads return its cached wrapper.
        if (parent != null) return (FormFields2.FormField)FormFields2.FormField.CreateFromPOS(parent);
        return null;
      }
      set => this.GetRootRecord().SetChild(App.Caching2.CacheKey.Parent, value?.GetDictionary());
    }
    public KidCollections.KidCollection Kids {
      get {
        // Kids is null, not an empty collection, when the entry is absent.
        NodeModel.SequenceNode kids = this.GetRootRecord().GetArray(App.Caching2.CacheKey.Kids);
        if (kids != null) return KidCollections.KidCollection.CreateFromPOS(kids);
        return null;
      }
      set => this.GetRootRecord().SetChild(App.Caching2.CacheKey.Kids, value?.GetDictionary());
    }
    public App.Text.TextBinding Top {
      get {
        Payloads.BlobNode text = this.GetRootRecord().GetString(App.Caching2.CacheKey.T);
        if (text != null) return App.Text.TextBinding.CreateFromPOS(text);
        return null;
      }
      set => this.GetRootRecord().SetChild(App.Caching2.CacheKey.T, value?.GetDictionary());
    }
    public App.Text.TextBinding Upper {
      get {
        Payloads.BlobNode text = this.GetRootRecord().GetString(App.Caching2.CacheKey.TU);
        if (text != null) return App.Text.TextBinding.CreateFromPOS(text);
        return null;
      }
      set => this.GetRootRecord().SetChild(App.Caching2.CacheKey.TU, value?.GetDictionary());
    }
    public App.Text.TextBinding Middle {
      get {
        Payloads.BlobNode text = this.GetRootRecord().GetString(App.Caching2.CacheKey.TM);
        if (text != null) return App.Text.TextBinding.CreateFromPOS(text);
        return null;
      }
      set => this.GetRootRecord().SetChild(App.Caching2.CacheKey.TM, value?.GetDictionary());
    }
    public PdfIntegerNumbers.PdfIntegerNumber Flags2 {
      get { 
        PdfIntegers.PdfInteger flags = this.GetRootRecord().GetInteger(App.Caching2.CacheKey.Ff);
        if (flags != null) return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(flags);
        return null;
      }
      set => this.GetRootRecord().SetChild(App.Caching2.CacheKey.Ff, value?.GetInteger());
    }
    public abstract Model3.PdfObject Value {
      get; set;
    }
    public abstract Model3.PdfObject DefaultValue {
      get; set;
    }
  }
}
