using Document.Holders;
using Documents;
using Pdf.Primitives;
using PdfPageTree;
using PdfStructureElements;
using KidKinds;
using Tagging;
using StructureKids;

namespace MarkedContentRefs
{
    /// <summary>
    /// Kid of a structure element that points at one marked-content sequence: either a bare MCID
    /// (an integer in K, on the parent element's page) or a marked-content reference dictionary,
    /// which may name its own page and the form XObject stream that holds the content.
    /// </summary>
    internal class MarkedContentRef : DocumentHolder, StructureKid
    {
        private readonly IPdfFlags content;
        private readonly PdfPage page;
        private IDocumentHolder parent;

        public static MarkedContentRef CreateWrapper(PdfIntegerObject mcid, TaggedElement parent, PdfPage page)
        {
            return new MarkedContentRef(mcid, parent, page);
        }

        public static MarkedContentRef CreateWrapper(PdfStructureElement reference, TaggedElement parent, PdfPage page)
        {
            return new MarkedContentRef(reference, parent, page);
        }

        private MarkedContentRef(IPdfFlags content, TaggedElement parent, PdfPage page)
            : base(parent?.Document)
        {
            this.content = content;
            this.parent = parent;
            this.page = page;
        }

        /// <summary>
        /// The marked-content identifier; -1 when a reference dictionary has no MCID entry.
        /// </summary>
        public int ID
        {
            get
            {
                PdfIntegerObject mcid = content as PdfIntegerObject ?? (content as PdfStructureElement)?.MCID;
                return mcid == null ? -1 : mcid.GetInteger().GetIntValue();
            }
        }

        public PdfPage Page
        {
            get
            {
                return page;
            }
        }

        public IDocumentHolder Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// The form XObject stream that holds the content, or null when it is in the page's own
        /// content.
        /// </summary>
        public App.Streams.StreamNode GetStream()
        {
            return (content as PdfStructureElement)?.Content;
        }

        /// <summary>
        /// The wrapper of the content stream named by GetStream, or null for page content.
        /// </summary>
        public object GetStreamOwner()
        {
            App.Streams.StreamNode stream = GetStream();
            if (stream is Pdf.FormXObjects.FormXObject form)
            {
                return Pdf.FormXObjects2.FormXObject.Wrap(form);
            }
            return stream;
        }

        /// <summary>
        /// StructParents of the stream that holds the content: the form XObject's when there is
        /// one, otherwise the page's.
        /// </summary>
        public int? StructParents
        {
            get
            {
                if (GetStreamOwner() is StructParentsOwners.IStructParentsOwner owner)
                {
                    return owner.StructParents;
                }
                return page?.StructParents;
            }
        }

        /// <summary>
        /// The entry of the parent's K array: the MCID integer or the reference dictionary.
        /// </summary>
        public IPdfFlags GetContent()
        {
            return content;
        }

        public IPdfFlags GetNativeElement()
        {
            return content;
        }

        public bool IsGrouping()
        {
            return false;
        }

        public bool IsNonStructural()
        {
            return true;
        }

        public bool HasPlacement()
        {
            return false;
        }

        bool DocumentNodes.StructureKid.IsAttached()
        {
            return IsGrouping();
        }

        bool DocumentNodes.StructureKid.IsHidden()
        {
            return IsNonStructural();
        }

        bool DocumentNodes.StructureKid.IsRequired()
        {
            return HasPlacement();
        }

        AccessFlags.IPdfFlags DocumentNodes.StructureKid.GetAccessFlags()
        {
            return (AccessFlags.IPdfFlags)GetNativeElement();
        }
    }
}
