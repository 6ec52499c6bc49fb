/*
 * Validates the document catalog's Lang entry once, when OnDocumentStart runs. A missing entry
 * fails and an empty one passes. Any other value must match the BCP 47 syntax pattern, and then
 * its primary subtag is judged by its length against language-code lookups.
 */
using FENREZA.Matterhorn;
using App.Filtering;
using CheckVisitors;
using System;
using System.Text.RegularExpressions;
using Properties = FENREZA.Matterhorn.Properties;

namespace PdfLanguageChecks
{
    internal class LanguageValidationCheck : PdfCheckBase
    {
        /// <summary>
        /// The language-tag syntax of BCP 47: a primary subtag of one to eight letters, then any
        /// number of hyphen-separated subtags of one to eight letters or digits, e.g. "en-US".
        /// </summary>
        private static readonly Regex LanguageTagPattern = new Regex(@"^([a-zA-Z]{1,8})(-([a-zA-Z0-9]{1,8}))*$");

        public override string Id
        {
            get { return "ValidLanguage"; }
        }

        public override string Caption
        {
            get { return Properties.Resources.CheckCaptionValidLanguage; }
        }

        public override uint UAWeight
        {
            get { return 1; }
        }

        public override void OnDocumentStart()
        {
            // This is null both when the catalog is missing and when it has no Lang, and both
            // cases count as a failure.
            var lang = CurrentDocument.GetCatalog()?.Lang;
            if (lang == null)
            {
                AddFailure(Properties.Resources.CheckFailValidLanguageSyntax, -1, null, null);
                return;
            }

            // Only a non-null value reaches this point, so this branch covers just the empty
            // string, which counts as a pass.
            if (string.IsNullOrEmpty(lang))
            {
                IncrementPassed();
                return;
            }

            if (!LanguageTagPattern.IsMatch(lang))
            {
                AddFailure(Properties.Resources.CheckFailValidLanguageSyntax, -1, null, null);
                return;
            }

            // The pattern has already matched, so the first hyphen-separated piece is the primary
            // subtag; for "zh-Hant-TW" it is "zh", of length 2.
            var primaryTag = lang.Split('-')[0];
            switch (primaryTag.Length)
            {
                // For a single-letter primary, "i" gives a warning and "x" a failure, and any
                // other letter breaks out to the failure at the end.
                case 1:
                    if (string.Equals(primaryTag, "i", StringComparison.OrdinalIgnoreCase))
                    {
                        AddWarning(Properties.Resources.CheckWarnValidLanguagePrimaryTagI, -1, null, null);
                        return;
                    }

                    if (string.Equals(primaryTag, "x", StringComparison.OrdinalIgnoreCase))
                    {
                        AddFailure(Properties.Resources.CheckFailValidLanguagePrimaryTagX, -1, null, null);
                        return;
                    }
                    break;
                case 2:
                    if (ValidLanguagesChecker.IsIso639(primaryTag))
                    {
                        IncrementPassed();
                        return;
                    }
                    break;
                // A three-letter primary passes if either lookup accepts it; otherwise it falls
                // through to the final failure.
                case 3:
                    if (ThreeLetterLanguageCodes.IsKnown(primaryTag) || ListedNameChecker.IsBlocked(primaryTag))
                    {
                        IncrementPassed();
                        return;
                    }
                    break;
            }
            // Primaries of four to eight letters reach this failure, as do one- to three-letter
            // ones that no branch accepted, e.g. "abcd-US".
            AddFailure(Properties.Resources.CheckFailValidLanguagePrimaryTagOther, -1, null, null);
        }
    }
}
