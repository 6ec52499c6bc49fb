/*
 * Wraps a field dictionary that TerminalFieldFactory picks when neither the 65536 nor the 32768
 * bit of Ff is set.
 */
using ObjectTree;
using Model3;

namespace TextFields2 {
  class TextField: WidgetFields.TerminalFieldFactory {
    internal static TextField CreateFromPOS(TreeNode dict) {
      // The new wrapper is stored as the node's annotation, so later lookups reuse it instead of
      // building another.
      if (dict.GetAnnotation() == null) dict.SetAnnotation(new TextFields2.TextField(dict));
      return (TextFields2.TextField)dict.GetAnnotation();
    }
    private TextField(TreeNode dictionary): base(dictionary) {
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
