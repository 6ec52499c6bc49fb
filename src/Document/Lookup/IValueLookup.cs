/*
 * Two lookups: a nullable CheckKey for a string key, and a bold test for a font.
 */
using CheckKeys;
using FontModels;

namespace Document.Lookup
{
    internal interface IValueLookup
    {
        CheckKey? GetPredefinedCMap(string key);

        bool IsBold(FontBase font);
    }
}
