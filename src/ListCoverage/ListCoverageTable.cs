/*
 * Coverage format 1 is a count followed by that many 16-bit glyph IDs, read into an array whose
 * positions are the coverage indices.
 */
using Coverage;
using System.Collections.Generic;

namespace ListCoverage
{
    internal class ListCoverageTable : Coverage2
    {
        public ushort[] glyphs;

        public ListCoverageTable(FontFile.FontReader reader)
        {
            ushort count = reader.ReadUInt16();
            glyphs = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                glyphs[i] = reader.ReadUInt16();
            }
        }

        public override IEnumerator<ushort> GetEnumerator()
        {
            return ((IEnumerable<ushort>)glyphs).GetEnumerator();
        }

        /// <summary>
        /// The index maps straight into the array, so an index out of range throws.
        /// </summary>
        public override ushort this[int index] => glyphs[index];
    }
}
