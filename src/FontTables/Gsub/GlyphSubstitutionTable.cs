using System;

namespace FontTables.Gsub
{
    /// <summary>
    /// The header is a 32-bit version followed by three 16-bit offsets; the third block, the lookup
    /// list, is parsed as a LookupList and exposed through GetLookupList.
    /// </summary>
    internal class GlyphSubstitutionTable : GlyphModel.GlyphBase
    {
        public GlyphSubstitutionTable(ArchiveEntries.ArchiveEntry entry, OpenTypeFonts.OpenTypeFont font) : base(font)
        {
            FontFile.FontReader reader = entry.Reader;
            reader.Seek(entry.Info.Offset);
            Version = reader.ReadUInt32();
            ushort scriptListOffset = reader.ReadUInt16();
            ushort featureListOffset = reader.ReadUInt16();
            ushort lookupListOffset = reader.ReadUInt16();
            // Each offset counts from the table start, so every block is reached by seeking from
            // entry.Info.Offset, and the order of parsing does not depend on header order.
            long scriptListPosition = entry.Info.Offset + scriptListOffset;
            reader.Seek(scriptListPosition);
            scriptList = new FontTables.Layout.ScriptList(reader);
            long featureListPosition = entry.Info.Offset + featureListOffset;
            reader.Seek(featureListPosition);
            featureList = new FeatureLists.FeatureList(reader);
            long lookupListPosition = entry.Info.Offset + lookupListOffset;
            reader.Seek(lookupListPosition);
            SetLookupList(new FontTables.Layout.LookupList(reader));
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
        public FontTables.Layout.LookupList GetLookupList()
        {
            return lookupList;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetLookupList(
          FontTables.Layout.LookupList value)
        {
            lookupList = value;
        }

        private readonly FontTables.Layout.ScriptList scriptList;

        private readonly FeatureLists.FeatureList featureList;

        private uint version;

        private FontTables.Layout.LookupList lookupList;
    }
}
