using System;
using Bookmarks;
using ActionWrappers;
using NodeModel;
using OutlineGroups;
using PdfNumeric;
using PdfIntegerNumbers;
using PdfTextValues;
using RgbAccessors;
using RgbArrays;
using Roots;

namespace OutlineModel;

/// <summary>
/// Interface to Pdf bookmarks
/// </summary>
internal class OutlineNode
{
    /// <summary>
    /// Returns the bookmark attached to an outline item, creating it when needed
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public static OutlineNode Wrap(OutlineItem item)
    {
        // The wrapper is cached on the item's tag, so repeated lookups return the same instance
        // and keep its expanded state.
        if (item.GetTag() == null)
        {
            item.SetTag(new OutlineNode(item));
        }
        return (OutlineNode)item.GetTag();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="item"></param>
    private OutlineNode(OutlineItem item)
    {
        _bookmarkItem = item;
        // A positive stored count means the item was saved open; a missing or non-positive count
        // starts it collapsed.
        _descendantsVisible = _bookmarkItem.Count != null &&  _bookmarkItem.Count.GetInteger().GetIntValue() > 0;
    }

    /// <summary>
    /// Creates a bookmark with the given title
    /// </summary>
    /// <param name="title"></param>
    public OutlineNode(string title)
    {
        _bookmarkItem = OutlineItem.CreateWithTitle(PdfTextString.Create(title).GetInnerObject());
    }
    
    private bool _descendantsVisible;
    private readonly OutlineItem _bookmarkItem;

    /// <summary>
    /// The underlying outline item
    /// </summary>
    public OutlineItem GetNative()
    {
        return _bookmarkItem;
    }

    /// <summary>
    /// Parent of this bookmark
    /// </summary>
    public OutlineNode? Parent => _bookmarkItem.Parent is OutlineItem  bookmarkItem ? Wrap(bookmarkItem) : null;

    /// <summary>
    /// Descendant count of this bookmark
    /// </summary>
    public int? Count => _bookmarkItem.Count?.GetInteger().GetIntValue();

    /// <summary>
    /// First child of this bookmark
    /// </summary>
    public OutlineNode? First => _bookmarkItem.First is not null ? Wrap(_bookmarkItem.First) : null;

    /// <summary>
    /// Last child of this bookmark
    /// </summary>
    public OutlineNode? Last => _bookmarkItem.Last is not null ? Wrap(_bookmarkItem.Last) : null;


    /// <summary>
    /// Previous sibling of this bookmark
    /// </summary>
    public OutlineNode? Prev => _bookmarkItem.Prev is not null ? Wrap(_bookmarkItem.Prev) : null;

    /// <summary>
    /// Next sibling of this bookmark
    /// </summary>
    public OutlineNode? Next => _bookmarkItem.Next is not null ? Wrap(_bookmarkItem.Next) : null;
    
    /// <summary>
    /// The title of this bookmark
    /// </summary>
    public string Title
    {
        get => PdfTextString.Wrap(_bookmarkItem.Title).GetText(); 
        set => _bookmarkItem.Title = PdfTextString.Create(value).GetInnerObject();
    }

    /// <summary>
    /// Gets whether this bookmark shows its children
    /// </summary>
    public bool IsExpanded()
    {
        return _descendantsVisible;
    }

    /// <summary>
    /// Sets whether this bookmark should show its children
    /// </summary>
    /// <param name="value"></param>
    public void SetExpanded(bool value)
    {
        if (value)
        {
            if (_bookmarkItem.Count != null)
            {
                // The sign of Count carries the open state and its magnitude the visible
                // descendants, so only the sign is flipped here.
                _bookmarkItem.Count.GetInteger().SetIntValue(Math.Abs(_bookmarkItem.Count.GetInteger().GetIntValue()));
            }
            _descendantsVisible = true;
        }
        else{
            if (_bookmarkItem.Count != null)
            {
                _bookmarkItem.Count.GetInteger().SetIntValue(-Math.Abs(_bookmarkItem.Count.GetInteger().GetIntValue()));
            }
            _descendantsVisible = false;
        }   
        // Flipping the sign changes how many entries the ancestors see, so the counts are rebuilt
        // from here up to the root.
        RecountAll();
    }

    /// <summary>
    /// Gets or sets the font style, 1=italic, 2=bold, 3=italic and bold
    /// </summary>
    public int Style
    {
        get => _bookmarkItem.Flags?.GetInteger().GetIntValue() ?? 0;
        set
        {
            // Values outside 0 to 3 fall back to 0, plain text, rather than being clamped to the
            // nearest style.
            if (value < 0)
                value = 0;
            if (value > 3)
                value = 0;
            _bookmarkItem.Flags = PdfIntegerNumber.FromInt(value);
        }
    }

    /// <summary>
    /// Gets and sets the action
    /// </summary>
    public ElementWrapper? Action
    {
        get => _bookmarkItem.Action is not null ? ElementWrapper.CreateFrom(_bookmarkItem.Action) : null;
        set => _bookmarkItem.Action = value?.GetSource();
    }

    /// <summary>
    /// Gets or sets the font color
    /// </summary>
    public RgbAccessor Color
    {
        get
        {
            if (_bookmarkItem.Color != null)
            {
                return RgbAccessor.Attach(_bookmarkItem.Color);
            }
            // With no colour stored, a black colour (0, 0, 0) is built but not attached to the
            // item, so changing it does not alter the bookmark.
            SequenceNode components = new SequenceNode();
            components.Add(new PdfReal(0d));
            components.Add(new PdfReal(0d));
            components.Add(new PdfReal(0d));
            RgbArray rgbColor = RgbArray.CreateFromPOS(components);
            return RgbAccessor.Attach(rgbColor);
        }
        set
        {
            SequenceNode components = new SequenceNode();
            components.Add(new PdfReal(value.Red));
            components.Add(new PdfReal(value.Green));
            components.Add(new PdfReal(value.Blue));
            _bookmarkItem.Color = RgbArray.CreateFromPOS(components);
        }
    }
    
    /// <summary>
    /// Adds a child
    /// </summary>
    /// <param name="bookmark"></param>
    public void AppendChild(OutlineNode bookmark)
    {
        // The parent link is set before anything else so that the count update at the end can walk
        // up through it.
        bookmark.GetNative().Parent = _bookmarkItem;
        if (_bookmarkItem.First == null)
        {
            _bookmarkItem.First = bookmark.GetNative();
        }
        else
        {
            // Appending links the new child after the current last one; its own Next is left as it
            // already stands.
            bookmark.GetNative().Prev = _bookmarkItem.Last;
            _bookmarkItem.Last.Next = bookmark.GetNative();
        }
        _bookmarkItem.Last = bookmark.GetNative();
        AddCount(bookmark);
    }

    /// <summary>
    /// Removes the children
    /// </summary>
    public void ClearChildren()
    {
        // Only this item's links and count are cleared; ancestor counts are not recalculated here.
        _bookmarkItem.First = null;
        _bookmarkItem.Last = null;
        _bookmarkItem.Count = null;
    }

    /// <summary>
    /// Adds the count of a new child to this bookmark and updates the parents
    /// </summary>
    /// <param name="bookmark"></param>
    protected void AddCount(OutlineNode bookmark) 
    {
        if (_bookmarkItem.Count == null)
        {
            _bookmarkItem.Count = PdfIntegerNumber.FromInt(0);
        }
        // The sign is dropped to work with the magnitude and is put back from the expanded flag
        // below.
        var count = Math.Abs(_bookmarkItem.Count.GetInteger().GetIntValue());

        if (bookmark.Count.HasValue)
        {
            // Only an open child adds its descendants; a collapsed child with Count -4 still adds
            // just 1 for itself.
            if (bookmark.Count.Value > 0)
            {
                count += bookmark.Count.Value;
            }
        }
        
        // The new child itself always counts as one visible entry.
        count ++;

        // Example: existing 2, open child with Count 3, gives 6; written as 6 if expanded, else
        // -6.
        _bookmarkItem.Count.GetInteger().SetIntValue(_descendantsVisible ? count : -count);
        NotifyParents();
    }

    /// <summary>
    /// Update the count of this bookmark
    /// </summary>
    protected void RecountAll()
    {
        // An item that never had a count is not given one here, but the walk upward still runs.
        if (_bookmarkItem.Count != null)
        {
            Int32 count = 0;
            OutlineNode? kid = First;
            while (kid != null)
            {
                if (kid.Count.HasValue)
                {
                    if (kid.Count.Value > 0)
                    {
                        count += kid.Count.Value;
                    }
                }
                // Every direct child adds one, whatever its own state.
                count ++;
                kid = kid.Next;
            }
        
            _bookmarkItem.Count.GetInteger().SetIntValue(_descendantsVisible ? count : -count);
        }
        NotifyParents();
    }

    /// <summary>
    /// Update the counts of the parents of this bookmark
    /// </summary>
    protected void NotifyParents()
    {
        // A bookmark under another bookmark passes the update on to it; one directly under the
        // root updates the group instead, which ends the chain.
        if  (TryGetParent(out var parent))
        {
            parent!.RecountAll();
        }
        else if( TryGetGroup(out var outlineTree))
        {
            outlineTree!.RecalculateCount();
        }
    }

    /// <summary>
    /// Try to get the parent bookmark of this bookmark
    /// </summary>
    /// <param name="bookmark"></param>
    /// <returns></returns>
    protected Boolean TryGetParent(out OutlineNode? bookmark)
    {
        bookmark = Parent;
        return bookmark != null;
    }
    
    /// <summary>
    /// Try to get the outline tree for this bookmark
    /// </summary>
    /// <param name="outlineTree"></param>
    /// <returns></returns>
    protected Boolean TryGetGroup(out OutlineGroup? outlineTree)
    {
        outlineTree = null;
        if (_bookmarkItem.Parent is OutlineRoot parent)
        {
            // A group created here has no document; an existing wrapper on the root's tag is
            // reused.
            outlineTree = OutlineGroup.Wrap(parent, null);
        }
        return outlineTree != null;
    }
}
