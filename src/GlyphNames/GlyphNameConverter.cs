/*
 * Turns glyph names into strings built from each name's character codes; a null name contributes
 * nothing.
 */
namespace GlyphNames
{
    using System;
    using System.Text;
    using StandardGlyphNames;

    internal class GlyphNameConverter
    {
        public static string ToUnicode(GlyphName characterName)
        {
            if (characterName == null)
                return "";
            return new String(characterName.GetCharCodes());
        }

        public static string ToUnicode(GlyphName[] characterNames)
        {
            StringBuilder b = new StringBuilder();

            // A null array throws when enumerated; null entries are skipped, not rendered as
            // placeholders.
            foreach (GlyphName name in characterNames)
            {
                if (name != null)
                    BufferHolder.Append(b, name.GetCharCodes(), BufferHolder.Instance);
            }

            return BuilderText.GetText(b, BuilderText.Instance);
        }
    }
}
