namespace FontTables.Gpos
{
    /// <summary>
    /// Holds a script list, a feature list and a lookup list, each reached through a 16-bit
    /// offset stored in a header of major version, minor version and three offsets.
    /// </summary>
    internal class GlyphPositioningTable : GlyphModel.GlyphBase
    {
        private readonly FontTables.Layout.ScriptList scriptList;

        private readonly FeatureLists.FeatureList featureList;

        private readonly FontTables.Layout.LookupList lookupList;

        private ushort majorVersion;

        private ushort minorVersion;

        public GlyphPositioningTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            this.SetMajorVersion(reader.ReadUInt16());
            this.SetMinorVersion(reader.ReadUInt16());
            ushort scriptListOffset = reader.ReadUInt16();
            ushort featureListOffset = reader.ReadUInt16();
            ushort lookupListOffset = reader.ReadUInt16();
            uint featureVariationsOffset = 0U;
            // The 32-bit offset is present only when majorVersion is 1 and minorVersion is at least
            // 1; reading it unconditionally would shift nothing here, since every later read seeks,
            // but it would consume bytes past a shorter header.
            if (this.GetMajorVersion() == 1 && this.GetMinorVersion() >= 1)
            {
                featureVariationsOffset = reader.ReadUInt32();
            }
            // All three offsets are relative to the table start, not to the reader's current
            // position, so each block is located by adding it to entry.Info.Offset and seeking
            // before parsing.
            long scriptListPosition = entry.Info.Offset + scriptListOffset;
            reader.Seek(scriptListPosition);
            this.scriptList = new FontTables.Layout.ScriptList(reader);
            long featureListPosition = entry.Info.Offset + featureListOffset;
            reader.Seek(featureListPosition);
            this.featureList = new FeatureLists.FeatureList(reader);
            long lookupListPosition = entry.Info.Offset + lookupListOffset;
            reader.Seek(lookupListPosition);
            this.lookupList = new FontTables.Layout.LookupList(reader);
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
        public ushort GetMajorVersion()
        {
            return majorVersion;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetMajorVersion(
              ushort value)
        {
            majorVersion = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public ushort GetMinorVersion()
        {
            return minorVersion;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetMinorVersion(
              ushort value)
        {
            minorVersion = value;
        }
    }
}
