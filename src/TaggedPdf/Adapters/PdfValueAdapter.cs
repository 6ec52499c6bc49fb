/*
 * Passes CMap-name lookups and bold-font checks straight through to KnownTypeRegistry, adding no
 * logic of its own.
 */
using Document.Lookup;
using FontModels;
using CheckKeys;
using TypeAnalysis;

namespace TaggedPdf.Adapters;

internal class PdfValueAdapter : IValueLookup
{
    public CheckKey? GetPredefinedCMap(string value)
    {
        return KnownTypeRegistry.FindKnownType(value);
    }

    public bool IsBold(FontBase font)
    {
        return KnownTypeRegistry.IsAwaitedCall(font);
    }
}
