/*
 * Parses a list of feature records, each a 32-bit tag and a 16-bit offset measured from the list's
 * start, and builds one FeatureTable per record in file order.
 */
using FeatureRecords;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureLists
{
    internal class FeatureList
    {
        private readonly List<FeatureTable> features;

        public FeatureList(FontFile.FontReader reader)
        {
            features = new List<FeatureTable>();
            long start = reader.GetPosition();
            ushort count = reader.ReadUInt16();
            for (int i = 0; i < count; i++)
            {
                uint tag = reader.ReadUInt32();
                ushort offset = reader.ReadUInt16();
                // Saves the record cursor before jumping to the feature body and restores it
                // afterwards, so the next tag and offset are read in sequence.
                reader.PushPosition();
                reader.Seek(start + offset);
                FeatureTable feature = new FeatureTable(tag, reader);
                features.Add(feature);
                reader.PopPosition();
            }
        }

        public FeatureTable GetFeature(int index)
        {
            // An index at or past the count gives null, while a negative index reaches the list
            // indexer and throws.
            if (features.Count <= index)
            {
                return null;
            }
            return features[index];
        }
    }
}
