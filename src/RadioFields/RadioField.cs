/*
 * Wraps a field dictionary that TerminalFieldFactory picks when Ff has 32768 set and 65536 clear,
 * one wrapper per node.
 */
using ObjectTree;
using Model3;

namespace RadioFields {
  class RadioField: WidgetFields.TerminalFieldFactory {
    internal static RadioField CreateFromPOS(TreeNode dict) {
      // A wrapper is created only on the first call for a node; later calls cast the cached
      // annotation.
      if (dict.GetAnnotation() == null) dict.SetAnnotation(new RadioField(dict));
      return (RadioFields.RadioField)dict.GetAnnotation();
    }
    private RadioField(TreeNode dictionary): base(dictionary) {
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
