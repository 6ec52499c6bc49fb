/*
 * Models a marked-content container node that carries a tag and a property list, and links that
 * node back to the document's structure tree. When MCID is set, the value in the property list is
 * mirrored into the context's set of marked ids. FindElement finds the owning tagged element: it
 * looks up the context's StructParents key in the parent tree, then indexes the list it gets by
 * MCID. IsOwnedBy compares that element's root with the given document info. The IMarkedContent
 * members call other members of this class or its base.
 */
using Tagging;
using PdfTextLayout;
using MarkedContentModel;
using ContentNodeLists;
using System.Diagnostics;
using System.Collections.Generic;
using Model;
using NodeModel;
using App.Tagging;
using StructureTrees;

namespace MarkedContentElements
{
    [DebuggerDisplay("({" + nameof(UnicodeText) + "})")]
    internal class MarkedContentElement : ContentContainer, IMarkedContent
    {
        /// <summary>
        /// Holds the MCID and the alternate and actual texts that UnicodeText prefers over the
        /// inherited text.
        /// </summary>
        private readonly App.Tagging.PropertyList properties;
        private string tag;

        /// <summary>
        /// Starts from a property list built over a new, empty tree node instead of one passed in
        /// by the caller.
        /// </summary>
        public MarkedContentElement(ParentTrees.ConstraintHost a, string b)
            : base(a)
        {
            this.Tag = b;
            this.properties = new App.Tagging.PropertyList(PropertyListDictionary.CreateFromPOS(new ObjectTree.TreeNode()));
        }

        public MarkedContentElement(PdfStructureTree.StructureElement a, string b, App.Tagging.PropertyList c)
            : base(a)
        {
            this.Tag = b;
            this.properties = c;
        }

        public string Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        public override bool IsMarkedContent => true;

        public int? MCID
        {
            get => properties.MCID;
            // A non-null value is registered with the context before it is stored, and null
            // unregisters the current id only if one is set. Changing 3 to 5 adds 5 and leaves 3
            // registered, so only assigning null removes an id.
            set
            {
                if (value.HasValue)
                    GetContext().AddMarkedId(value.Value);
                else if (properties.MCID.HasValue)
                    GetContext().RemoveMarkedId(properties.MCID.Value);

                // This is stored after the context update so that the else branch above still
                // reads the old MCID.
                properties.MCID = value;
            }
        }

        /// <summary>
        /// Returns false when no element resolves. Otherwise it returns true only when the
        /// element's root is the very same object as a, compared by reference identity and not by
        /// equality.
        /// </summary>
        public bool IsOwnedBy(DocumentInfo a)
        {
            TaggedElement element = this.FindElement(a);
            if (element != null)
            {
                Pdf.StructureTree.StructureElement root = element.Root;
                return object.ReferenceEquals(a, root);
            }
            return false;
        }

        /// <summary>
        /// Returns null at the first step that fails: a is null, there is no parent tree, there are
        /// no StructParents, there is no MCID, the lookup is missing or not a list, the MCID is not
        /// below the count, or the item is not a group. Example: StructParents 4 with MCID 2 looks
        /// up key 4 and takes child 2, which needs a list of at least 3 entries.
        /// </summary>
        public TaggedElement FindElement(DocumentInfo a)
        {
            if (a == null)
            {
                return null;
            }
            if (a.ParentTree != null)
            {
                if (GetContext().StructParents != null)
                {
                    if (this.GetMarkedInfo().MCID != null)
                    {
                        Tree.Core.TreeNode entry = a.ParentTree.Lookup(GetContext().StructParents.Value);
                        if (entry != null && entry.IsList())
                        {
                            SequenceNode list = entry.AsList();
                            if (list.Count > this.GetMarkedInfo().MCID.Value)
                            {
                                Tree.Core.TreeNode item = list.GetChild(this.GetMarkedInfo().MCID.Value);
                                if (item.IsGroup())
                                {
                                    PdfStructure.StructureElement structureElement = PdfStructure.StructureElement.CreateFromPOS(item.AsGroup());
                                    return TaggedElement.GetOrCreate(structureElement, a.Document);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        public virtual IPropertyList GetMarkedInfo()
        {
            return properties;
        }

        /// <summary>
        /// Unwraps this container. Its children are detached into a list, the list is inserted into
        /// the parent at this node's old index, and then this node is removed. It always returns
        /// true.
        /// </summary>
        public bool Remove()
        {
            ContentContainer parent = this.GetParent();
            int index = parent.IndexOf(this);
            ContentNodeList bucket = new ContentNodeList();
            // Looping over a copy keeps the enumeration valid while Remove(child) changes this
            // container.
            foreach (ContentNode child in new List<ContentNode>(this))
            {
                Remove(child);
                bucket.Add(child);
            }

            // Inserting before removing this node means index still marks this node's slot, so the
            // children end up where the container was.
            parent.Insert(index, bucket);
            parent.Remove(this);
            return true;
        }

        /// <summary>
        /// AlternateText is used before ActualText, and the inherited text is used only when both
        /// are null. An empty string still counts as set.
        /// </summary>
        public override string UnicodeText
        {
            get
            {
                if (properties.AlternateText != null)
                    return properties.AlternateText;
                if (properties.ActualText != null)
                    return properties.ActualText;
                return base.UnicodeText;
            }
        }

        public virtual bool IsArtifact()
        {
            return false;
        }

        /// <summary>
        /// The cast through object compiles for any type, but it throws InvalidCastException at run
        /// time unless this instance really is a NamedConstraint.
        /// </summary>
        public Constraints.NamedConstraint AsStructureNode() => (Constraints.NamedConstraint)(object)this;

        /// <summary>
        /// Several of these explicit members map to differently named members. For example,
        /// IsInsideClip returns IsArtifact and GetDepth returns GetDocumentOrder.
        /// </summary>
        IPropertyList IMarkedContent.GetAttributes() => GetMarkedInfo();

        ConvexGeometry.ConvexPolygon IMarkedContent.GetBounds() => GetStructure();

        Geometry6.Rectangle2 IMarkedContent.GetBoundingBox() => GetRootInfo();

        bool IMarkedContent.IsVisibleContent() => HasChildren();

        ContentContainer IMarkedContent.GetFillState() => AsContainer();

        MarkedContentElement IMarkedContent.GetTextState() => AsReferenceable();

        bool IMarkedContent.IsInsideClip() => IsArtifact();

        Constraints.NamedConstraint IMarkedContent.GetFontState() => AsStructureNode();

        ContentContainer IMarkedContent.GetStrokeState() => GetParent();

        ParentTrees.ConstraintHost IMarkedContent.GetStructureNode() => GetContext();

        int IMarkedContent.GetDepth() => GetDocumentOrder();

        bool IMarkedContent.ContainsNode(DocumentInfo structureTree) => IsOwnedBy(structureTree);

        ObjectWrappers.ObjectWrapper IMarkedContent.GetChildren() => BuildWrapper();

        bool IMarkedContent.ContainsItem(ContentNode node) => ContainsNode(node);

        ContentNode IMarkedContent.GetCurrent() => GetFirstChild();
    }
}
