/*
 * Binds a TreeNode to a SymbolBinding stored as the node's annotation, so later CreateFromPOS
 * calls on that node return the same object.
 */
namespace App.Symbols
{
    using Runtime;
    using App.Caching2;
    using Model3;
    using Tree.Core;

    internal class SymbolBinding : PdfObject
    {
        internal static SymbolBinding CreateFromPOS(TreeNode o)
        {
            if (o.GetAnnotation() == null)
            {
                o.SetAnnotation(new SymbolBinding(o));
            }
            return (SymbolBinding)o.GetAnnotation();
        }

        /// <summary>
        /// Private: only CreateFromPOS constructs it.
        /// </summary>
        private SymbolBinding(TreeNode a)
        {
            StartupController.Initialize();
            SetDictionary(a);
        }
    }
}
