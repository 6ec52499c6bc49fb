/*
 * Reads a format-2 lookup subtable into a jagged array of PolygonData records indexed by first and
 * second class. Each level is reached through an offset. The reader position is pushed before
 * every seek and popped afterwards, so the next offset in the enclosing list is read where the
 * loop left off. Coverage is read last, from its own offset.
 */
namespace ChainedClassFormats
{
    internal class ChainedClassSubtable : LookupSubtables.LookupSubtable
    {
        private readonly PolygonStorage.PolygonData[][] classSets;
        public ChainedClassSubtable(FontFile.FontReader reader)
        {
            // ReadSubtable has already consumed the format word, so offsets are measured from two
            // bytes before the current position.
            long startPosition = reader.Position - 2;
            var coverageOffset = reader.ReadUInt16();
            var classDef1Offset = reader.ReadUInt16();
            var class1Count = reader.ReadUInt16();

            classSets = new PolygonStorage.PolygonData[class1Count][];
            for (int class1Index = 0; class1Index < class1Count; class1Index++)
            {
                var offset = reader.ReadUInt16();
                reader.PushSeekPosition();
                reader.Seek(startPosition + offset);

                var class2Count = reader.ReadUInt16();
                classSets[class1Index] = new PolygonStorage.PolygonData[class2Count];
                for (int class2Index = 0; class2Index < class2Count; class2Index++) 
                {
                    var entryOffset = reader.ReadUInt16();
                    reader.PushSeekPosition();
                    // Entry offsets are relative to the start of their class-1 set, not to the
                    // subtable start.
                    reader.Seek(startPosition + offset + entryOffset);
                    var pointCount = reader.ReadUInt16();
                    var segmentCount = reader.ReadUInt16();
                    var record = new PolygonStorage.PolygonData();
                    // The stored count is one more than the values that follow: pointCount 4
                    // stores 3 values. A count of 0 gives an empty array, and the loop below then
                    // runs no times because 0 - 1 is -1 as an int.
                    record.Points = new ushort[pointCount > 0 ? pointCount - 1 : 0];
                    record.Segments = new IndexPairs.IndexPair[segmentCount];

                    for (int i = 0; i < pointCount - 1; i++)
                        record.Points[i] = reader.ReadUInt16();
                    for (int i = 0; i < segmentCount; i++) 
                    {
                        var valueRecord = new IndexPairs.IndexPair();
                        valueRecord.Start = reader.ReadUInt16();
                        valueRecord.End = reader.ReadUInt16();
                        record.Segments[i] = valueRecord;
                    }

                    classSets[class1Index][class2Index] = record;
                    // Restores the position to just after this entry's offset, ready for the next
                    // one.
                    reader.PopSeekPosition();
                }
                // Returns to the class-1 offset list so the next set offset is read in sequence.
                reader.PopSeekPosition();
            }
            // Reading coverage last matters because the loops leave the reader positioned inside
            // the class-1 offset list.
            reader.Seek(startPosition + coverageOffset);
            SetCoverage(Coverage.Coverage2.Read(reader));
        }
    }
}
