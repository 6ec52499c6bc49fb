/*
 * Presents a document's outline root as an object that links root-level bookmarks and keeps the
 * root's count of visible descendants. The wrapper stores itself in the root's tag, so repeated
 * Wrap calls on one root return the same instance. AddNode appends to the sibling chain and adds
 * to the count step by step, while RecalculateCount rebuilds the count by walking that chain.
 */
using System;
using Bookmarks;
using Documents;
using PdfDocuments2;
using PdfIntegerNumbers;
using Roots;

namespace OutlineGroups;

internal class OutlineGroup : DocumentHolder
{
    private readonly OutlineRoot _outlineRoot;

    /// <summary>
    /// Creates a wrapper only on first use; later calls ignore the document argument and return the
    /// cached one.
    /// </summary>
    public static OutlineGroup Wrap(OutlineRoot pos, PdfDocument document)
    {
        if (pos.GetTag() == null)
        {
            pos.SetTag(new OutlineGroup(pos, document));
        }
        return (OutlineGroup)pos.GetTag();
    }

    public OutlineGroup(PdfDocument document) : base(document)
    {
        _outlineRoot = OutlineRoot.CreateDefault();
        // Tagging the new root lets Wrap find this instance instead of building a second wrapper.
        GetNativeGroup().SetTag(this);
    }

    public OutlineRoot GetNativeGroup()
    {
        return _outlineRoot;
    }

    private OutlineGroup(OutlineRoot pos, PdfDocument document) : base(document)
    {
        _outlineRoot = pos;
    }

    public OutlineModel.OutlineNode? First
    {
        get
        {
            if (_outlineRoot.First is not null)
            {
                return OutlineModel.OutlineNode.Wrap(_outlineRoot.First);
            }
            return null;
        }
    }
    public OutlineModel.OutlineNode? Last
    {
        get
        {
            if (_outlineRoot.Last is not null)
            {
                return OutlineModel.OutlineNode.Wrap(_outlineRoot.Last);
            }
            return null;
        }
    }
    public Int32? Count
    {
        get
        {
            return _outlineRoot.Count?.GetInteger().GetIntValue();
        }
    }
    /// <summary>
    /// Add a bookmark to the end of the root level bookmarks
    /// </summary>
    /// <param name="bookmark"></param>
    public void AddNode(OutlineModel.OutlineNode bookmark)
    {
        bookmark.GetNative().Parent = _outlineRoot;
        if (_outlineRoot.First == null)
        {
            _outlineRoot.First = bookmark.GetNative();
        }
        else
        {
            // Links the new item after the current last sibling in both directions before Last
            // moves to it.
            bookmark.GetNative().Prev = _outlineRoot.Last;
            _outlineRoot.Last.Next = bookmark.GetNative();
        }
        _outlineRoot.Last = bookmark.GetNative();
        UpdateCount(bookmark);
    }
    /// <summary>
    /// Remove all root level bookmarks
    /// </summary>
    public void ClearNodes()
    {
        _outlineRoot.First = null;
        _outlineRoot.Last = null;
        _outlineRoot.Count = null;
    }
    
    /// <summary>
    /// Update the count at the root level
    /// </summary>
    /// <param name="bookmark"></param>
    protected void UpdateCount(OutlineModel.OutlineNode bookmark) 
    {
        // The stored count is read as a magnitude, then raised by the new bookmark's positive
        // count plus one for the bookmark itself: a root count of 2 and a bookmark count of 3 give
        // 6, while a bookmark count of -3 gives 3.
        var count = Math.Abs(_outlineRoot.Count?.GetInteger().GetIntValue() ?? 0);

        if (bookmark.Count.HasValue)
        {
            if (bookmark.Count.Value > 0)
            {
                count += bookmark.Count.Value;
            }
        }

        count ++;

        // ClearNodes removes the count entry, so the first add after it creates a new one.
        if (_outlineRoot.Count == null)
        {
            _outlineRoot.Count = PdfIntegerNumber.FromInt(count);
        }
        else
        {
            _outlineRoot.Count.GetInteger().SetIntValue(count);
        }
    }

    internal void RecalculateCount()
    {
        // With no count entry, as after ClearNodes, nothing is recalculated.
        if (_outlineRoot.Count == null)
        {
            return;
        }
        Int32 count = 0;
        // Each sibling adds one, plus its count when that count is positive.
        OutlineModel.OutlineNode? kid = First;
        while (kid != null)
        {
            if (kid.Count.HasValue)
            {
                if (kid.Count.Value > 0)
                {
                    count += kid.Count.Value;
                }
            }
            count ++;
            kid = kid.Next;
        }
        
        _outlineRoot.Count.GetInteger().SetIntValue(count);
    }
}
