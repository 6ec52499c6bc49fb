/*
 * Wraps a field dictionary as a list-box choice field, with one cached wrapper per node.
 */
using ObjectTree;
using Model3;

namespace ListBoxFields {
  class ListBoxField: ChoiceFields.ChoiceField {
    internal static ListBoxField CreateFromPOS(TreeNode dict) {
      // Only a node without an annotation gets a new wrapper; otherwise the stored one is
      // returned.
      if (dict.GetAnnotation() == null) dict.SetAnnotation(new ListBoxField(dict));
      return (ListBoxFields.ListBoxField)dict.GetAnnotation();
    }
    private ListBoxField(TreeNode dictionary): base(dictionary) {
    }
    public override PdfObject Value {
      get { return null; }
      set { }
    }
    public override PdfObject DefaultValue {
      get { return null; }
      set { }
    }
  }
}
