using System.Globalization;
using FENREZA.Matterhorn.Properties;
using FormFields;

namespace FormFieldTuKeyCheck
{
    class FormFieldTuKeyRule : CheckVisitors.PdfCheckBase
    {
        public override void OnField(FormField arg)
        {
            // Fields that do not print, and fields without a widget annotation, pass
            // without needing an alternate name.
            if (!UtilFunctions.IsPrintable(arg) || UtilFunctions.ContainsWidgetAnnot(arg) == false || arg.AlternateName != null)
            {
                IncrementPassed();
                return;
            }
            // The field's name and the field itself fill the message placeholders.
            FailOnField(arg, string.Format(CultureInfo.CurrentCulture, Resources.CheckFailFormFieldHasTUKey, arg.Name, arg));
        }


        public override string Id => BaseId + "-1";


        public override string Caption => Resources.CheckCaptionFormFieldHasTUKey;

        public override uint UAWeight => 1;
    }
}
