using Annotations.Core;
using App.Caching2;
using Document.Holders;
using DocumentAccess;
using Documents;
using PdfPageTree;
using KidKinds;
using Tagging;
using StructureKids;

namespace AnnotationHolders
{
    /// <summary>
    /// Kid of a structure element that refers to an object, usually an annotation, through an
    /// object reference dictionary (Obj and its page).
    /// </summary>
    internal class AnnotationHolder : DocumentHolder, StructureKid
    {
        private readonly ObjectReferenceDictionary reference;
        private IDocumentHolder parent;

        public static AnnotationHolder CreateWrapper(TaggedElement parent, ObjectReferenceDictionary reference, IDocumentAccess document)
        {
            return new AnnotationHolder(parent, reference, document);
        }

        private AnnotationHolder(TaggedElement parent, ObjectReferenceDictionary reference, IDocumentAccess document)
            : base(document)
        {
            this.parent = parent;
            this.reference = reference;
        }

        /// <summary>
        /// The page named by the reference, or null when it names none.
        /// </summary>
        public PdfPage Page
        {
            get
            {
                return reference.Page == null ? null : PdfPage.Wrap(reference.Page, Document);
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
        /// The referenced annotation, or null when the reference names no annotation dictionary
        /// (no Obj, or an object without a Subtype).
        /// </summary>
        public object GetAnnotation()
        {
            ObjectTree.TreeNode target = reference.GetDictionary().AsGroup().GetNode(CacheKey.Obj);
            if (target == null || target.GetName(CacheKey.Subtype) == null)
            {
                return null;
            }
            return AnnotationBase.Wrap(Annotations.Annotation.CreateFromPOS(target));
        }

        public object GetReferencedObject()
        {
            return GetAnnotation();
        }

        public IPdfFlags GetNativeElement()
        {
            return reference;
        }

        public bool IsGrouping()
        {
            return false;
        }

        public bool IsNonStructural()
        {
            return false;
        }

        public bool HasPlacement()
        {
            return true;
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
