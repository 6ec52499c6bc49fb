/*
 * Wraps a field dictionary as a combo-box choice field, reusing one wrapper per node.
 */
using ObjectTree;
using Model3;

namespace ComboBoxFields {
  class ComboBoxField: ChoiceFields.ChoiceField {
    internal static ComboBoxField CreateFromPOS(TreeNode dict) {
      // The wrapper is stored as the node's annotation, so later calls on that node return the
      // same instance.
      if (dict.GetAnnotation() == null) dict.SetAnnotation(new ComboBoxField(dict));
      return (ComboBoxFields.ComboBoxField)dict.GetAnnotation();
    }
    private ComboBoxField(TreeNode dictionary): base(dictionary) {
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
