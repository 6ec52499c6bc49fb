/*
 * Picks the concrete choice-field wrapper for a field dictionary by testing one bit of its Ff
 * integer.
 */
using ObjectTree;
using App.Caching2;

namespace ChoiceFields {
  abstract class ChoiceField: FormFields2.FormField {
    internal static ChoiceFields.ChoiceField CreateFromPOS(TreeNode dict) {
      PdfIntegers.PdfInteger rect = dict.GetInteger(CacheKey.Ff);
      int fl = rect == null ? 0 : rect.GetIntValue();
      // An absent Ff counts as 0, so it falls through to the list-box branch.
      if ((fl & 131072) != 0) return ComboBoxFields.ComboBoxField.CreateFromPOS(dict);
      return ListBoxFields.ListBoxField.CreateFromPOS(dict);
    }
    protected ChoiceField(TreeNode dictionary): base(dictionary) {
    }
  }
}
