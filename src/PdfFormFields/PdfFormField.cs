/*
 * Wraps a form field whose V, DV and MaxLen entries are read from and written to its dictionary.
 * CreateFromPOS caches one wrapper per node as the node's annotation. CreateWithDefaults builds a
 * new node and then sets it up as a text field with an empty kid collection. V and DV are decoded
 * by node kind: a slot becomes a TextBinding, a keyed node becomes a PdfStreamWrapper, and any
 * other kind throws.
 */
using System;
using System.Linq;
using App.Caching2;
using App.Text;
using Document.Tree;
using FormFields2;
using KidCollections;
using LengthLimits;
using Model3;
using Naming;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfStreams;

namespace PdfFormFields
{
    /// <summary>
    /// A form field whose value is read from and written to its dictionary.
    /// </summary>
    /// 
    internal class PdfFormField : FormField, ILengthConstrained, ITreeNode
    {
        /// <summary>
        /// The first call attaches a new wrapper to the node; every later call returns that cached
        /// instance.
        /// </summary>
        internal static PdfFormField CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfFormField(dict));
            }
            return (PdfFormField)dict.GetAnnotation();
        }

        /// <summary>
        /// Create a text form field without kids.
        /// </summary>
        /// 
        /// <returns>the form field.</returns>
        /// 
        public static PdfFormField CreateWithDefaults()
        {
            // A brand-new, empty TreeNode is used, so nothing from an existing field is reused.
            PdfFormField field = CreateFromPOS(new ObjectTree.TreeNode());
            // GetOrCreateContext runs on the root record before the Format and Kids setters write
            // to it.
            field.GetRootRecord().GetOrCreateContext();
            // Setting Format to the Tx key is what makes the new field a text field.
            field.Format = NameWrapper.FromKey(CacheKey.Tx);
            // An empty collection is assigned explicitly, so the field starts with a Kids entry
            // that holds no kids.
            field.Kids = KidCollection.CreateEmpty();
            return field;
        }

        private PdfFormField(ObjectTree.TreeNode dict) : base(dict)
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the value of the form field.
        /// </summary>
        /// 
        public override PdfObject Value
        {
            get
            {
                // A missing V entry returns null; otherwise the node kind decides which wrapper is
                // returned.
                Tree.Core.TreeNode obj = GetRootRecord().GetChild(CacheKey.V);
                if (obj == null)
                {
                    return null;
                }
                if (obj.IsSlot())
                {
                    return TextBinding.CreateFromPOS(obj.AsSlot());
                }
                if (obj.IsKeyed())
                {
                    return PdfStreamWrapper.CreateFromPOS(obj.AsKeyed());
                }
                // Node kinds other than slot and keyed end here, so, for example, a V stored as a
                // number throws instead of returning null.
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-233158382 ^ -233089656));
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.V, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the default value of the form field.
        /// </summary>
        /// 
        public override PdfObject DefaultValue
        {
            get
            {
                // DV is decoded by the same rules as V: absent returns null, a slot becomes a
                // TextBinding, a keyed node becomes a PdfStreamWrapper, and anything else throws.
                Tree.Core.TreeNode obj = GetRootRecord().GetChild(CacheKey.DV);
                if (obj == null)
                {
                    return null;
                }
                if (obj.IsSlot())
                {
                    return TextBinding.CreateFromPOS(obj.AsSlot());
                }
                if (obj.IsKeyed())
                {
                    return PdfStreamWrapper.CreateFromPOS(obj.AsKeyed());
                }
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005929425));
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.DV, value?.GetDictionary());
            }
        }

        /// <summary>
        /// The maximum length of the field's text.
        /// </summary>
        /// 
        public PdfIntegerNumber MaxLen
        {
            get
            {
                // MaxLen is read through GetInteger, so the getter returns null when that lookup
                // yields null.
                PdfInteger number = GetRootRecord().GetInteger(CacheKey.MaxLen);
                if (number != null)
                {
                    return PdfIntegerNumber.CreateFromPOS(number);
                }
                return null;
            }
            set
            {
                // The setter stores the integer returned by GetInteger on the wrapper; a null
                // value passes null to SetChild.
                GetRootRecord().SetChild(CacheKey.MaxLen, value?.GetInteger());
            }
        }

        #endregion
    }
}
