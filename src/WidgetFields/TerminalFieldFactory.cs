/*
 * Abstract base for the field kinds reached from FT Btn, with a factory that splits them by two Ff
 * bits.
 */
using System;
using App.Caching2;
using ObjectTree;
using FormField = FormFields2.FormField;

namespace WidgetFields {
  abstract class TerminalFieldFactory: FormField {
    internal static TerminalFieldFactory CreateFromPOS(TreeNode dict) {
      PdfIntegers.PdfInteger rect = dict.GetInteger(CacheKey.Ff);
      Int32 fl = rect == null ? 0 : rect.GetIntValue();
      // A set 65536 bit gives a push button whatever 32768 holds. With both bits clear, including
      // a missing Ff read as 0, the result is a text field, and 32768 alone gives a radio field.
      if ((fl & 65536) != 0) return PushButtonFields.PushButtonField.CreateFromPOS(dict); else if ((fl & 65536) == 0 && (fl & 32768) == 0) return TextFields2.TextField.CreateFromPOS(dict); else if ((fl & 65536) == 0 && (fl & 32768) != 0) return RadioFields.RadioField.CreateFromPOS(dict); else throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670038103));
    }
    protected TerminalFieldFactory(TreeNode dictionary): base(dictionary) {

    }
  }
}
