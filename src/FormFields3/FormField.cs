/*
 * Turns nodes of the document tree into typed form-field wrappers and gives them shared accessors
 * over the node's root record. CreateFromPOS picks the concrete class from the FT name, taking it
 * from the Parent node when the field has none. The FT, T, TU, TM and Ff entries are read and
 * written as name, string and integer wrappers. Subclasses supply Value and DefaultValue. A
 * separate page reference is kept only in memory.
 */
using System;
using App.Caching2;
using App.Errors;
using App.Text;
using Document.Tree;
using KidCollections;
using Model3;
using Naming;
using ObjectTree;
using Payloads;
using PdfAnnotations2;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfNames;
using Tree.Numerics;

namespace FormFields3
{
    internal abstract class FormField : PdfAnnotation, ITreeNode
    {
        /// <summary>
        /// Only SetPage assigns this, so it is null until then. It is not read from or written to
        /// the node tree.
        /// </summary>
        private FormFields.FormField page;

        /// <summary>
        /// Each subclass maps V to its own wrapper types.
        /// </summary>
        public abstract PdfObject Value
        {
            get;
            set;
        }

        public abstract PdfObject DefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the wrapper already attached to the node when there is one; otherwise picks the
        /// subclass factory from the field type.
        /// </summary>
        internal static FormField CreateFromPOS(TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                PdfName pdfName = dict.GetName(CacheKey.FT);
                TreeNode parentNode = dict.GetNode(CacheKey.Parent);
                // With no FT of its own, the field takes its parent's Format value; a field with
                // neither FT nor Parent throws PageException.
                if (pdfName == null)
                {
                    if (parentNode == null)
                    {
                        throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(72888));
                    }
                    FormFields2.FormField parent = FormFields2.FormField.CreateFromPOS(parentNode);
                    pdfName = parent.Format?.Value;
                }
                // Still null when the parent also has no type, which is a separate PageException.
                if (pdfName == null)
                {
                    throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(72930));
                }
                // For example, FT Tx goes to TextFieldModels.TextField, and Ch goes to
                // ChoiceField. The ChoiceField and TextFieldModels.TextField factories attach the
                // new wrapper to the node, so later calls take the early return below.
                if (pdfName.Symbol == CacheKey.Btn)
                {
                    return PdfPages2.PdfPage.CreateFromPOS(dict);
                }
                if (pdfName.Symbol == CacheKey.Tx)
                {
                    return TextFieldModels.TextField.CreateFromPOS(dict);
                }
                if (pdfName.Symbol == CacheKey.Sig)
                {
                    return TextFields.TextField.CreateFromPOS(dict);
                }
                if (pdfName.Symbol == CacheKey.Ch)
                {
                    return ChoiceFieldModels.ChoiceField.CreateFromPOS(dict);
                }
                // Any other type name throws NotImplementedException carrying that name.
                throw new NotImplementedException(pdfName.Name);
            }
            return (FormField)dict.GetAnnotation();
        }

        /// <summary>
        /// Protected, so fields are built through subclass factories.
        /// </summary>
        protected FormField(TreeNode node) : base(node)
        {
        }

        public NameWrapper Format
        {
            get
            {
                // Reads FT from this node only; unlike CreateFromPOS, it does not fall back to the
                // parent.
                PdfName name = GetRootRecord().GetName(CacheKey.FT);
                if (name != null)
                {
                    return NameWrapper.CreateFromPOS(name);
                }
                return null;
            }
            set
            {
                // Writes the wrapper's underlying name, or null when cleared.
                GetRootRecord().SetChild(CacheKey.FT, value?.Value);
            }
        }

        public TextBinding Top
        {
            get
            {
                // T must be a string entry to be wrapped; otherwise the getter gives null.
                BlobNode text = GetRootRecord().GetString(CacheKey.T);
                if (text != null)
                {
                    return TextBinding.CreateFromPOS(text);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.T, value?.GetDictionary());
            }
        }

        public TextBinding Upper
        {
            get
            {
                // TU is read the same way as T.
                BlobNode text = GetRootRecord().GetString(CacheKey.TU);
                if (text != null)
                {
                    return TextBinding.CreateFromPOS(text);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.TU, value?.GetDictionary());
            }
        }

        public TextBinding Middle
        {
            get
            {
                // TM is read the same way as T.
                BlobNode text = GetRootRecord().GetString(CacheKey.TM);
                if (text != null)
                {
                    return TextBinding.CreateFromPOS(text);
                }
                return null;
            }
            set
            {
                GetRootRecord().SetChild(CacheKey.TM, value?.GetDictionary());
            }
        }

        public PdfIntegerNumber Flags2
        {
            get
            {
                // Ff is fetched through GetInteger; the cast to
                // NumericNode makes the null test use that type's equality.
                PdfInteger flags = GetRootRecord().GetInteger(CacheKey.Ff);
                if (!((NumericNode)flags == null))
                {
                    return PdfIntegerNumber.CreateFromPOS(flags);
                }
                return null;
            }
            set
            {
                // Clearing passes null; otherwise the wrapper's integer is stored under Ff.
                GetRootRecord().SetChild(CacheKey.Ff, value?.GetInteger());
            }
        }

        public KidCollection Kids
        {
            get {
                return null;
            }
        }

        public FormFields.FormField GetPage()
        {
            return this.page;
        }

        public void SetPage(FormFields.FormField value)
        {
            this.page = value;
        }
    }

}
