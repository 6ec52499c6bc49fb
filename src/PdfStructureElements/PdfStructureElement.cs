/*
 * Wraps a tree-node dictionary as a structure element whose Type, page, content stream and MCID
 * entries are read and written by CacheKey on the root record. CreateFromPOS keeps one wrapper per
 * node in its annotation. Create makes a fresh node, wraps it and stamps its Type before returning
 * it. Getters re-read the record on each call and return null for absent entries.
 */
using App.Caching2;
using App.Streams;
using DictionaryBases;
using Naming;
using Pdf.FormXObjects;
using Pdf.Primitives;
using PdfIntegers;
using PdfNames;
using PdfPages;
using KidKinds;
using Tree.Numerics;

namespace PdfStructureElements
{
    internal class PdfStructureElement : DictionaryBase, IPdfFlags
    {
        internal static PdfStructureElement CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new PdfStructureElement(dict));
            }
            return (PdfStructureElement)dict.GetAnnotation();
        }

        public static PdfStructureElement Create()
        {
            ObjectTree.TreeNode dictionary = new ObjectTree.TreeNode();
            PdfStructureElement element = CreateFromPOS(dictionary);
            // The Type setter needs the wrapper, so it runs after CreateFromPOS; the new element
            // starts with the name built from CacheKey.MCR as its Type.
            element.Type = NameWrapper.FromKey(CacheKey.MCR);
            return element;
        }

        private PdfStructureElement(ObjectTree.TreeNode dictionary)
        {
            SetDictionary(dictionary);
        }

        public NameWrapper Type
        {
            get
            {
                PdfName name = GetRootRecord().GetName(CacheKey.Type);
                return name == null ? null : NameWrapper.CreateFromPOS(name);
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
            }
        }

        public PageObject PageReference
        {
            get
            {
                ObjectTree.TreeNode node = GetRootRecord().GetNode(CacheKey.Pg);
                return node == null ? null : PageObject.CreateFromPOS(node);
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.Pg, value?.GetDictionary());
            }
        }

        public StreamNode Content
        {
            get
            {
                PdfEncodedStreams.PdfEncodedStream stream = GetRootRecord().GetStream(CacheKey.Stream);
                if (stream == null)
                {
                    return null;
                }
                PdfName subtype = stream.GetStreamDictionary().GetName(CacheKey.Subtype);
                // A stream is returned, as a FormXObject, only when its dictionary has a Subtype
                // name with the Form symbol; with no Subtype or any other subtype the result is
                // null even though the entry exists.
                if (subtype != null && subtype.Symbol == CacheKey.Form)
                {
                    return FormXObject.CreateFromPOS(stream);
                }
                return null;
            }

            set
            {
                // The setter stores any StreamNode, so a value written here reads back as null if
                // its dictionary lacks the Form subtype.
                GetRootRecord().SetChild(CacheKey.Stream, value?.GetDictionary());
            }
        }

        public PdfIntegerObject MCID
        {
            get
            {
                // GetInteger returns the integer MCID entry; absent yields null.
                PdfInteger integer = GetRootRecord().GetInteger(CacheKey.MCID);
                return (NumericNode)integer == null ? null : PdfIntegerObject.CreateFromPOS(integer);
            }

            set
            {
                GetRootRecord().SetChild(CacheKey.MCID, value?.GetDictionary());
            }
        }

        /// <summary>
        /// Through IPdfFlags the element reports itself as a name and as none of array, dictionary
        /// or integer; these answers are fixed and never look at the node.
        /// </summary>
        bool IPdfFlags.IsArray()
        {
            return false;
        }

        bool IPdfFlags.IsDictionary()
        {
            return false;
        }

        bool IPdfFlags.IsName()
        {
            return true;
        }

        bool IPdfFlags.IsInteger()
        {
            return false;
        }
    }
}
