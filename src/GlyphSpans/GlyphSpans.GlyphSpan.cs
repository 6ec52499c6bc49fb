/*
 * Value type that pairs a ushort level with a ushort code array. Copies of the struct share the
 * same array.
 */
namespace GlyphSpans
{
    internal struct GlyphSpan
    {
        public ushort Level;
        public ushort[] Codes;
    }
}
