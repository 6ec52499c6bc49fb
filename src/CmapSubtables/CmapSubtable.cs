namespace CmapSubtables
{
    /// <summary>
    /// A font program of a given kind, with its vertical metrics and glyph names, that can write
    /// itself out.
    /// </summary>
    internal abstract class CmapSubtable
    {
        private readonly CmapFormats.CmapFormat format;

        protected CmapSubtable(CmapFormats.CmapFormat format)
        {
            this.format = format;
        }

        public CmapFormats.CmapFormat GetFormat()
        {
            return format;
        }

        public abstract double GetHeight();

        public abstract double GetLineGap();

        public abstract double GetAscent();

        public abstract double GetDescent();

        public abstract string GetGlyphName(uint glyphId);

        public abstract void Write(Writing.FontWriter writer);
    }
}
