using Model3;

namespace FunctionDictionaries
{
    /// <summary>
    /// Represents a dictionary defining a function.
    /// </summary>
    internal class FunctionDictionary : PdfObject
    {
        /// <summary>
        /// Gets the <see cref="FunctionDictionary"/> wrapping the specified object.
        /// </summary>
        /// <param name="o">The object defining the function dictionary.</param>
        /// <returns>The function dictionary.</returns>
        public static FunctionDictionary CreateFromPOS(Tree.Core.TreeNode o)
        {
            // Accepts any node, dictionary or stream, and caches one wrapper per node.
            if (o.GetAnnotation() == null)
                o.SetAnnotation(new FunctionDictionary(o));

            // The cast throws if another wrapper type was attached to this node first.
            return (FunctionDictionary)o.GetAnnotation();
        }

        private FunctionDictionary(Tree.Core.TreeNode o)
        {
            SetDictionary(o);
        }
    }
}
