using System;

namespace FontTables.Versioned
{
    /// <summary>
    /// The header is a 32-bit version followed by three 16-bit offsets; the third block is parsed
    /// as a record collection and exposed through GetThirdSubtable.
    /// </summary>
    internal class SingleSubtableTable : GlyphModel.GlyphBase
    {
        public SingleSubtableTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            Version = reader.ReadUInt32();
            ushort directoryOffset = reader.ReadUInt16();
            ushort featureListOffset = reader.ReadUInt16();
            ushort subtableOffset = reader.ReadUInt16();
            // Each offset counts from the table start, so every block is reached by seeking from
            // entry.Info.Offset, and the order of parsing does not depend on header order.
            long directoryPosition = entry.Info.Offset + directoryOffset;
            reader.Seek(directoryPosition);
            directory = new Fonts.Cmap.CmapDirectory(reader);
            long featureListPosition = entry.Info.Offset + featureListOffset;
            reader.Seek(featureListPosition);
            featureList = new FeatureLists.FeatureList(reader);
            long subtablePosition = entry.Info.Offset + subtableOffset;
            reader.Seek(subtablePosition);
            SetThirdSubtable(new FontTables.Records.RecordCollection(reader));
        }

        /// <summary>
        /// The table is only read: a font written out copies its original bytes (ArchiveEntry),
        /// so this table never writes itself.
        /// </summary>
        public override uint Length
        {
            get { throw new System.NotSupportedException(); }
        }

        public override void Write(Writing.FontWriter writer)
        {
            throw new System.NotSupportedException();
        }

        public uint Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// Returns the collection parsed in the constructor; the setter is private, so it never
        /// changes afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public FontTables.Records.RecordCollection GetThirdSubtable()
        {
            return thirdSubtable;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetThirdSubtable(
          FontTables.Records.RecordCollection value)
        {
            thirdSubtable = value;
        }

        private readonly Fonts.Cmap.CmapDirectory directory;

        private readonly FeatureLists.FeatureList featureList;

        private uint version;

        private FontTables.Records.RecordCollection thirdSubtable;
    }
}
