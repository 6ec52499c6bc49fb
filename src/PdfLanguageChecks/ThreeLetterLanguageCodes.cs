using System;
using System.Globalization;
using System.Linq;

namespace PdfLanguageChecks
{
    /// <summary>
    /// Three-letter ISO 639-2 language codes, as the cultures of the framework know them.
    /// </summary>
    internal static class ThreeLetterLanguageCodes
    {
        public static bool IsKnown(string code)
        {
            return CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Any(culture => string.Equals(culture.ThreeLetterISOLanguageName, code, StringComparison.OrdinalIgnoreCase));
        }
    }
}
