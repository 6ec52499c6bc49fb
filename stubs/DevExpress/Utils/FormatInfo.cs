// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a column's display format: a numeric format applies FormatString to numbers, either as a composite format ("{0:...}") or as a format string.
using System;
using System.Globalization;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = "";

        internal string Format(object value)
        {
            if (FormatType == FormatType.Numeric && !string.IsNullOrEmpty(FormatString) && value is IFormattable formattable && !(value is DateTime))
            {
                return FormatString.Contains("{0")
                    ? string.Format(CultureInfo.CurrentCulture, FormatString, value)
                    : formattable.ToString(FormatString, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
