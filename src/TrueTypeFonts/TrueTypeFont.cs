/*
 * Reuses every StandardFont accessor for a TrueType font node; only its own CreateFromPOS and
 * private constructor differ, and they cache a TrueTypeFont on the node's annotation.
 */
using ObjectTree;
using StandardFonts;

namespace TrueTypeFonts
{
    internal class TrueTypeFont : StandardFont
    {
        public static TrueTypeFont CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new TrueTypeFont(dict));
            return (TrueTypeFont)dict.GetAnnotation();
        }

        private TrueTypeFont(TreeNode a) :
            base(a)
        {
        }
    }
}
