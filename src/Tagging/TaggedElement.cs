/*
 * Wraps a PDF structure element as a tag object that reads and writes its text entries, parent,
 * page, attributes and class-based layout, and raises a change event after most edits. Each
 * element is tied to one wrapper through its tag slot: GetOrCreate reuses the object stored there,
 * and the public constructor builds a new unbound element and stores itself in that slot. Parent
 * is resolved from the element's parent node on first use and then cached. Walking Parent upward
 * reaches the structure tree root, which supplies the role map used by GetDisplayText and
 * GetSummary. The document's class map feeds Placement and Header.
 */
namespace Tagging;

using System;
using System.Collections.Generic;
using System.Threading;
using Documents;
using StructureKids;
using DocumentModel;
using DocumentFormatting;
using TypedElements;
using PdfPageTree;
using KidKinds;
using Naming;
using Objects.Holders;
using PdfModel;
using App.Text;
using PdfTextValues;
using StructureTrees;
using SymbolNames;
using PlacementTypes;
using Formatting;
using App.Geometry;
using Model3;
using NodeModel;
using Document.Model;
using Document.Holders;
using PdfArrayBases;
using Tree.Core;
using StructureKidCollections;
using StructureTree;
using StructureTags;
using StructureActions;
using DocumentAccess;

// Standalone structure tag that can exist unbound in the tag hierarchy, e.g. paragraphs.
internal class TaggedElement : DocumentHolder, StructureKid, IDocumentHolder, IDocument, IDisposable
{
    /// <summary>
    /// Backing delegate for the ChangeListener event; NotifyChanged and the ID setter invoke it
    /// with this instance as the argument.
    /// </summary>
    private StructureActionHandler changeListener;

    // Cached parent.
    private IDocumentHolder parentCache;

    /// <summary>
    /// The wrapped element that every property reads and writes through GetMetadata; it is fixed at
    /// construction.
    /// </summary>
    private readonly PdfStructure.StructureElement element;

    /// <summary>
    /// Built once in the constructor over the same element, so it always lists the children of this
    /// tag's own element.
    /// </summary>
    private readonly IKidCollection kids;

    /// <summary>
    /// Lock-free accessors: each reads the current delegate, builds the combined or reduced one,
    /// and swaps it in only if the field still holds the value that was read. If another thread
    /// changed the field in between, CompareExchange returns the newer value and the loop retries
    /// with it.
    /// </summary>
    public event StructureActionHandler ChangeListener
    {
        add
        {
            StructureActionHandler handler = changeListener;
            StructureActionHandler handler2;
            do
            {
                handler2 = handler;
                StructureActionHandler handler3 = (StructureActionHandler)Delegate.Combine(handler2, value);
                handler = Interlocked.CompareExchange(ref changeListener, handler3, handler2);
            }
            while (!ReferenceEquals(handler, handler2));
        }
        remove
        {
            StructureActionHandler handler = changeListener;
            StructureActionHandler handler2;
            do
            {
                handler2 = handler;
                StructureActionHandler handler3 = (StructureActionHandler)Delegate.Remove(handler2, value);
                handler = Interlocked.CompareExchange(ref changeListener, handler3, handler2);
            }
            while (!ReferenceEquals(handler, handler2));
        }
    }

    /// <summary>
    /// Keeps one wrapper per element by storing the new object in the element's tag slot. Later
    /// calls for the same element return that stored instance, so its parent cache and listeners
    /// are shared.
    /// </summary>
    public static TaggedElement GetOrCreate(PdfStructure.StructureElement tag, IDocumentAccess doc)
    {
        if (tag.GetTag() == null)
        {
            tag.SetTag(new TaggedElement(tag, doc));
        }

        return (TaggedElement)tag.GetTag();
    }

    /// <summary>
    /// Does not fill the tag slot itself; GetOrCreate does that right after construction.
    /// </summary>
    private TaggedElement(PdfStructure.StructureElement tag, IDocumentAccess doc)
        : base(doc)
    {
        element = tag;
        kids = new StructureKidList(this, tag);
    }

