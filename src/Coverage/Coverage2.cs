/*
 * Reads a coverage table by its leading 16-bit format number. It exposes the covered glyph IDs
 * both as a sequence and by coverage index. Format 1 is read as a plain list and format 2 as
 * ranges, each from the position just after the format field.
 */
using System.Collections;
using System.Collections.Generic;

namespace Coverage
{
    internal abstract class Coverage2 : IEnumerable<ushort>
    {
        public abstract IEnumerator<ushort> GetEnumerator();

        public abstract ushort this[int index] { get; }

        public static Coverage2 Read(FontFile.FontReader reader)
        {
            switch (reader.ReadUInt16())
            {
                case 1:
                    return new ListCoverage.ListCoverageTable(reader);

                case 2:
                    return new RangeCoverage.RangeCoverageTable(reader);

                // Any other format gives null rather than an exception, so callers must check the
                // result.
                default:
                    return null;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
