/*
 * Reads a format-1 lookup subtable as a list of sets, each a list of rules, into a jagged
 * PolygonData array. Each set and rule is reached by an offset, with push and pop around every
 * seek so the enclosing offset lists are read in order. Coverage is read after all sets.
 */
namespace ChainedSequenceFormats
{
    internal class ChainedSequenceSubtable : LookupSubtables.LookupSubtable
    {
        private readonly PolygonStorage.PolygonData[][] sequenceSets;
        protected internal ChainedSequenceSubtable(FontFile.FontReader reader)
        {
            // The format word was read by ReadSubtable, so set offsets count from two bytes before
            // the current position.
            long startPosition = reader.Position - 2;
            var coverageOffset = reader.ReadUInt16();
            var setCount = reader.ReadUInt16();

            sequenceSets = new PolygonStorage.PolygonData[setCount][];
            for (int setIndex = 0; setIndex < setCount; setIndex++)
            {
                var setOffset = reader.ReadUInt16();
                reader.PushSeekPosition();
                long setPosition = startPosition + setOffset;
                reader.Seek(setPosition);

                var ruleCount = reader.ReadUInt16();
                sequenceSets[setIndex] = new PolygonStorage.PolygonData[ruleCount];
                for (int ruleIndex = 0; ruleIndex < ruleCount; ruleIndex++)
                {
                    var ruleOffset = reader.ReadUInt16();
                    reader.PushSeekPosition();
                    // Rule offsets count from the start of their set (setPosition), not from the
                    // subtable start.
                    reader.Seek(setPosition + ruleOffset);

                    var pointCount = reader.ReadUInt16();
                    var segmentCount = reader.ReadUInt16();
                    var rule = new PolygonStorage.PolygonData();
                    // pointCount includes one slot that is not stored, so N stores N - 1 values.
                    // Zero yields an empty array and skips the loop.
                    rule.Points = new ushort[pointCount > 0 ? pointCount - 1 : 0];
                    rule.Segments = new IndexPairs.IndexPair[segmentCount];

                    for (int i = 0; i < pointCount - 1; i++)
                        rule.Points[i] = reader.ReadUInt16();
                    for (int i = 0; i < segmentCount; i++)
                    {
                        var pair = new IndexPairs.IndexPair();
                        pair.Start = reader.ReadUInt16();
                        pair.End = reader.ReadUInt16();
                        rule.Segments[i] = pair;
                    }

                    sequenceSets[setIndex][ruleIndex] = rule;
                    // Popping returns to just after this rule's offset so the next rule offset is
                    // read.
                    reader.PopSeekPosition();
                }
                // Back in the set offset list for the next setOffset.
                reader.PopSeekPosition();
            }

            reader.Seek(startPosition + coverageOffset);
            SetCoverage(Coverage.Coverage2.Read(reader));
        }
    }
}