    /// <summary>
    /// Creates a standalone element with the given structure type.
    /// </summary>
    /// <param name="uT">The structure type (e.g. "P", "Span")</param>
    /// <param name="doc">The document being worked on.</param>
    public TaggedElement(string uT, IDocumentAccess doc)
        : base(doc)
    {
        // The new element has no parent node, so Parent, Root and StructureTreeRoot stay null
        // until a parent is assigned.
        element = PdfStructure.StructureElement.CreateNamed(uT); // Unbound tag. Element not defined
        // Storing this wrapper in the slot means GetOrCreate on this element later returns this
        // same instance rather than a second wrapper.
        GetMetadata().SetTag(this); // Create circular reference
        kids = new StructureKidList(this, GetMetadata());
    }

    /// <summary>
    /// Climbs through TaggedElement ancestors and returns the top holder only when it is the
    /// tree-root wrapper. A detached tag, whose chain ends in null, gives null.
    /// </summary>
    public Pdf.StructureTree.StructureElement StructureTreeRoot
    {
        get
        {
            IDocumentHolder holder = Parent;

            // Go to the top, then confirm if it's the structure tree root
            while (holder is TaggedElement taggedElement)
            {
                holder = taggedElement.Parent;
            }

            if (holder is Pdf.StructureTree.StructureElement result)
            {
                return result;
            }

            return null;
        }
    }

    /// <summary>
    /// Through IDocument, Root is the same upward walk as StructureTreeRoot.
    /// </summary>
    Pdf.StructureTree.StructureElement IDocument.Root
    {
        get
        {
            return StructureTreeRoot;
        }
    }

    public PdfStructure.StructureElement GetMetadata()
    {
        return element;
    }

    public string StructureType
    {
        get
        {
            return GetMetadata().StructureType.Value.Name;
        }
        set
        {
            // Only null is rejected here; an empty string is still written and then announced
            // through NotifyChanged.
            if (value == null)
            {
                throw new Exception("s cannot be null."); // Tags can have blank/empty names, null is invalid.
            }

            GetMetadata().StructureType = NameWrapper.FromString(value);
            NotifyChanged();
        }
    }

    /// <summary>
    /// Through IDocument, Lang reads and writes the structure type, not this element's Lang entry.
    /// </summary>
    string IDocument.Lang
    {
        get
        {
            return StructureType;
        }
        set
        {
            StructureType = value;
        }
    }

    public string Alt
    {
        get
        {
            // A missing Alt entry reads as null; a present one is decoded as a PDF text string.
            // Setting null removes the entry.
            return GetMetadata().Alt != null ? PdfTextString.Wrap(GetMetadata().Alt).GetText() : null;
        }
        set
        {
            GetMetadata().Alt = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            NotifyChanged();
        }
    }

    /// <summary>
    /// Through IDocument, Title maps to Alt, not to the Title property below.
    /// </summary>
    string IDocument.Title
    {
        get
        {
            return Alt;
        }
        set
        {
            Alt = value;
        }
    }

    /// <summary>
    /// Takes this tag's own Lang first, then the nearest TaggedElement ancestor's Lang by
    /// recursion. The inherit flag matters only once the chain runs out. Example: a tag without
    /// Lang under a parent with "en" returns "en". A top-level tag without Lang returns the
    /// document's Lang when inherit is true and null otherwise.
    /// </summary>
    public string FormatLabel(bool inherit)
    {
        if (Lang != null)
        {
            return Lang;
        }

        if (Parent is TaggedElement taggedElement)
        {
            return taggedElement.FormatLabel(inherit);
        }

        if (inherit)
        {
            return Document.Lang;
        }

        return null;
    }

    /* Current language of the content attached to this tag. */
    public string Lang
    {
        get
        {
            return GetMetadata().Lang != null ? PdfTextString.Wrap(GetMetadata().Lang).GetText() : null;
        }
        set
        {
            /* Convert from string to a type that can be in the PDF, and mark as changed. */
            GetMetadata().Lang = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            NotifyChanged();
        }
    }

    public string Expansion
    {
        get
        {
            return GetMetadata().Expansion != null ? PdfTextString.Wrap(GetMetadata().Expansion).GetText() : null;
        }
        set
        {
            GetMetadata().Expansion = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            NotifyChanged();
        }
    }

    /// <summary>
    /// Through IDocument, ActualText maps to Expansion, not to the ActualText property below.
    /// </summary>
    string IDocument.ActualText
    {
        get
        {
            return Expansion;
        }
        set
        {
            Expansion = value;
        }
    }

