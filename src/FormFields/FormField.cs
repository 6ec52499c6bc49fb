/*
 * Wraps a node of the form-field tree, which is either the FormFields2 type (a field that can hold
 * kids) or the FormFields3 type (a widget). One wrapper per node is cached, in the node's tag or
 * in its page slot. Properties read and write the node's names as PDF text strings, list its child
 * fields, count widget annotations and map the field type symbol to a TextAlignment.
 * IsTerminalNode decides whether the node has field children, and GetKid, Kids and IsPrintable
 * branch on its answer.
 */
using System;
using App.Caching2;
using App.Errors;
using Annotations.Widgets;
using DictionaryBases;
using Document.Tree;
using DocumentAccess;
using Documents;
using FormFieldCollections;
using KidCollections;
using PdfAnnotations2;
using PdfTextValues;
using TextAlignments;

namespace FormFields
{
    internal class FormField : DocumentHolder
    {
        /// <summary>
        /// Tries the FormFields2 type first and stores the wrapper in its tag; a FormFields3 node
        /// keeps its wrapper through SetPage/GetPage instead; any other ITreeNode throws.
        /// </summary>
        public static FormField GetOrCreate(ITreeNode node, IDocumentAccess document)
        {
            if (node is FormFields2.FormField parent)
            {
                if (parent.GetTag() == null)
                {
                    parent.SetTag(new FormField(parent, document));
                }

                return (FormField)parent.GetTag();
            }

            if (node is FormFields3.FormField widget)
            {
                if (widget.GetPage() == null)
                {
                    widget.SetPage(new FormField(widget, document));
                }

                return widget.GetPage();
            }

            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814285445));
        }

        /// <summary>
        /// Same caching as the first branch of GetOrCreate, without the type test.
        /// </summary>
        public static FormField GetOrCreateParent(FormFields2.FormField parent, IDocumentAccess document)
        {
            if (parent.GetTag() == null)
            {
                parent.SetTag(new FormField(parent, document));
            }

            return (FormField)parent.GetTag();
        }

        /// <summary>
        /// Same caching as the second branch of GetOrCreate, through the node's page slot.
        /// </summary>
        public static FormField GetOrCreateWidget(FormFields3.FormField widget, IDocumentAccess document)
        {
            if (widget.GetPage() == null)
            {
                widget.SetPage(new FormField(widget, document));
            }

            return widget.GetPage();
        }

        /// <summary>
        /// Private so wrappers come only from the factories, which keep one per node.
        /// </summary>
        private FormField(ITreeNode node, IDocumentAccess document)
            : base(document)
        {
            this.node = node;
        }

        /// <summary>
        /// Only a terminal node yields widgets: a widget node gives itself at index 0, while a
        /// parent node expects kids[index] to be a PdfAnnotation and casts it; non-terminal nodes
        /// return null.
        /// </summary>
        public WidgetAnnotation GetKid(int index)
        {
            if (IsTerminalNode())
            {
                if (GetDictionary() is FormFields3.FormField widget && index == 0)
                {
                    return WidgetAnnotation.GetWidget(widget);
                }

                FormFields2.FormField parent = (FormFields2.FormField)GetDictionary();
                KidCollection kids = parent.Kids;
                DictionaryBase kid = kids[index];
                PdfAnnotation annotation = (PdfAnnotation)kid;
                return WidgetAnnotation.GetWidget(annotation);
            }

            return null;
        }

        public ITreeNode GetDictionary()
        {
            return node;
        }

        /// <summary>
        /// Stored in the node's Upper entry as a PDF text string; assigning null clears the entry.
        /// </summary>
        public string AlternateName
        {
            get
            {
                if (GetDictionary().Upper != null)
                {
                    return PdfTextString.Wrap(GetDictionary().Upper).GetText();
                }

                return null;
            }

            set
            {
                GetDictionary().Upper = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        /// <summary>
        /// Same scheme as AlternateName, but using the Top entry.
        /// </summary>
        public string Name
        {
            get
            {
                if (GetDictionary().Top != null)
                {
                    return PdfTextString.Wrap(GetDictionary().Top).GetText();
                }

                return null;
            }

            set
            {
                GetDictionary().Top = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            }
        }

        /// <summary>
        /// Null for terminal nodes; otherwise the cached list built over the node's Kids
        /// collection.
        /// </summary>
        public FormFieldList Kids
        {
            get
            {
                if (!IsTerminalNode())
                {
                    return FormFieldList.GetOrCreate(GetDictionary().Kids, Document);
                }

                return null;
            }
        }

        /// <summary>
        /// A widget node counts as one; a parent node counts kids that are PdfAnnotation and gives
        /// zero when Kids is null.
        /// </summary>
        public int WidgetCount
        {
            get
            {
                if (GetDictionary() is FormFields3.FormField)
                {
                    return 1;
                }

                FormFields2.FormField parent = (FormFields2.FormField)GetDictionary();
                KidCollection kids = parent.Kids;
                int count = 0;
                for (int i = 0; kids != null && i < kids.Count; i++)
                {
                    DictionaryBase kid = kids[i];
                    if (kid is PdfAnnotation)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Maps the Format symbol one to one: Btn to Left, Tx to Center, Ch to Right, Sig to
        /// Justify; any other symbol throws PageException.
        /// </summary>
        public TextAlignment FieldKind
        {
            get
            {
                CacheKey kind = GetDictionary().Format.Value.Symbol;
                if (kind == CacheKey.Btn)
                {
                    return TextAlignment.Left;
                }

                if (kind == CacheKey.Tx)
                {
                    return TextAlignment.Center;
                }

                if (kind == CacheKey.Ch)
                {
                    return TextAlignment.Right;
                }

                if (kind == CacheKey.Sig)
                {
                    return TextAlignment.Justify;
                }

                throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(-1743864113 ^ -1743882917));
            }
        }

        public bool IsPrintable()
        {
            if (!IsTerminalNode())
            {
                return false;
            }

            if (GetDictionary() is FormFields3.FormField widget)
            {
                // Tests bit 0x4 of the flags: flags 6 gives 6 & 4 = 4 and counts as printable,
                // while flags 2 gives 0 and does not.
                return widget.Flags != null && (widget.Flags.GetInteger().GetIntValue() & 0x4) != 0;
            }

            // A terminal parent is printable only if every PdfAnnotation kid has flags with bit
            // 0x4 set; a kid without flags fails, and a parent with no such kids returns true.
            FormFields2.FormField parent = (FormFields2.FormField)GetDictionary();
            KidCollection kids = parent.Kids;
            for (int i = 0; kids != null && i < kids.Count; i++)
            {
                DictionaryBase kid = kids[i];

                if (kid is FormFields2.FormField && !GetOrCreateParent((FormFields2.FormField)kid, Document).IsPrintable())
                {
                    return false;
                }

                if (kid is PdfAnnotation)
                {
                    PdfAnnotation annotation = (PdfAnnotation)kid;
                    if (annotation.Flags != null)
                    {
                        if ((annotation.Flags.GetInteger().GetIntValue() & 0x4) == 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A parent node is terminal unless some kid is a FormFields2 or FormFields3 field; a null
        /// or empty Kids collection counts as terminal, and any other node type is always terminal.
        /// </summary>
        public bool IsTerminalNode()
        {
            if (GetDictionary() is FormFields2.FormField)
            {
                FormFields2.FormField parent = (FormFields2.FormField)GetDictionary();
                KidCollection kids = parent.Kids;
                for (int i = 0; kids != null && i < kids.Count; i++)
                {
                    DictionaryBase kid = kids[i];
                    if (kid is FormFields2.FormField)
                    {
                        return false;
                    }
                    else if (kid is FormFields3.FormField)
                    {
                        return false;
                    }
                }

                return true;
            }

            return true;
        }

        private readonly ITreeNode node;
    }
}
