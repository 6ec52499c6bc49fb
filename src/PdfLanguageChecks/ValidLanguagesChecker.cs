using System;
using System.Globalization;
using System.Linq;

namespace PdfLanguageChecks
{
    /// <summary>
    /// Two-letter ISO 639-1 language codes, as the cultures of the framework know them.
    /// </summary>
    internal static class ValidLanguagesChecker
    {
        public static bool IsIso639(string code)
        {
            return CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Any(culture => string.Equals(culture.TwoLetterISOLanguageName, code, StringComparison.OrdinalIgnoreCase));
        }
    }
}
