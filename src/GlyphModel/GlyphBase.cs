/*
 * Defines an abstract base for font table objects that report a length and write themselves
 * through a FontWriter, plus a factory that picks a concrete table class from an archive entry's
 * numeric tag. Each created object keeps the owning font, which subclasses reach through the
 * protected Font property.
 */
namespace GlyphModel
{
    internal abstract class GlyphBase : EntryWriters.EntryWriter
    {
        /// <summary>
        /// Size each subclass reports for its own output, as an unsigned value.
        /// </summary>
        public abstract uint Length { get; }
        public abstract void Write(Writing.FontWriter writer);

        public static GlyphBase Create(
            ArchiveEntries.ArchiveEntry entry,
            OpenTypeFonts.OpenTypeFont font
        )
        {
            // Each recognized tag builds one table class from the same entry and font. Any other
            // tag returns null, so callers must handle null for tables with no class here.
            switch (entry.Tag)
            {
                    case 1851878757: return new FontTables.Name.NameTable(entry, font);
                    case 1330851634: return new FontTables.Os2.Os2Table(entry, font);
                    case 1668112752: return new CharMapContainer.CharMapCollection(entry, font);
                    case 1751474532: return new FontTables.Head.FontHeaderTable(entry, font);
                    case 1751672161: return new FontTables.Hhea.HorizontalHeaderTable(entry, font);
                    case 1752003704: return new FontTables.Hmtx.HorizontalMetricsTable(entry, font);
                    case 1835104368: return new FontTables.Maxp.MaximumProfileTable(entry, font);
                    case 1735162214: return new GlyphTables.GlyphCollection(entry, font);
                    case 1819239265: return new FontTables.Loca.LocaTable(entry, font);
                    case 1668707360: return new FontTables.Cvt.ControlValueTable(entry, font);
                    case 1718642541: return new FontTables.Fpgm.FontProgramTable(entry, font);
                    case 1886545264: return new FontTables.Prep.ControlValueProgramTable(entry, font);
                    case 1886352244: return new Fonts.Post.PostTable(entry, font);
                    case 1128678944: return new FontTables.Cff.CffTable(entry, font);
                    case 1196643650: return new FontTables.Gsub.GlyphSubstitutionTable(entry, font);
                    case 1196445523: return new FontTables.Gpos.GlyphPositioningTable(entry, font);
                default: return null;
            }
        }

        private OpenTypeFonts.OpenTypeFont font;
        /// <summary>
        /// Protected so only subclasses construct it. The font is set once here because the Font
        /// setter is private.
        /// </summary>
        protected GlyphBase(OpenTypeFonts.OpenTypeFont font)
        {
            Font = font;
        }

        protected OpenTypeFonts.OpenTypeFont Font
        {
            get
            {
                return font;
            }
            private set { font = value; }
        }

        private Descriptors.EntryDescriptor metricsTable;
        /// <summary>
        /// Returns the stored descriptor, which stays null unless SetMetricsTable has run on this
        /// instance.
        /// </summary>
        protected Descriptors.EntryDescriptor GetMetricsTable()
        {
            return metricsTable;
        }

        private void SetMetricsTable(Descriptors.EntryDescriptor descriptor)
        {
            metricsTable = descriptor;
        }
    }
}
