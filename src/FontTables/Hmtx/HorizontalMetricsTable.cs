/*
 * Holds one advance width and left side bearing per glyph, read from the metrics table using
 * counts from the already loaded horizontal header and maximum profile, and writes them back as
 * full pairs. Entries can also be built up, replaced and removed by index. The list is the only
 * state, and all indexed access goes straight to it.
 */
using System.Collections.Generic;

namespace FontTables.Hmtx
{
    [System.Reflection.DefaultMember("Item")]
    internal class HorizontalMetricsTable : GlyphModel.GlyphBase
    {
        /// <summary>
        /// A struct, so GetEntry hands back a copy; changing a field of that copy leaves the table
        /// unchanged until it is stored with SetEntry.
        /// </summary>
        internal struct MetricEntry
        {
            public ushort  advanceWidth;

            public short leftSideBearing;
            public MetricEntry(ushort advanceWidth, short leftSideBearing)
            {
                this.advanceWidth = advanceWidth;
                this.leftSideBearing = leftSideBearing;
            }
        }

        /// <summary>
        /// font.HorizontalHeader and font.MaximumProfile must be set before this runs, otherwise an
        /// ExtractionException is thrown.
        /// </summary>
        public HorizontalMetricsTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            metrics = new System.Collections.Generic.List<MetricEntry>();
            FontTables.Hhea.HorizontalHeaderTable horizontalHeader = font.HorizontalHeader;
            FontTables.Maxp.MaximumProfileTable maximumProfile = font.MaximumProfile;
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            if (horizontalHeader == null)
            {
                throw new Exceptions.ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1059041998));
            }
            if (maximumProfile == null)
            {
                throw new Exceptions.ExtractionException(ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858883929));
            }
            int metricCount = (int)horizontalHeader.numberOfHMetrics;
            // numGlyphs supplies the glyph count; glyphs past metricCount reuse the last full
            // advance width, so the list always ends up with one entry per glyph.
            int glyphCount = (int)maximumProfile.numGlyphs;
            // Each full record is 4 bytes: an unsigned advance, then a signed bearing.
            for (int i = 0; i < metricCount; i++)
            {
                ushort advanceWidth = reader.ReadUInt16();
                short leftSideBearing = reader.ReadInt16();
                metrics.Add(new MetricEntry(advanceWidth, leftSideBearing));
            }
            // With metricCount 0 there is no width to repeat, so the bearing-only glyphs get an
            // advance of 0.
            ushort lastAdvanceWidth = metricCount > 0 ? metrics[metricCount - 1].advanceWidth : (ushort)0;
            // For example, numberOfHMetrics 3 and numGlyphs 5 read 3 pairs (12 bytes), then 2
            // bearings (4 bytes); entries 3 and 4 take entry 2's width. If numGlyphs is not above
            // metricCount, this loop does nothing.
            for (int j = metricCount; j < glyphCount; j++)
            {
                short leftSideBearing = reader.ReadInt16();
                metrics.Add(new MetricEntry(lastAdvanceWidth, leftSideBearing));
            }
        }

        /// <summary>
        /// Starts empty, for a table filled through Add.
        /// </summary>
        public HorizontalMetricsTable(OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            metrics = new System.Collections.Generic.List<MetricEntry>();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetCount()
        {
            return metrics.Count;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public MetricEntry GetEntry(
              int index)
        {
            return metrics[index];
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetEntry(
              int index,
              MetricEntry value)
        {
            metrics[index] = value;
        }

        /// <summary>
        /// An index outside 0 to GetCount()-1 makes the list throw ArgumentOutOfRangeException, as
        /// for every indexed member here.
        /// </summary>
        public ushort GetAdvanceWidth(
              int index)
        {
            return metrics[index].advanceWidth;
        }

        public short GetLeftSideBearing(
              int index)
        {
            return metrics[index].leftSideBearing;
        }

        public void Add(
              MetricEntry entry)
        {
            metrics.Add(entry);
        }

        public void RemoveAt(
              ushort index)
        {
            metrics.RemoveAt((int)index);
        }

        /// <summary>
        /// Every entry is counted as a full 4-byte pair, as Write writes it; for example 10
        /// entries give 40.
        /// </summary>
        public override uint Length
        {
            get
            {
                return (uint)metrics.Count * 4U;
            }
        }

        /// <summary>
        /// Counts the entries before the last one whose advance equals the last one's, stopping at
        /// the first difference: widths 500, 600, 600, 600 give 2, and an empty or one-entry list
        /// gives 0.
        /// </summary>
        private uint CountTrailingDuplicates()
        {
            if (metrics.Count == 0)
            {
                return 0U;
            }
            ushort lastAdvanceWidth = metrics[metrics.Count - 1].advanceWidth;
            uint duplicateCount = 0U;
            for (int i = metrics.Count - 2; i >= 0; i--)
            {
                if (metrics[i].advanceWidth != lastAdvanceWidth)
                {
                    break;
                }
                duplicateCount += 1U;
            }
            return duplicateCount;
        }

        /// <summary>
        /// Writes every entry as a full 4-byte pair, so the byte count written is metrics.Count * 4,
        /// as Length reports, and matches a header whose numberOfHMetrics is the entry count.
        /// </summary>
        public override void Write(Writing.FontWriter writer)
        {
            uint duplicateCount = CountTrailingDuplicates();
            for (int i = 0; i < metrics.Count; i++)
            {
                writer.WriteUInt16(metrics[i].advanceWidth);
                writer.WriteInt16(metrics[i].leftSideBearing);
            }
        }

        private readonly System.Collections.Generic.List<MetricEntry> metrics;
    }
}
