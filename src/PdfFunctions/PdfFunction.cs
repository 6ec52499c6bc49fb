using System;
using App.Caching2;
using App.Settings3;
using App.StreamObjects;
using DomainArrays;
using ExponentialFunctions;
using Model3;
using NodeModel;
using PdfIntegers;
using PdfIntegerNumbers;
using RangeArrays;
using SampledFunctions;

namespace PdfFunctions
{
    /// <summary>
    /// The base class of all PDF functions.
    /// </summary>
    internal abstract class PdfFunction : PdfObject
    {
        /// <summary>
        /// Creates the function defined by the specified object.
        /// </summary>
        /// <param name="o">A dictionary or stream defining a function.</param>
        /// <returns>The function of the type given by the FunctionType entry.</returns>
        public static PdfFunction CreateFromPOS(Tree.Core.TreeNode o)
        {
            // Only a dictionary or a stream can define a function; any other node falls through to
            // the exception at the end.
            if (o.IsGroup() || o.IsKeyed())
            {
                // A stream keeps its entries in its stream dictionary, so the FunctionType lookup
                // must go there rather than to the stream node itself.
                ObjectTree.TreeNode dict = o.IsGroup() ? o.AsGroup() : o.AsKeyed().GetStreamDictionary();
                PdfInteger t = dict.GetInteger(CacheKey.FunctionType);
                // A missing FunctionType cannot be dispatched, so it fails here instead of
                // returning null.
                if (t == null)
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346776658));

                // Types 0 and 4 are read as streams and types 2 and 3 as dictionaries; a node of
                // the other kind reaching one of these cases depends on what the As calls do with
                // it.
                switch (t.GetIntValue())
                {
                    case 0:
                        return SampledFunction.CreateFromPOS(o.AsKeyed());
                    case 2:
                        return ExponentialFunction.CreateFromPOS(o.AsGroup());
                    case 3:
                        return EffectSettings.CreateFromPOS(o.AsGroup());
                    case 4:
                        return StreamNode.CreateFromPOS(o.AsKeyed());
                    // Any FunctionType value outside 0, 2, 3 and 4, including 1, is rejected.
                    default:
                        throw new Exception(ResourceKeyProvider.StringLookup.GetMessage((-2126818246 >> 2) ^ -531630814));
                }
            }

            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515338644));
        }

        /// <summary>
        /// Gets or sets the domain of the function.
        /// </summary>
        public DomainArray Domain
        {
            // Returns null when Domain is absent; a caller must check before use.
            get
            {
                SequenceNode array = GetFunctionDictionary().GetArray(CacheKey.Domain);
                if (array != null)
                    return DomainArray.CreateFromPOS(array);
                return null;
            }
            // Assigning null passes null to SetChild for the Domain entry.
            set => GetFunctionDictionary().SetChild(CacheKey.Domain, value?.GetDictionary());
        }

        /// <summary>
        /// Gets or sets the range of the function.
        /// </summary>
        public RangeArray Range
        {
            get
            {
                SequenceNode array = GetFunctionDictionary().GetArray(CacheKey.Range);
                if (array != null)
                    return RangeArray.CreateFromPOS(array);
                return null;
            }
            set => GetFunctionDictionary().SetChild(CacheKey.Range, value?.GetDictionary());
        }

        /// <summary>
        /// Gets the type of the function.
        /// </summary>
        public PdfIntegerNumber FunctionType
        {
            get
            {
                PdfInteger t = GetFunctionDictionary().GetInteger(CacheKey.FunctionType);
                if (t != null)
                    return PdfIntegerNumber.CreateFromPOS(t);
                return null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfFunction"/> class.
        /// </summary>
        protected PdfFunction()
        {
        }

        /// <summary>
        /// Both stream-based and dictionary-based functions keep their entries in one dictionary,
        /// so every property reads and writes through this method.
        /// </summary>
        private ObjectTree.TreeNode GetFunctionDictionary()
        {
            Tree.Core.TreeNode node = GetDictionary();
            return node.IsGroup() ? node.AsGroup() : node.AsKeyed().GetStreamDictionary();
        }
    }
}
