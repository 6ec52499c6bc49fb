/*
 * Reads a two-level table: per base entry, a list of offsets to spans, each holding a Level and a
 * list of codes. TryGetSequence finds a span by Level and returns its codes, prefixed with the
 * coverage glyph at the span's base index. Offsets at both levels are relative to the table start,
 * and push and pop keep each offset list reading in order.
 */
using System;

namespace SequenceTables
{
    internal class ChainedSequenceTable : FontTables.Base.TableBase
    {
        private readonly GlyphSpans.GlyphSpan[][] spans;
        public ChainedSequenceTable(FontFile.FontReader reader)
        {
            long startPosition = reader.Position;

            // Skips the format word.
            reader.ReadUInt16();
            var coverageOffset = reader.ReadUInt16();
            var baseGlyphCount = reader.ReadUInt16();
            spans = new GlyphSpans.GlyphSpan[baseGlyphCount][];

            for (int baseGlyphIndex = 0; baseGlyphIndex < baseGlyphCount; baseGlyphIndex++) 
            {
                var baseGlyphCoverageOffset = reader.ReadUInt16();
                reader.PushSeekPosition();
                reader.Seek(startPosition + baseGlyphCoverageOffset);

                var markClassCount = (int)(reader.ReadUInt16());
                spans[baseGlyphIndex] = new GlyphSpans.GlyphSpan[markClassCount];
                for (int markClassIndex= 0; markClassIndex < markClassCount; markClassIndex++)
                {
                    var baseAnchorOffset = reader.ReadUInt16();
                    reader.PushSeekPosition();
                    // Span offsets are relative to their base record, so both offsets are added to
                    // the table start.
                    reader.Seek(startPosition + (baseGlyphCoverageOffset + baseAnchorOffset));

                    spans[baseGlyphIndex][markClassIndex].Level = reader.ReadUInt16();
                    var nPoints = reader.ReadUInt16();
                    // nPoints counts one more than the codes stored; 0 gives an empty array, and
                    // the loop below runs no times.
                    spans[baseGlyphIndex][markClassIndex].Codes = new ushort[nPoints > 0 ? nPoints-1 : 0];
                    for (int point = 0; point < nPoints-1; point++)
                    {
                        var pointIndex = reader.ReadUInt16();
                        spans[baseGlyphIndex][markClassIndex].Codes[point] = pointIndex;
                    }
                    reader.PopSeekPosition();
                }
                reader.PopSeekPosition();
            }

            reader.Seek(startPosition + coverageOffset);
            SetCoverage(Coverage.Coverage2.Read(reader));
        }
        /// <summary>
        /// Scans base entries in order and takes the first span whose Level equals nr. Suppose
        /// spans[1] holds Level 7 with Codes {3, 4}; then nr 7 gives points {g, 3, 4}, where g is
        /// the second coverage glyph.
        /// </summary>
        public bool TryGetSequence(ushort nr, out ushort[] points)
        {
            points = null;
            int subIndex = -1;
            for (int i = 0; i < spans.Length; i++) 
            {
                foreach (var j in spans[i])
                    if (j.Level == nr)
                    {
                        subIndex = i;
                        // The extra leading slot is left for the coverage glyph filled in below.
                        points = new ushort[j.Codes.Length + 1];
                        Array.Copy(j.Codes, 0, points, 1, j.Codes.Length);
                        // This break leaves only the inner loop; the check below stops the outer
                        // one.
                        break;
                    }

                if (subIndex != -1)
                    break;
            }            

            if (subIndex == -1)
                return false;

            int coverageIndex = 0;
            foreach (var glyph in GetCoverage())
            {
                if (coverageIndex++ == subIndex)
                {
                    points[0] = glyph;
                    return true;
                }
            }

            // If coverage has fewer glyphs than the base index needs, the partly filled array is
            // discarded and the lookup fails.
            points = null;
            return false;
        }
    }
}
