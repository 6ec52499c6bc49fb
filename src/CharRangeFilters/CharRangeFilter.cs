/*
 * Decodes the glyph code at a text position through its host font and accepts it when it decodes
 * to exactly one character within an inclusive character range.
 */
using IntMatching;
using FormattedTexts;

namespace CharRangeFilters
{
    internal class CharRangeFilter : IIntMatcher
    {
        private readonly char lowerBound;

        private readonly char upperBound;

        public CharRangeFilter(char lowerBound, char upperBound)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        public bool Matches(FormattedText text, int index)
        {
            text.GetHost().Font.TryGlyphToChars(text.Text.GetCodes()[index], out var chars);
            string decoded = new string(chars);
            // A glyph that decodes to zero or several characters never matches; for the bounds 'a'
            // and 'z', "m" matches but "mm" does not.
            return decoded.Length == 1
                   && lowerBound <= decoded[0]
                   && decoded[0] <= upperBound;
        }

        public IIntMatcher Reset()
        {
            return new CharRangeFilter(lowerBound, upperBound);
        }
    }
}
