using DictionaryBases;
using PdfNames;
using App.Caching2;
using Runtime;
using Naming;
using Model3;
using Tree.Core;
using PdfFunctions;

namespace Pdf.GraphicsState
{
    /// <summary>
    /// A soft-mask dictionary (the SMask entry of a graphics state parameter dictionary).
    /// </summary>
    internal class SoftMaskDictionary : DictionaryBase
    {
        /// <summary>
        /// Creates a <see cref="SoftMaskDictionary"/> instance from the specified dictionary node.
        /// </summary>
        /// <param name="dict">The dictionary from which the instance is to be created.</param>
        /// <returns>An instance of the <see cref="SoftMaskDictionary"/> class.</returns>

        public static SoftMaskDictionary CreateFromPOS(ObjectTree.TreeNode dict)
        {
            // Wrappers are cached in the node's annotation; a node that already carries a wrapper
            // of another type makes the cast below throw.
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new SoftMaskDictionary(dict));
            }
            return (SoftMaskDictionary)dict.GetAnnotation();
        }

        private SoftMaskDictionary(ObjectTree.TreeNode a)
        {
            StartupController.Initialize();
            SetDictionary(a);
        }

        /// <summary>
        /// Gets or sets the soft mask's subtype (S).
        /// </summary>
        public NameWrapper Subtype
        {
            get
            {
                // An absent entry yields null rather than a wrapper, and assigning null removes
                // the entry.
                PdfName a = this.GetRootRecord().GetName(CacheKey.S);
                if (a != null)
                {
                    return NameWrapper.CreateFromPOS(a);
                }
                return null;
            }
            set
            {
                this.GetRootRecord().SetChild(CacheKey.S, (value == null) ? null : value.GetDictionary());
            }
        }

        public PdfObject TransferFunction
        {
            get
            {
                TreeNode value = this.GetRootRecord().GetChild(CacheKey.TransferFunction);
                if (value == null) return null;
                // Only the name Identity becomes a NameWrapper; any other value, indexed or not, is
                // treated as a function.
                if (value.IsIndexed())
                {
                    if (value.AsIndexed().Symbol == CacheKey.Identity)
                    {
                        return NameWrapper.CreateFromPOS(value.AsIndexed());
                    }
                }
                return PdfFunction.CreateFromPOS(value);
            }
            set
            {
                // Null clears the entry; otherwise the wrapped object's underlying node is stored,
                // not the wrapper.
                this.GetRootRecord().SetChild(CacheKey.TransferFunction, (value == null) ? null : value.GetDictionary());
            }
        }
    }
}
