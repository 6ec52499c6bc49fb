/*
 * One coverage range, read as three 16-bit values in order: the first glyph ID, the last glyph ID
 * inclusive, and the coverage index of the first glyph.
 */
namespace RangeRecords
{
    internal struct RangeRecord
    {
        public ushort StartGlyph;

        public ushort EndGlyph;

        public ushort StartCoverageIndex;

        public RangeRecord(FontFile.FontReader reader)
        {
            StartGlyph = reader.ReadUInt16();
            EndGlyph = reader.ReadUInt16();
            StartCoverageIndex = reader.ReadUInt16();
        }
    }
}