    /* Suggested text value for this entity within the document */
    public string ActualText
    {
        get
        {
            return GetMetadata().ActualText != null ? PdfTextString.Wrap(GetMetadata().ActualText).GetText() : null;
        }
        set
        {
            GetMetadata().ActualText = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            NotifyChanged();
        }
    }

    /* Suggested title for this entity within the document */
    public string Title
    {
        get
        {
            return GetMetadata().Title != null ? PdfTextString.Wrap(GetMetadata().Title).GetText() : null;
        }
        set
        {
            GetMetadata().Title = value == null ? null : PdfTextString.Create(value).GetInnerObject();
            NotifyChanged();
        }
    }

    /* Reference to the tag's parent, which may be another tagged element or the structure tree root */
    public IDocumentHolder Parent
    {
        get
        {
            // A null parent node gives null even when a cached value exists. Otherwise the cache
            // is filled on first read: a DocumentTree node is wrapped as the tree root, and any
            // other node is treated as a structure element and wrapped through GetOrCreate.
            NodeBase parentNode = GetMetadata().Parent;
            if (parentNode == null)
            {
                return null;
            }

            if (parentCache is null)
            {
                if (parentNode is DocumentTree tree)
                {
                    parentCache = Pdf.StructureTree.StructureElement.Wrap(tree, Document);
                }
                else
                {
                    parentCache = GetOrCreate((PdfStructure.StructureElement)parentNode, Document);
                }
            }

            return parentCache;
        }
        set
        {
            // Only the two known holder types change the element's parent. Any other value,
            // including null, leaves the element untouched but still replaces the cache. With a
            // null cache, the next read rebuilds it from the element.
            if (value is TaggedElement taggedElement)
            {
                GetMetadata().Parent = taggedElement.GetMetadata();
            }
            else if (value is Pdf.StructureTree.StructureElement structureRoot)
            {
                GetMetadata().Parent = structureRoot.GetWrappedElement();
            }

            parentCache = value;
        }
    }

    /* Set of direct descendants of this tag. */
    public IKidCollection Kids
    {
        get
        {
            return kids;
        }
    }

    /// <summary>
    /// Reports children unconditionally, whatever the kid collection holds.
    /// </summary>
    bool IDocumentHolder.HasChildren()
    {
        return true;
    }

    /* Current page. */
    public PdfPage Page
    {
        get
        {
            if (GetMetadata().Page != null)
            {
                return PdfPage.Wrap(GetMetadata().Page, Document);
            }

            return null;
        }
        set
        {
            // Null clears the page entry. Unlike the text setters, neither branch raises the
            // change event.
            if (value == null)
            {
                GetMetadata().Page = null;
                return;
            }

            GetMetadata().Page = value.GetPageContent();
        }
    }

    /* Attributes of the tag. Support will vary according to tag type */
    public ElementList Owner
    {
        get
        {
            // Each read builds a new ElementList over the A entry. The setter stores the list's
            // head and raises no change event.
            if (GetMetadata().A != null)
            {
                return new ElementList(GetMetadata().A, GetMetadata());
            }

            return null;
        }
        set
        {
            GetMetadata().A = value?.GetHead();
        }
    }

    /// <summary>
    /// Merges class attributes in the order of the C entry, with each later style's non-null
    /// placement replacing the earlier one. The element's own A entry is applied last. Example: a
    /// class gives Block and A gives Inline, so the result is Inline. If A has no placement, Block
    /// stays.
    /// </summary>
    public PlacementKind? Placement
    {
        get
        {
            PlacementKind? pl = null;

            // Get all placements and apply overrides (highest priority wins)
            IEnumerable<PdfObject> set = GetClassAttributes();
            IEnumerable<TextStyle> internalSet = CollectTextStyles(set);

            foreach (TextStyle ourS in internalSet)
            {
                TextBlockFormat wrappedS = TextBlockFormat.GetOrCreate(ourS);

                if (wrappedS.Placement != null)
                {
                    pl = wrappedS.Placement;
                }
            }

            // Do the layout attribute separately
            if (GetMetadata().A != null)
            {
                // Wrapping A in a one-item list reuses CollectTextStyles, which accepts either a
                // single style or a typed list of them.
                List<PdfObject> sourceList = new List<PdfObject>() { GetMetadata().A };
                IEnumerable<TextStyle> internalSet2 = CollectTextStyles(sourceList);
                foreach (TextStyle ourS in internalSet2)
                {
                    TextBlockFormat wrappedS = TextBlockFormat.GetOrCreate(ourS);
                    if (wrappedS.Placement != null)
                    {
                        pl = wrappedS.Placement;
                    }
                }
            }

            return pl;
        }
    }

