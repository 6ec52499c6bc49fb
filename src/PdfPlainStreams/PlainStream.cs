/*
 * Wraps a node as a PlainStream that has the base StreamDictionary properties and nothing more,
 * caching the wrapper on the node annotation on first use.
 */
using Crypto.Keys;

namespace PdfPlainStreams
{
    internal class PlainStream : StreamDictionary
    {
        internal static PlainStream CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PlainStream(dict));
            }
            return (PlainStream)dict.GetAnnotation();
        }
        private PlainStream(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }
    }
}
