/*
 * Exposes a dictionary node through typed properties for its W, Type, CFM, AuthEvent and Length
 * entries. Each entry is read from the root record and wrapped by its type's CreateFromPOS.
 * Wrappers are cached in the node's annotation, so repeated CreateFromPOS calls on one node return
 * the same object. The protected constructor lets StandardSecurityDictionary reuse this setup.
 */
using Pdf.Security;
using DictionaryBases;
using NodeModel;
using Naming;
using Tree.Numerics;
using App.Caching2;
using Numbers;
using PdfIntegers;
using PdfNames;
using ObjectTree;
using PdfIntegerNumbers;
using System;

namespace Pdf.Security
{
    /// <summary>
    /// A PDF crypt filter dictionary.
    /// </summary>
    internal class EncryptionDictionary : DictionaryBase
    {
        internal static EncryptionDictionary CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
                dict.SetAnnotation(new EncryptionDictionary(dict));
            return (EncryptionDictionary)(object)dict.GetAnnotation();
        }

        public static EncryptionDictionary CreateEmpty()
        {
            // A new empty TreeNode is wrapped and annotated, so the result already has its cached
            // wrapper in place.
            return EncryptionDictionary.CreateFromPOS(new TreeNode());
        }

        protected EncryptionDictionary(TreeNode dict) : base()
        {
            this.SetDictionary(dict);
        }

        public NumberNode Filter
        {
            get
            {
                Tree.Numerics.NumericNode number = GetRootRecord().GetNumber(CacheKey.W);
                if (number != null)
                    return NumberNode.CreateFromPOS(number);
                return null;
            }
            set
            {
                // This setter stores the wrapper's Number, where the other setters here store
                // GetDictionary(). It stores null when value is null.
                GetRootRecord().SetChild(CacheKey.W, value?.Number);
            }
        }
        public NameWrapper Type
        {
            get
            {
                // Each name getter returns null when the root record yields no name under its key,
                // and wraps the name it finds otherwise.
                PdfName name = GetRootRecord().GetName(CacheKey.Type);
                if (name != null)
                    return NameWrapper.CreateFromPOS(name);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
            }
        }
        public NameWrapper CryptFilter
        {
            get
            {
                PdfName name = GetRootRecord().GetName(CacheKey.CFM);
                if (name != null)
                    return NameWrapper.CreateFromPOS(name);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.CFM, value?.GetDictionary());
            }
        }
        public NameWrapper AuthEvent
        {
            get
            {
                PdfName name = GetRootRecord().GetName(CacheKey.AuthEvent);
                if (name != null)
                    return NameWrapper.CreateFromPOS(name);
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.AuthEvent, value?.GetDictionary());
            }
        }
        public PdfIntegerNumber Length
        {
            get
            {
                PdfInteger length = GetRootRecord().GetInteger(CacheKey.Length);
                if (length != null)
                    return PdfIntegerNumber.CreateFromPOS(length);
                return null;
            }
            set
            {
                // Length is written as the integer wrapper's node, and a null value is passed
                // through as null.
                GetRootRecord().SetChild(CacheKey.Length, value?.GetDictionary());
            }
        }
    }
}