    /// <summary>
    /// Same two-stage merge as Placement, but over GetBorder: the last non-null border wins, and
    /// the A entry overrides the class attributes.
    /// </summary>
    public Rectangle2 Header
    {
        get
        {
            Rectangle2 nullable = null;

            // Get all placements and apply overrides (highest priority wins)
            IEnumerable<PdfObject> set = GetClassAttributes();
            IEnumerable<TextStyle> internalSet = CollectTextStyles(set);

            foreach (TextStyle ourS in internalSet)
            {
                TextBlockFormat wrappedS = TextBlockFormat.GetOrCreate(ourS);

                if (wrappedS.GetBorder() != null)
                {
                    nullable = wrappedS.GetBorder();
                }
            }

            // Do the layout attribute separately
            if (GetMetadata().A != null)
            {
                List<PdfObject> sourceList = new List<PdfObject>() { GetMetadata().A };
                IEnumerable<TextStyle> internalSet2 = CollectTextStyles(sourceList);
                foreach (TextStyle ourS in internalSet2)
                {
                    TextBlockFormat wrappedS = TextBlockFormat.GetOrCreate(ourS);
                    if (wrappedS.GetBorder() != null)
                    {
                        nullable = wrappedS.GetBorder();
                    }
                }
            }

            return nullable;
        }
    }

    // Used in conjunction with placement
    private static IEnumerable<TextStyle> CollectTextStyles(IEnumerable<PdfObject> sourceEnumerable)
    {
        List<TextStyle> sinkList = new List<TextStyle>();
        foreach (PdfObject source in sourceEnumerable)
        {
            if (source is TextStyle item)
            {
                sinkList.Add(item);
                continue;
            }

            if (source is TypedElementList typedList)
            {
                for (int j = 0; j < typedList.Count; j++)
                {
                    if (typedList[j] is TextStyle item2)
                    {
                        sinkList.Add(item2);
                    }
                }
            }
        }

        return sinkList;
    }

