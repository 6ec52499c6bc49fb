/*
 * Wraps a field dictionary that TerminalFieldFactory picks when Ff has the 65536 bit set, keeping
 * one wrapper per node.
 */
using ObjectTree;
using Model3;

namespace PushButtonFields {
  class PushButtonField: WidgetFields.TerminalFieldFactory {
    internal static PushButtonField CreateFromPOS(TreeNode dict) {
      // The annotation slot caches the wrapper, so repeat calls on the same node yield the same
      // object.
      if (dict.GetAnnotation() == null) dict.SetAnnotation(new PushButtonField(dict));
      return (PushButtonFields.PushButtonField)dict.GetAnnotation();
    }
    private PushButtonField(TreeNode dictionary): base(dictionary) {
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
