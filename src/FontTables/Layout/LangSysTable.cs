using System.Collections.Generic;

namespace FontTables.Layout
{
    internal class LangSysTable
    {
        public LangSysTable(FontFile.FontReader reader)
        {
            // Skips the leading 16-bit field (lookupOrderOffset); the next value is kept as
            // requiredFeatureIndex and is followed by a count and that many 16-bit feature indices.
            reader.Seek(reader.GetPosition() + 2L);
            requiredFeatureIndex = reader.ReadUInt16();
            ushort featureIndexCount = reader.ReadUInt16();
            featureIndices = new System.Collections.Generic.List<ushort>();
            for (int i = 0; i < (int)featureIndexCount; i++)
            {
                featureIndices.Add(reader.ReadUInt16());
            }
        }

        private readonly System.Collections.Generic.List<ushort> featureIndices;

        private readonly ushort requiredFeatureIndex;
    }
}