    /// <summary>
    /// The C entry may be a single name or an array of names. Non-indexed array items are skipped.
    /// Results can contain null when the class map is absent or a name is not in it.
    /// </summary>
    private IEnumerable<PdfObject> GetClassAttributes()
    {
        List<PdfObject> list = new List<PdfObject>();
        PdfObject classes = GetMetadata().C;
        if (classes == null)
        {
            return list;
        }

        if (classes is NameWrapper name)
        {
            list.Add(LookupClass(name));
        }
        else if (classes is PdfArrayBase array)
        {
            foreach (TreeNode item in array.GetArray())
            {
                if (item.IsIndexed())
                {
                    NameWrapper name2 = NameWrapper.CreateFromPOS(item.AsIndexed());
                    list.Add(LookupClass(name2));
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Yields null when the document has no structure tree or the tree has no class map.
    /// </summary>
    private PdfObject LookupClass(NameWrapper name)
    {
        ObjectHolder classMap = Document.GetStructureTree()?.ClassMap;
        return classMap?.HeldValue().ResolveValue(name.Value.Symbol);
    }

    /* Unique identifier for this tag, within the document. */
    public byte[] ID
    {
        get
        {
            // Returns a clone of the stored bytes, so editing the returned array does not change
            // the element. A missing ID gives null.
            return (byte[])GetMetadata().ID?.Buffer().GetData().Clone();
        }
        set
        {
            GetMetadata().ID = value == null ? null : TextBinding.FromBytes(value);
            // Raises the event directly, with the same effect as NotifyChanged.
            changeListener?.Invoke(this);
        }
    }

    /// <summary>
    /// Fixed answers for this tag kind: not inline-level, grouping, without placement, and
    /// structural.
    /// </summary>
    public static bool IsInlineLevel()
    {
        return false;
    }

    public bool IsGrouping()
    {
        return true;
    }

    public bool HasPlacement()
    {
        return false;
    }

    public bool IsNonStructural()
    {
        return false;
    }

    public IPdfFlags GetNativeElement()
    {
        return GetMetadata();
    }

    /// <summary>
    /// The StructureKid members forward to the fixed answers above: attached is true, hidden is
    /// false and required is false.
    /// </summary>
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

    /// <summary>
    /// Casts the wrapped element to the access-flags interface that StructureKid expects.
    /// </summary>
    AccessFlags.IPdfFlags DocumentNodes.StructureKid.GetAccessFlags()
    {
        return (AccessFlags.IPdfFlags)GetNativeElement();
    }

    /// <summary>
    /// Notifies the listeners that the underlying element has changed.
    /// </summary>
    internal void NotifyChanged()
    {
        changeListener?.Invoke(this);
    }

    /// <summary>
    /// True only when the structure type is exactly "Inline" by ordinal comparison and the A
    /// entry's layout sets placement to Inline. Each Owner read builds a new ElementList over A.
    /// </summary>
    public bool IsReady()
    {
        string symbol = StructureType;
        if (symbol == "Inline" && Owner != null
            && Owner.Layout != null && Owner.Layout.Placement.HasValue)
        {
            return Owner.Layout.Placement.Value == PlacementKind.Inline;
        }

        return false;
    }

    /* String representation. */
    public override string ToString()
    {
        return string.Format("Standalone tag ({0})", StructureType);
    }

    /* The tag root this tag belongs to. */
    public Pdf.StructureTree.StructureElement Root
    {
        // Walks the same chain as StructureTreeRoot, but casts the top holder. A null top gives
        // null, while a holder of another type makes the cast throw.
        get
        {
            IDocumentHolder holder = Parent;
            while (holder is TaggedElement)
            {
                holder = (holder as TaggedElement).Parent;
            }

            return (Pdf.StructureTree.StructureElement)holder;
        }
    }

    /* Is the tag a direct or indirect descendant of another tag, as defined by the role map, tag symbol name or the custom name */
    public bool HasTag(string role)
    {
        if (Parent is TaggedElement sTg)
        {
            string customSymbol = sTg.GetDisplayText();
            if (customSymbol != null && string.Equals(customSymbol, role, StringComparison.Ordinal))
            {
                return true;
            }

            if (sTg.HasTag(role))
            {
                return true;
            }

            return false;
        }

        return false; // Tag hasn't been given a parent yet.
    }

    /* Get the custom name for this tag (if any) */
    public string GetDisplayText()
    {
        // Needs a root with a role map; without either, the result is null.
        SymbolFilter rm = Root?.RoleMap;
        return rm?.ResolveName(StructureType);
    }

    /* If the role has been remapped, get the mapped name. Otherwise the role as returned by StructureType. */
    public string GetSummary()
    {
        // A listed type is returned unchanged. Otherwise the role-map chain is followed until it
        // reaches a listed name. Example: with X→Y and Y→P, where P is listed, X gives P. With X→Y
        // and Y→X, visited holds X and Y, so adding X fails and the result is null. An unmapped
        // type, or a chain that ends at an unlisted name, also gives null.
        if (TagFilter.IsListedTag(StructureType))
        {
            // Optimise the result for situations where the role map is not specified.
            return StructureType;
        }

        SymbolFilter rm = Root?.RoleMap;
        if (rm != null)
        {
            Dictionary<string, string> map = rm.MapMemberNames();
            if (!map.ContainsKey(StructureType))
            {
                return null;
            }

            string mapped = map[StructureType];
            // The visited set uses the map's own comparer, so cycle detection treats names as
            // equal exactly when map lookups do.
            HashSet<string> visited = new HashSet<string>(map.Comparer) { StructureType };
            while (!TagFilter.IsListedTag(mapped) && map.ContainsKey(mapped))
            {
                if (!visited.Add(mapped))
                {
                    // The role map loops back on itself without reaching a standard type.
                    return null;
                }

                mapped = map[mapped];
            }

            if (!TagFilter.IsListedTag(mapped))
            {
                return null;
            }

            return mapped;
        }

        return null;
    }

    /// <summary>
    /// Disposes the wrapped element, which is the same object the kid list was built on.
    /// </summary>
    public void Dispose()
    {
        GetMetadata()?.Dispose();
        GC.SuppressFinalize(this);
    }
}
