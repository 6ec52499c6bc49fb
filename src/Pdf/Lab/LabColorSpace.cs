/*
 * Wraps a sequence node as a Lab colour space whose parameters sit in the dictionary at position 1
 * of the backing array. Range and WhitePoint are read from that dictionary's array entries and
 * wrapped as cached array objects, and only Range can be written back.
 */
using ColorSpaceModels;
using Pdf.Lab;
using Pdf.RangeValues;
using PdfArrayBases;
using App.Caching2;
using ObjectTree;
using NodeModel;
using System;

namespace Pdf.Lab
{
    internal class LabColorSpace : CieBasedColorSpace
    {
        internal static LabColorSpace CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
                array.SetAnnotation(new LabColorSpace(array));
            return (LabColorSpace)(object)array.GetAnnotation();
        }

        private LabColorSpace(SequenceNode array) : base()
        {
            this.SetDictionary(array);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public override bool IsLab()
        {
            return true;
        }

        public LabRangeArray Range
        {
            get
            {
                TreeNode dict = this.BackingArray().GetDictionaryChild(1);
                SequenceNode array = dict.GetArray(CacheKey.Range);

                if (array != null)
                    return LabRangeArray.CreateFromPOS(array);
                return null;
            }
            set
            {
                // Storing null passes null for the Range key; otherwise the wrapper's own node is
                // stored.
                this.BackingArray().GetDictionaryChild(1).SetChild(CacheKey.Range, value?.GetDictionary());
            }
        }
        public PdfArrayBase WhitePoint
        {
            get
            {
                TreeNode dict = this.BackingArray().GetDictionaryChild(1);
                // A missing dictionary at position 1 and a missing WhitePoint entry both yield
                // null rather than an empty wrapper.
                if (dict == null)
                    return null;
                SequenceNode array = dict.GetArray(CacheKey.WhitePoint);
                if (array == null)
                    return null;
                return PdfArrayBase.CreateFromPOS(array);
            }
        }
    }
}
