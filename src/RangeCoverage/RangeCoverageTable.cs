/*
 * Coverage format 2 reads a count of range records, each covering consecutive glyph IDs starting
 * at a stated coverage index. The indexer turns a coverage index into a glyph ID by scanning the
 * ranges, and the nested enumerator yields every glyph of every range in record order.
 */
using Coverage;
using RangeRecords;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RangeCoverage
{
    internal class RangeCoverageTable : Coverage2
    {
        public RangeRecord[] ranges;

        public RangeCoverageTable(FontFile.FontReader reader)
        {
            ushort count = reader.ReadUInt16();
            ranges = new RangeRecord[count];
            for (int i = 0; i < count; i++)
            {
                ranges[i] = new RangeRecord(reader);
            }
        }

        public override IEnumerator<ushort> GetEnumerator()
        {
            return new RangeEnumerator(this);
        }

        public override ushort this[int index]
        {
            get
            {
                // Walks forward while the next range starts at or below the index, landing on the
                // last range whose start coverage index is not greater. For example, with ranges
                // 10-14 at index 0 and 40-41 at index 5, index 6 picks the second range and gives
                // 40 + 6 - 5 = 41. An empty range array throws on ranges[0].
                int rangeIndex = 0;
                RangeRecord range = ranges[rangeIndex];
                while (rangeIndex < ranges.Length - 1 && ranges[rangeIndex + 1].StartCoverageIndex <= index)
                {
                    range = ranges[++rangeIndex];
                }
                return (ushort)(range.StartGlyph + index - range.StartCoverageIndex);
            }
        }

        /// <summary>
        /// Tracks a range position and an offset within that range; Current is that range's start
        /// glyph plus the offset.
        /// </summary>
        internal class RangeEnumerator : IEnumerator<ushort>, IEnumerator, IDisposable
        {
            private int rangeIndex;

            private int offset;

            private readonly RangeCoverageTable owner;

            public ushort Current => (ushort)(owner.ranges[rangeIndex].StartGlyph + offset);

            object IEnumerator.Current => Current;

            internal RangeEnumerator(RangeCoverageTable owner)
            {
                this.owner = owner;
                Reset();
            }

            public bool MoveNext()
            {
                if (rangeIndex >= owner.ranges.Length)
                {
                    return false;
                }
                // Advances within the current range until the offset passes EndGlyph minus
                // StartGlyph, then moves to offset 0 of the next range. For a range 10-12 this
                // yields 10, 11, 12 and then the next range's start.
                offset++;
                int span = owner.ranges[rangeIndex].EndGlyph - owner.ranges[rangeIndex].StartGlyph;
                if (offset > span)
                {
                    rangeIndex++;
                    offset = 0;
                    if (rangeIndex >= owner.ranges.Length)
                    {
                        return false;
                    }
                }
                return true;
            }

            public void Reset()
            {
                rangeIndex = 0;
                // The offset starts at -1 so that the first MoveNext lands on offset 0, the first
                // glyph of the first range.
                offset = -1;
            }

            public void Dispose()
            {
            }
        }
    }
}
