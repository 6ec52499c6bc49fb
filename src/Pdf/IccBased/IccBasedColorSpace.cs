/*
 * Presents a sequence node as an ICC-based colour space whose settings live in the dictionary of
 * the stream at position 1 of the backing array. Range, component count and alternate are read
 * from that stream dictionary under the CacheKey entries Range, N and Alternate. Each is wrapped
 * through its type's CreateFromPOS, which caches the wrapper on the child node.
 */
using Pdf.IccBased;
using ColorSpaceModels;
using Pdf.Ranges;
using PdfArrayBases;
using App.Caching2;
using Tree.Numerics;
using NodeModel;
using PdfIntegerNumbers;
using PdfIntegers;
using ObjectTree;
using Tree.Core;
using ColorSpaceObjects;
using System;
using PdfText;

namespace Pdf.IccBased
{
    internal class IccBasedColorSpace : CieBasedColorSpace
    {
        /// <summary>
        /// The return type is the base CieBasedColorSpace, but the result is either the cached
        /// IccBasedColorSpace or an InvalidCastException when the node holds another annotation
        /// type.
        /// </summary>
        internal static CieBasedColorSpace CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new IccBasedColorSpace(array));
            return (IccBasedColorSpace)(object)array.GetAnnotation();
        }

        private IccBasedColorSpace(SequenceNode array) : base()
        {
            this.SetDictionary(array);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsIccBased()
        {
            return true;
        }

        public RangeArray Range
        {
            get
            {
                SequenceNode rangeArray = this.BackingArray().GetStreamChild(1).GetStreamDictionary().GetArray(CacheKey.Range);
                if (rangeArray == null)
                    return null;
                return RangeArray.CreateFromPOS(rangeArray);
            }
            set
            {
                // The setter stores the wrapper's underlying node under the Range key, or null
                // when value is null.
                this.BackingArray().GetStreamChild(1).GetStreamDictionary().SetChild(CacheKey.Range, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber ComponentCount
        {
            get
            {
                PdfInteger count = this.BackingArray().GetStreamChild(1).GetStreamDictionary().GetInteger(CacheKey.N);
                if (count == null)
                    return null;
                return PdfIntegerNumber.CreateFromPOS(count);
            }
            set
            {
                this.BackingArray().GetStreamChild(1).GetStreamDictionary().SetChild(CacheKey.N, value?.GetDictionary());
            }
        }

        public ColorSpaceObject Alternate
        {
            get
            {
                Tree.Core.TreeNode alternate = this.BackingArray().GetStreamChild(1).GetStreamDictionary().GetChild(CacheKey.Alternate);
                if (alternate == null)
                    return null;
                return ColorSpaceObject.CreateFromPOS(alternate);
            }
        }
    }
}
