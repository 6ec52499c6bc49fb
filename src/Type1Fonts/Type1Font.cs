/*
 * Same shape as TrueTypeFont: a StandardFont subclass whose CreateFromPOS caches a Type1Font
 * wrapper on the node's annotation.
 */
using ObjectTree;
using StandardFonts;

namespace Type1Fonts
{
    internal class Type1Font : StandardFont
    {
        public static Type1Font CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new Type1Font(dict));
            return (Type1Font)dict.GetAnnotation();
        }

        private Type1Font(TreeNode a) :
            base(a)
        {
        }
    }
}
