/*
 * Holds an ordered list of tree nodes and keeps each child's Parent link consistent as nodes are
 * inserted, replaced or removed. Every mutation that stores a node reports the affected index to
 * listeners registered through AddChangedHandler. Stored entries can differ from what callers see:
 * GetChild, IndexOf and the default enumerator resolve each entry through GetSelf, while
 * GetChildNode and GetRawEnumerator return it as stored. Write serialises the items between square
 * brackets, using each child's IsRaw and IsEmpty answers to decide where a space is needed.
 */
namespace NodeModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Base class of set of objects semantically describing a PDF document.
    /// </summary>
    [DefaultMember("Item")]
    internal class SequenceNode : Tree.Core.TreeNode, IEnumerable<Tree.Core.TreeNode>
    {
        /// <summary>
        /// Listener list replaced as a whole by the lock-free loops in AddChangedHandler and
        /// RemoveChangedHandler; null means no listeners.
        /// </summary>
        private ArrayHandlers.ListChangeListener _changed;

        /// <summary>
        /// Backing store; shared by reference with the enumerators, so they see later changes to
        /// the list.
        /// </summary>
        private readonly List<Tree.Core.TreeNode> _items;

        /// <summary>
        /// Occurs whenever the collection is changed to the extent the revision changes.
        /// </summary>
        public void AddChangedHandler(ArrayHandlers.ListChangeListener value)
        {
            ArrayHandlers.ListChangeListener comparand;
            ArrayHandlers.ListChangeListener source = this._changed;
            // Compare-and-swap loop: build a new listener value from the snapshot, then publish it
            // only if no other thread replaced _changed in between; otherwise retry with the newer
            // value.
            do
            {
                comparand = source;
                ArrayHandlers.ListChangeListener value2 = (ArrayHandlers.ListChangeListener)SingletonHolder108.Invoke(comparand, value, SingletonHolder108.Instance);
                source = Interlocked.CompareExchange(ref this._changed, value2, comparand);
            }
            while ((object)source != comparand);
        }
        /// <summary>
        /// Occurs whenever the collection is changed to the extent the revision changes.
        /// </summary>
        public void RemoveChangedHandler(ArrayHandlers.ListChangeListener value)
        {
            ArrayHandlers.ListChangeListener comparand;
            ArrayHandlers.ListChangeListener source = this._changed;
            // Same retry loop as AddChangedHandler, but builds the new value with the helper's
            // second mode, so a concurrent add or remove is not lost.
            do
            {
                comparand = source;
                ArrayHandlers.ListChangeListener value2 = (ArrayHandlers.ListChangeListener)SingletonHolder108.Invoke(comparand, value, SingletonHolder108.Instance2);
                source = Interlocked.CompareExchange(ref this._changed, value2, comparand);
            }
            while ((object)source != comparand);
        }

        /// <summary>
        /// Creates an array in the document.
        /// </summary>
        public SequenceNode()
        {
            Runtime.StartupController.Initialize();
            this._items = new List<Tree.Core.TreeNode>();
        }

        /// <summary>
        /// Creates an array of a given size. All items will be PdfNull.
        /// </summary>
        /// <param name="size">The array size.</param>
        public SequenceNode(int size)
        {
            Runtime.StartupController.Initialize();
            // Each slot gets its own BinaryLeaf placeholder, so indexes 0 to size-1 are valid for
            // SetChild and GetChild straight away.
            _items = new List<Tree.Core.TreeNode>(size);
            for (int i = 0; i < size; i++)
            {
                _items.Add(new Tree.Leaves.BinaryLeaf());
            }
        }

        /// <summary>
        /// Adds an element to the end of the array, like List(Of T).Add
        /// </summary>
        public void Add(Tree.Core.TreeNode item)
        {
            // Appending is an insert at Count, so it follows the same parent rules and change
            // notification as Insert.
            Insert(this._items.Count, item);
        }

        /// <summary>
        /// Inserts an element at the indicated position, like List(Of T).Insert
        /// </summary>
        public void Insert(int index, Tree.Core.TreeNode item)
        {
            // A null or leaf item is not stored; a fresh BinaryLeaf is stored in its place and the
            // method returns without raising a change notification.
            if (item == null || item.IsLeafNode())
            {
                this._items.Insert(index, new Tree.Leaves.BinaryLeaf());
                return;
            }

            // A parentless item is adopted: it is stored and, unless it is a context node, its
            // Parent becomes this sequence.
            if (item.Parent == null)
            {
                this._items.Insert(index, item);
                if (!item.IsContext())
                {
                    item.Parent = this;
                }
                OnChanged(index);
                return;
            }

            // An item whose parent is a context node is represented by that parent, so the parent
            // node is stored instead of the item.
            if (item.Parent.IsContext())
            {
                this._items.Insert(index, item.Parent);
                OnChanged(index);
                return;
            }

            // Any other item already belongs to another container and is rejected.
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(61552));
        }

        /// <summary>
        /// Removes an element at the indicated position, like List(Of T).RemoveAt
        /// </summary>
        public void RemoveAt(int index)
        {
            // Read before removal so the detached node can have its Parent cleared; context nodes
            // keep theirs.
            Tree.Core.TreeNode item = _items[index];
            _items.RemoveAt(index);
            if (!item.IsContext())
            {
                item.Parent = null;
            }
            OnChanged(index);
        }

        /// <summary>
        /// Removes an element from the array, like List(Of T).Remove
        /// </summary>
        public void Remove(Tree.Core.TreeNode item)
        {
            // IndexOf compares against the resolved child, so an item can be found even when the
            // slot stores a different node that resolves to it; the stored node is what gets
            // detached.
            int index = IndexOf(item);
            if (index == -1)
                return;
            
            Tree.Core.TreeNode pdfObject = _items[index];
            _items.RemoveAt(index);
            if (!pdfObject.IsContext())
            {
                pdfObject.Parent = null;
            }
            OnChanged(index);
        }

        /// <summary>
        /// Removes all items from the array, like List(Of T).Clear
        /// </summary>
        public void Clear()
        {
            // Captured before clearing so one notification can be raised for each former index;
            // for example, three items raise OnChanged(0), OnChanged(1) and OnChanged(2) after the
            // list is already empty.
            int count = _items.Count;
            foreach (Tree.Core.TreeNode item in _items)
            {
                if (!item.IsContext())
                {
                    item.Parent = null;
                }
            }
            this._items.Clear();
            for (int i = 0; i < count; i++)
            {
                OnChanged(i);
            }
        }

        /// <summary>
        /// Returns the number of elements in the array, like List(Of T).Count
        /// </summary>
        public int Count
        {
            get { return this._items.Count; }
        }

        /// <summary>
        /// Gets a PdfIndirectObject in the array.
        /// </summary>
        /// <param name="index">Index of the element within the array.</param>
        /// <returns>The requested object.</returns>
        public Tree.Core.TreeNode GetChild(int index)
        {
            // Returns what the stored entry resolves to through GetSelf, not necessarily the
            // stored node itself; out-of-range indexes throw from the list indexer.
            return this._items[index].GetSelf();
        }

        /// <summary>
        /// Sets a PdfIndirectObject in the array.
        /// </summary>
        /// <param name="index">Index of the element within the array.</param>
        /// <param name="item">Object to be set in the array.</param>
        public void SetChild(int index, Tree.Core.TreeNode item)
        {
            // Mirrors Insert but overwrites the slot; the node previously in that slot keeps its
            // Parent value.
            if (item == null || item.IsLeafNode())
            {
                _items[index] = new Tree.Leaves.BinaryLeaf();
                return;
            }

            if (item.Parent == null)
            {
                _items[index] = item;
                if (!item.IsContext())
                {
                    item.Parent = this;
                }
                OnChanged(index);
                return;
            }

            if (item.Parent.IsContext())
            {
                _items[index] = item.Parent;
                OnChanged(index);
                return;
            }

            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(61552));
        }

        /// <summary>
        /// Search for index of PdfIndirectObject in the array. Return -1 if not found.
        /// </summary>
        /// <param name="item">Searched item.</param>
        /// <returns>Index of the item.</returns>
        public int IndexOf(Tree.Core.TreeNode item)
        {
            // Reference comparison with the resolved children; returns the first match, or -1 when
            // nothing matches.
            for (int i = 0; i < _items.Count; i++)
            {
                if (item == GetChild(i))
                {
                    return i;
                }
            }
            return -1;
        }

        public IEnumerator<Tree.Core.TreeNode> GetEnumerator()
        {
            return new ListEnumerator(this._items);
        }

        public IEnumerator<Tree.Core.TreeNode> GetRawEnumerator()
        {
            return new RawListEnumerator(this._items);
        }

        /// <summary>
        /// Unlike GetChild, returns the stored entry without resolving it.
        /// </summary>
        internal Tree.Core.TreeNode GetChildNode(int i)
        {
            return _items[i];
        }

        /// <summary>
        /// Each typed getter casts the resolved child and throws InvalidCastException when the
        /// child is of another type.
        /// </summary>
        public SequenceNode GetSequenceChild(int index)
        {
            return (SequenceNode)GetChild(index);
        }

        public BooleanNodes.BooleanNode GetBooleanChild(int index)
        {
            return (BooleanNodes.BooleanNode)GetChild(index);
        }

        public ObjectTree.TreeNode GetDictionaryChild(int index)
        {
            return (ObjectTree.TreeNode)GetChild(index);
        }

        public HexData.HexString GetHexStringChild(int index)
        {
            return (HexData.HexString)GetChild(index);
        }

        public PdfIntegers.PdfInteger GetIntegerChild(int index)
        {
            return (PdfIntegers.PdfInteger)GetChild(index);
        }

        public PdfStrings.PdfString GetLiteralStringChild(int index)
        {
            return (PdfStrings.PdfString)GetChild(index);
        }

        public PdfNames.PdfName GetNameChild(int index)
        {
            return (PdfNames.PdfName)GetChild(index);
        }

        public Tree.Numerics.NumericNode GetNumberChild(int index)
        {
            return (Tree.Numerics.NumericNode)GetChild(index);
        }

        public PdfNumeric.PdfReal GetRealChild(int index)
        {
            return (PdfNumeric.PdfReal)GetChild(index);
        }

        public PdfEncodedStreams.PdfEncodedStream GetStreamChild(int index)
        {
            return (PdfEncodedStreams.PdfEncodedStream)GetChild(index);
        }

        public Payloads.BlobNode GetStringChild(int index)
        {
            return (Payloads.BlobNode)GetChild(index);
        }

        /// <summary>
        /// Returns whether this instance is an PdfArray.
        /// </summary>
        public override bool IsList()
        {
            return true;
        }

        /// <summary>
        /// Returns whether no separator is needed before this instance.
        /// </summary>
        public override bool IsRaw()
        {
            return true;
        }

        /// <summary>
        /// Returns whether no separator is needed after this instance.
        /// </summary>
        public override bool IsEmpty()
        {
            return true;
        }

        /// <summary>
        /// Freezes this sequence and, recursively, each child that is not a context node; context
        /// nodes are left as they are.
        /// </summary>
        protected internal override void Freeze()
        {
            SetFrozen(true);
            foreach (Tree.Core.TreeNode item in _items)
            {
                if (!item.IsContext())
                {
                    item.Freeze();
                }
            }
        }

        public override Tree.Core.TreeNode Clone()
        {
            // Each resolved child is cloned and appended through Add, so the copies go through the
            // usual Insert parent rules.
            var copy = new SequenceNode();
            using (IEnumerator<Tree.Core.TreeNode> enumerator = this.GetEnumerator())
            {
                while (EnumeratorHelper.Invoke(enumerator, EnumeratorHelper.Advance))
                {
                    Tree.Core.TreeNode item = enumerator.Current;
                    copy.Add(item.Clone());
                }
            }
            return copy;
        }

        public override Tree.Core.TreeNode DeepCopy()
        {
            var copy = new SequenceNode();
            using (IEnumerator<Tree.Core.TreeNode> enumerator = this.GetEnumerator())
            {
                while (EnumeratorHelper.Invoke(enumerator, EnumeratorHelper.Advance))
                {
                    Tree.Core.TreeNode item = enumerator.Current;
                    // Resolved context nodes are shared with the copy rather than cloned; every
                    // other child is cloned.
                    copy.Add(item.IsContext() ? item : item.Clone());
                }
            }
            return copy;
        }

        public override void Write(ByteSinks.IByteSink sink)
        {
            // Writes '[' then the items, then ']' at the end. The flag starts true so no space
            // comes before the first item.
            sink.WriteByte(0x5B);
            var previousEndsWithDelimiter = true;
            foreach (Tree.Core.TreeNode item in _items)
            {
                // A space is written only when the previous item reports IsEmpty false and the
                // current one reports IsRaw false; for example, two BooleanNode children give
                // "[true false]", while a nested sequence (IsRaw true) never gets a space before
                // it.
                if (!previousEndsWithDelimiter && !item.IsRaw())
                {
                    sink.WriteByte(0x20);
                }
                item.Write(sink);
                previousEndsWithDelimiter = item.IsEmpty();
            }
            sink.WriteByte(0x5D);
        }

        public override void Accept(Visitors.IPdfVisitor visitor)
        {
            visitor.Visit(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ListEnumerator(this._items);
        }

        /// <summary>
        /// Indicates whether there is an indirect object in this array.
        /// </summary>
        public bool HasNestedContainer()
        {
            // Depth-first search that stops at the first context node found, either directly in
            // this list or inside a nested group or list.
            foreach (Tree.Core.TreeNode item in this._items)
            {
                if (item.IsContext())
                {
                    return true;
                }
                if (item.IsGroup() && item.AsGroup().HasNestedContainer())
                {
                    return true;
                }
                if (item.IsList() && item.AsList().HasNestedContainer())
                {
                    return true;
                }
            }
            return false;
        }

        private void OnChanged(int index)
        {
            // Passes this sequence and the affected index to every registered listener; does
            // nothing when none are registered.
            if (_changed != null)
                _changed(this, index);
        }

        /// <summary>
        /// Item enumerator.
        /// </summary>
        private class ListEnumerator :IEnumerator<Tree.Core.TreeNode>
        {
            internal ListEnumerator(List<Tree.Core.TreeNode> list)
            {
                Runtime.StartupController.Initialize();
                _list = list;
                _index = -1;
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                // The index starts at -1, so the first MoveNext moves to item 0; reading Current
                // before that, or after MoveNext returns false, throws from the list indexer.
                _index++;
                return _index < _list.Count;
            }

            public void Reset()
            {
                _index = -1;
            }

            public Tree.Core.TreeNode Current
            {
                // Resolves the entry through GetSelf, matching GetChild.
                get { return _list[_index].GetSelf(); }
            }

            object IEnumerator.Current
            {
                get { return this.Current; }
            }

            private readonly List<Tree.Core.TreeNode> _list;
            private int _index;
        }

        /// <summary>
        /// Item enumerator that does not dereference.
        /// </summary>
        private class RawListEnumerator: IEnumerator<Tree.Core.TreeNode>
        {
            internal RawListEnumerator(List<Tree.Core.TreeNode> list)
            {
                Runtime.StartupController.Initialize();
                _list = list;
                _index = -1;
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                _index++;
                return _index < _list.Count;
            }

            public void Reset()
            {
                _index = -1;
            }

            public Tree.Core.TreeNode Current
            {
                // Returns the stored entry without resolving it, matching GetChildNode.
                get { return _list[_index]; }
            }

            object IEnumerator.Current
            {
                get { return this.Current; }
            }

            private readonly List<Tree.Core.TreeNode> _list;
            private int _index;
        }
    }
}
