/*
 * Models a link annotation. CreateLink builds a new dictionary with Type Annot, Subtype Link, the
 * given rectangle and a three-number Border. Properties read the BS, A and H entries. Dest is
 * wrapped differently for an array, a name or a string.
 */
using Actions;
using Annotations;
using App.Caching2;
using Destinations;
using ExplicitDestinations;
using NameObjects;
using Naming;
using PdfAnnotations;
using PdfGeometry;
using StringObjects;
using ObjectTreeNode = ObjectTree.TreeNode;

namespace LinkAnnotations
{
    internal class LinkAnnotation : Annotation
    {
        internal static LinkAnnotation CreateFromPOS(ObjectTreeNode dict)
        {
            if (dict.GetAnnotation() == null) dict.SetAnnotation(new LinkAnnotation(dict));
            return (LinkAnnotation)dict.GetAnnotation();
        }

        public static LinkAnnotation CreateLink(TransformMatrix r)
        {
            // The wrapper is stored on the new node before any entry is set, so later lookups of
            // this node return this same object.
            var linkAnnotation = CreateFromPOS(new ObjectTreeNode());
            linkAnnotation.Type = NameWrapper.FromKey(CacheKey.Annot);
            linkAnnotation.Subtype = NameWrapper.FromKey(CacheKey.Link);
            linkAnnotation.Rect = r;
            linkAnnotation.GetRootRecord().GetOrCreateContext();

            // Under the PDF Border array layout, the third number is the border width. All zeros
            // means the link draws no border.
            var emptyBorder = new NodeModel.SequenceNode();
            emptyBorder.Add(new PdfNumeric.PdfReal(0d));
            emptyBorder.Add(new PdfNumeric.PdfReal(0d));
            emptyBorder.Add(new PdfNumeric.PdfReal(0d));
            var borderArray = emptyBorder;
            linkAnnotation.GetRootRecord().SetChild(CacheKey.Border, borderArray);
            return linkAnnotation;
        }

        private LinkAnnotation(ObjectTreeNode dict) : base(dict)
        {
        }

        public PdfAnnotation BorderStyle
        {
            get
            {
                var element = GetRootRecord().GetNode(CacheKey.BS);
                if (element != null) return PdfAnnotation.CreateFromPOS(element);
                return null;
            }
            set => GetRootRecord().SetChild(CacheKey.BS, value?.GetRootRecord());
        }

        public PdfAction Action
        {
            get
            {
                var element = GetRootRecord().GetNode(CacheKey.A);
                if (element != null) return PdfAction.CreateFromPOS(element);
                return null;
            }
            set => GetRootRecord().SetChild(CacheKey.A, value?.GetRootRecord());
        }

        public NameWrapper HighlightMode
        {
            get
            {
                var element = GetRootRecord().GetName(CacheKey.H);
                if (element != null) return NameWrapper.CreateFromPOS(element);
                return null;
            }
            set => GetRootRecord().SetChild(CacheKey.H, value?.Value);
        }

        public Destination Dest
        {
            get
            {
                // Dest is fetched untyped because a destination can be stored in more than one
                // form.
                var element = GetRootRecord().GetChild(CacheKey.Dest);
                if (element == null) return null;

                // An array is an explicit destination, such as a page plus a view.
                if (element.IsList())
                {
                    var arrayElement = element.AsList();
                    return ExplicitDestination.CreateFromPOS(arrayElement);
                }

                // A name refers to a destination defined elsewhere by name.
                if (element.IsIndexed())
                {
                    var nameElement = element.AsIndexed();
                    return NameObject.CreateFromPOS(nameElement);
                }

                // A string also refers to a destination by name.
                if (element.IsSlot())
                {
                    var stringElement = element.AsSlot();
                    return StringObject.CreateFromPOS(stringElement);
                }

                // Any other kind of value reads as no destination.
                return null;
            }
            // The setter stores whichever form the Destination wrapper holds.
            set => GetRootRecord().SetChild(CacheKey.Dest, value?.GetDictionary());
        }
    }
}
