using App.Caching2;
using FunctionArrays;
using NodeModel;
using Numbers;
using PdfFunctions;
using Tree.Numerics;

namespace ExponentialFunctions
{
    /// <summary>
    /// Represents an exponential function based on PDF specification.
    /// </summary>
    internal class ExponentialFunction : PdfFunction
    {
        /// <summary>
        /// Gets the <see cref="ExponentialFunction"/> wrapping the specified dictionary.
        /// </summary>
        /// <param name="dict">Exponential Function from a dictionary</param>
        /// <returns>The Exponential Function Object</returns>
        internal static ExponentialFunction CreateFromPOS(ObjectTree.TreeNode dict)
        {
            // The wrapper is cached on the node, so repeated calls for the same dictionary return
            // the same instance and any state on it is shared.
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new ExponentialFunction(dict));

            // The cast throws if the node already carries an annotation of another type.
            return (ExponentialFunction)dict.GetAnnotation();
        }

        private ExponentialFunction(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }

        /// <summary>
        /// Gets the dictionary defining this function.
        /// </summary>
        public ObjectTree.TreeNode GetDictionary6()
        {
            // Assumes the node is a dictionary; the factory only creates this class from a
            // dictionary node.
            return GetDictionary().AsGroup();
        }

        /// <summary>
        /// Sets the dictionary defining this function.
        /// </summary>
        public void SetDictionary(ObjectTree.TreeNode dict)
        {
            base.SetDictionary(dict);
        }

        /// <summary>
        /// Gets or sets the values at the start of the domain (C0).
        /// </summary>
        public FunctionArray StartColor
        {
            get
            {
                // Returns null when C0 is absent, so callers must handle the missing entry
                // themselves.
                SequenceNode array = GetDictionary6().GetArray(CacheKey.C0);
                if (array != null)
                    return FunctionArray.CreateFromPOS(array);
                return null;
            }
            // Setting null passes null to SetChild for the C0 entry.
            set => GetDictionary6().SetChild(CacheKey.C0, value?.GetDictionary());
        }

        /// <summary>
        /// Gets or sets the values at the end of the domain (C1).
        /// </summary>
        public FunctionArray EndColor
        {
            get
            {
                // Returns null when C1 is absent, like C0.
                SequenceNode array = GetDictionary6().GetArray(CacheKey.C1);
                if (array != null)
                    return FunctionArray.CreateFromPOS(array);
                return null;
            }
            set => GetDictionary6().SetChild(CacheKey.C1, value?.GetDictionary());
        }

        /// <summary>
        /// Gets or sets the interpolation exponent (N).
        /// </summary>
        public NumberNode Exponent
        {
            get
            {
                // The exponent is read with GetNumber, not the integer lookup, so non-integer
                // values such as 0.5 are accepted.
                NumericNode number = GetDictionary6().GetNumber(CacheKey.N);
                if (number != null)
                    return NumberNode.CreateFromPOS(number);
                return null;
            }
            set => GetDictionary6().SetChild(CacheKey.N, value?.GetDictionary());
        }
    }
}
