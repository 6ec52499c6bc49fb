/*
 * Accepts a text position when the glyph code there, decoded through the host font, gives exactly
 * the expected string. Reset returns an equal new filter.
 */
using IntMatching;
using FormattedTexts;

namespace GlyphFontFilters
{
    internal class GlyphFontFilter : IIntMatcher
    {
        private readonly string expectedText;

        public GlyphFontFilter(string expectedText)
        {
            this.expectedText = expectedText;
        }

        public bool Matches(FormattedText text, int index)
        {
            text.GetHost().Font.TryGlyphToChars(text.Text.GetCodes()[index], out var chars);
            string decoded = new string(chars);
            // Ordinal, case-sensitive comparison, so "A" does not match "a".
            return string.Equals(decoded, expectedText);
        }

        public IIntMatcher Reset()
        {
            return new GlyphFontFilter(expectedText);
        }
    }
}
