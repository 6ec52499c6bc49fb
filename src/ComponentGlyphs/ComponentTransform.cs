/*
 * Describes how one component glyph is placed inside a parent glyph: a 2x2 scale and skew matrix,
 * a translation, and two short point values. It starts as the identity with no offset.
 */
namespace ComponentGlyphs
{
    internal class ComponentTransform
    {
        public ushort parentGlyph;

        public ushort componentGlyph;

        public float ScaleX;

        public float Skew0;

        public float Skew1;

        public float ScaleY;

        public float TranslateX;

        public float TranslateY;

        public short PointX;

        public short PointY;

        /// <summary>
        /// ScaleX and ScaleY start at 1 and both skews at 0, so a transform left untouched keeps
        /// component coordinates unchanged.
        /// </summary>
        public ComponentTransform(ushort parentGlyph, ushort componentGlyph)
        {
            this.parentGlyph = parentGlyph;
            this.componentGlyph = componentGlyph;
            ScaleX = 1f;
            Skew0 = 0f;
            Skew1 = 0f;
            ScaleY = 1f;
            TranslateX = 0f;
            TranslateY = 0f;
            PointX = 0;
            PointY = 0;
        }
    }
}
