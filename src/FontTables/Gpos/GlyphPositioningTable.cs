namespace FontTables.Gpos
{
    /// <summary>
    /// Holds a directory, a feature list and a record collection, each reached through a 16-bit
    /// offset stored in a header of kind, count and three offsets.
    /// </summary>
    internal class GlyphPositioningTable : GlyphModel.GlyphBase
    {
        private readonly Fonts.Cmap.CmapDirectory directory;

        private readonly FeatureLists.FeatureList featureList;

        private readonly FontTables.Records.RecordCollection records;

        private ushort kind;

        private ushort count;

        public GlyphPositioningTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            this.SetKind(reader.ReadUInt16());
            this.SetCount(reader.ReadUInt16());
            ushort directoryOffset = reader.ReadUInt16();
            ushort featureListOffset = reader.ReadUInt16();
            ushort recordsOffset = reader.ReadUInt16();
            uint variationsOffset = 0U;
            // The 32-bit offset is present only when kind is 1 and count is at least 1; reading it
            // unconditionally would shift nothing here, since every later read seeks, but it would
            // consume bytes past a shorter header.
            if (this.GetKind() == 1 && this.GetCount() >= 1)
            {
                variationsOffset = reader.ReadUInt32();
            }
            // All three offsets are relative to the table start, not to the reader's current
            // position, so each block is located by adding it to entry.Info.Offset and seeking
            // before parsing.
            long directoryPosition = entry.Info.Offset + directoryOffset;
            reader.Seek(directoryPosition);
            this.directory = new Fonts.Cmap.CmapDirectory(reader);
            long featureListPosition = entry.Info.Offset + featureListOffset;
            reader.Seek(featureListPosition);
            this.featureList = new FeatureLists.FeatureList(reader);
            long recordsPosition = entry.Info.Offset + recordsOffset;
            reader.Seek(recordsPosition);
            this.records = new FontTables.Records.RecordCollection(reader);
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

        [System.Runtime.CompilerServices.SpecialName]
        public ushort GetKind()
        {
            return kind;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetKind(
              ushort value)
        {
            kind = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public ushort GetCount()
        {
            return count;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetCount(
              ushort value)
        {
            count = value;
        }
    }
}
