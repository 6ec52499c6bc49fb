/*
 * Wraps a file specification dictionary and exposes its Type, F, DOS, Mac, Unix, EF and RF entries
 * as typed properties. CreateFromPOS stores the wrapper as the node's annotation, so later calls
 * with the same node return that same instance instead of building a new one. Getters look up an
 * entry in the root record, convert it to the expected node kind and wrap it, returning null when
 * either step yields null. Setters store the underlying object of the given wrapper.
 */
using System;
using System.Linq;
using System.Text;
using App.Caching2;
using App.Text;
using DictionaryBases;
using Naming;
using ObjectTree;
using Payloads;
using PdfNames;

namespace PdfFileSpecs
{
    /// <summary>
    /// A file specification dictionary.
    /// </summary>
    /// 
    internal class PdfFileSpecification : DictionaryBase
    {
        /// <summary>
        /// Creates a <see cref="PdfFileSpecification"/> from a <see cref="TreeNode"/>.
        /// </summary>
        /// <param name="dict">the <see cref="TreeNode"/>.</param>
        /// 
        /// <returns>the <see cref="PdfFileSpecification"/>.</returns>
        /// 
        internal static PdfFileSpecification CreateFromPOS(TreeNode dict)
        {
            // On the first call for a node no annotation exists, so a new wrapper is attached.
            // Every later call skips this branch and reuses the attached wrapper.
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfFileSpecification(dict));
            }
            // If another wrapper type was attached to this node first, this cast throws
            // InvalidCastException.
            return (PdfFileSpecification)dict.GetAnnotation();
        }

        /// <summary>
        /// The constructor is private, so the factory is the only way in and each node gets at most
        /// one wrapper of this class.
        /// </summary>
        private PdfFileSpecification(TreeNode dict)
        {
            SetDictionary(dict);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the type of the file specification.
        /// </summary>
        /// 
        public NameWrapper Type
        {
            get
            {
                // The null-conditional means a missing Type entry yields null without calling
                // AsIndexed; a null result from AsIndexed is handled the same way.
                PdfName t = GetRootRecord().GetChild(CacheKey.Type)?.AsIndexed();
                if (t == null)
                {
                    return null;
                }
                return NameWrapper.CreateFromPOS(t);
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// 
        public TextBinding FileName
        {
            get
            {
                // F is fetched with GetChild followed by AsSlot, whereas DOS, Mac and Unix use
                // GetString; both routes produce a BlobNode.
                BlobNode s = GetRootRecord().GetChild(CacheKey.F)?.AsSlot();
                if (s == null)
                {
                    return null;
                }
                return TextBinding.CreateFromPOS(s);
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.F, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the DOS file name.
        /// </summary>
        /// 
        public TextBinding DOS
        {
            get
            {
                // DOS is read through GetString and wrapped as TextBinding, with null when the
                // lookup yields null.
                BlobNode s = GetRootRecord().GetString(CacheKey.DOS);
                if (s == null)
                {
                    return null;
                }
                return TextBinding.CreateFromPOS(s);
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.DOS, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the Mac OS file name.
        /// </summary>
        /// 
        public TextBinding Mac
        {
            get
            {
                BlobNode s = GetRootRecord().GetString(CacheKey.Mac);
                if (s == null)
                {
                    return null;
                }
                return TextBinding.CreateFromPOS(s);
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Mac, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the Unix file name.
        /// </summary>
        /// 
        public TextBinding Unix
        {
            get
            {
                BlobNode s = GetRootRecord().GetString(CacheKey.Unix);
                if (s == null)
                {
                    return null;
                }
                return TextBinding.CreateFromPOS(s);
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.Unix, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the EmbeddedFiles dictionary.
        /// </summary>
        /// 
        public DictionaryBase EmbeddedFile
        {
            get
            {
                // EF is converted with AsGroup and wrapped only as a generic DictionaryBase, not
                // as a more specific type.
                TreeNode d = GetRootRecord().GetChild(CacheKey.EF)?.AsGroup();
                if (d == null)
                {
                    return null;
                }
                return DictionaryBase.CreateFromPOS(d);
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.EF, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Gets or sets the RelatedFiles dictionary.
        /// </summary>
        /// 
        public DictionaryBase RelatedFiles
        {
            get
            {
                // RF is handled the same way as EF: it is converted with AsGroup and wrapped as a
                // DictionaryBase.
                TreeNode d = GetRootRecord().GetChild(CacheKey.RF)?.AsGroup();
                if (d == null)
                {
                    return null;
                }
                return DictionaryBase.CreateFromPOS(d);
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.RF, value?.GetDictionary());
            }
        }
        #endregion
    }

}
