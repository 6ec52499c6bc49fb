/*
 * Holds an ordered list of child content nodes and keeps several lazily built caches in step with
 * it: an index map, a spatial quad tree, a bounding polygon, a bounding rectangle and descendant
 * counts. Add, Insert, Remove and Clear each set or clear the child's parent link, register or
 * release marked-content ids with the context, and hook or unhook the child container's change
 * event. Every one of them then raises ContentChanged, which clears the count caches and bubbles
 * up through ancestors that subscribed. Selection walks the tree, either taking every node that
 * passes a filter or testing node geometry against a frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using ContainerMerging;
using Filtering;
using Selection;
using Geometry6;
using IntMatching;
using Markup;
using Model;
using PdfContentSet;
using ParentTrees;
using Rendering.Quadrants;

namespace PdfTextLayout
{
    /// <summary>
    /// A content node that owns other nodes. It is enumerable in child order and also serves as the
    /// target for change events raised by nested containers.
    /// </summary>
    internal class ContentContainer : ContentNode, IEnumerable<ContentNode>, IEnumerable
    {
        private readonly List<ContentNode> children;
        /// <summary>
        /// Maps each child to its position. It is null until CacheIndices builds it and is dropped
        /// whenever positions can shift.
        /// </summary>
        private Dictionary<ContentNode, int> indexCache;
        /// <summary>
        /// Maps each child to the number of nodes that come before it in a depth-first flattening
        /// of this container, as built by CacheTotalNodeCountBefore.
        /// </summary>
        private Dictionary<ContentNode, int> nodeCountBeforeCache;
        private ConvexGeometry.ConvexPolygon structureCache;
        private Rectangle2 rootInfoCache;
        private int? totalNodeCountCache;
        /// <summary>
        /// Built only once a frame query meets more than 50 children. Clear sets it to null, and it
        /// is rebuilt on the next such query.
        /// </summary>
        private QuadTreeBranch quadTree;

        /// <summary>
        /// Raised with this container as sender and, as the second argument, the container whose
        /// content actually changed. A nested change therefore arrives at the root still naming the
        /// innermost container.
        /// </summary>
        public event ContainerMergeHandler ContentChanged;

        public ContentContainer(ConstraintHost host)
            : base(host)
        {
            children = new List<ContentNode>();
        }

        /// <summary>
        /// Marks a container as marked content. The registration code only handles such containers,
        /// and only when their marked info carries an MCID.
        /// </summary>
        public virtual bool IsMarkedContent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Appends a node and wires it in. Because the index cache is updated rather than dropped,
        /// adding a node that is already present while that cache exists throws from
        /// Dictionary.Add.
        /// </summary>
        public void Add(ContentNode node)
        {
            children.Add(node);
            indexCache?.Add(node, children.Count - 1);
            quadTree?.Add(node);
            RegisterMarkedContent(node);
            node.SetParent(this);
            // Only nested containers are subscribed, so their changes re-raise this container's
            // event and clear its count caches.
            if (node.HasChildren())
            {
                node.AsContainer().ContentChanged += OnChildContentChanged;
            }

            OnContentChanged(this);
        }

        private void RegisterMarkedContent(ContentNode node)
        {
            // Plain nodes and containers without an MCID are ignored, so no id is claimed for
            // them.
            if (node.HasChildren() && node.AsContainer().IsMarkedContent && node.AsReferenceable().GetMarkedInfo().MCID.HasValue)
            {
                var mcid = node.AsReferenceable().GetMarkedInfo().MCID.Value;
                GetContext().RegisterMcid(mcid);
            }
        }

        private void UnregisterMarkedContent(ContentNode node)
        {
            if (node.HasChildren() && node.AsContainer().IsMarkedContent && node.AsReferenceable().GetMarkedInfo().MCID.HasValue)
            {
                var mcid = node.AsReferenceable().GetMarkedInfo().MCID.Value;
                GetContext().ReleaseMcid(mcid);
            }
        }

        /// <summary>
        /// Forwards the originating container unchanged rather than the immediate child that raised
        /// the event.
        /// </summary>
        private void OnChildContentChanged(ContentContainer sender, ContentContainer changed)
        {
            OnContentChanged(changed);
        }

        /// <summary>
        /// Clears only the descendant-count caches before notifying listeners. The structure and
        /// root-rectangle caches are reset by PropagateChange instead.
        /// </summary>
        public void OnContentChanged(ContentContainer changed)
        {
            nodeCountBeforeCache = null;
            totalNodeCountCache = null;
            ContentChanged?.Invoke(this, changed);
        }

        /// <summary>
        /// Adds the nodes one at a time through Add, so each node raises its own change event.
        /// </summary>
        public void AddRange(IEnumerable<ContentNode> nodes)
        {
            using (var enumerator = nodes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;
                    Add(current);
                }
            }
        }

        /// <summary>
        /// Inserting shifts the positions of later children, so the index cache is discarded rather
        /// than patched.
        /// </summary>
        public void Insert(int index, ContentNode node)
        {
            children.Insert(index, node);
            node.SetParent(this);
            indexCache = null;
            quadTree?.Add(node);
            if (node.HasChildren())
            {
                node.AsContainer().ContentChanged += OnChildContentChanged;
            }

            RegisterMarkedContent(node);
            OnContentChanged(this);
        }

        /// <summary>
        /// Increments the target index after each insert so the nodes keep their given order. For
        /// example, inserting [X, Y] at 2 puts X at 2 and Y at 3.
        /// </summary>
        public void Insert(int index, IEnumerable<ContentNode> nodes)
        {
            int num = index;
            using (var enumerator = nodes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;
                    Insert(num, current);
                    num++;
                }
            }
        }

        /// <summary>
        /// Throws if the node is not a direct child. Otherwise it undoes everything Add set up:
        /// position cache, quad tree entry, parent link, MCID and event subscription.
        /// </summary>
        public void Remove(ContentNode node)
        {
            if (!children.Remove(node))
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136199548));
            }

            indexCache = null;
            quadTree?.Remove(node);
            node.SetParent(null);
            UnregisterMarkedContent(node);
            if (node.HasChildren())
            {
                node.AsContainer().ContentChanged -= OnChildContentChanged;
            }

            OnContentChanged(this);
        }

        /// <summary>
        /// Checks the index against Count first, so a bad index raises IndexOutOfRangeException
        /// instead of the list's own exception.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= Count)
            {
                throw new IndexOutOfRangeException();
            }

            Remove(GetChildAt(index));
        }

        /// <summary>
        /// Does nothing if the cache already exists. After Add appends to it, later calls keep the
        /// cache as it is.
        /// </summary>
        public void CacheIndices()
        {
            if (indexCache != null)
            {
                return;
            }

            indexCache = new Dictionary<ContentNode, int>();
            for (int i = 0; i < Count; i++)
            {
                indexCache.Add(GetChildAt(i), i);
            }
        }

        /// <summary>
        /// Falls back to a linear search when no cache exists. Both paths return -1 for a node that
        /// is not a direct child.
        /// </summary>
        public int IndexOf(ContentNode node)
        {
            if (indexCache == null)
            {
                return children.IndexOf(node);
            }

            if (indexCache.TryGetValue(node, out var value))
            {
                return value;
            }

            return -1;
        }

        /// <summary>
        /// Releases marked-content ids, parent links and subscriptions for every child before
        /// emptying the list. The index cache is emptied but not removed, so IndexOf keeps using
        /// the now-empty dictionary.
        /// </summary>
        public void Clear()
        {
            foreach (var item in children)
            {
                if (item.HasChildren() && item.AsContainer().IsMarkedContent)
                {
                    GetContext().ReleaseMcid(item.AsReferenceable().MCID);
                }

                item.SetParent(null);
                if (item.HasChildren())
                {
                    item.AsContainer().ContentChanged -= OnChildContentChanged;
                }
            }

            children.Clear();
            quadTree = null;
            // indexCache can be null here if CacheIndices was never called, so the
            // null-conditional is needed.
            indexCache?.Clear();
            OnContentChanged(this);
        }

        public int Count => children.Count;

        public ContentNode GetChildAt(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Returns the axis-aligned box around the vertices of the children's structures, caching
        /// the result, including the empty polygon.
        /// </summary>
        public override ConvexGeometry.ConvexPolygon GetStructure()
        {
            if (structureCache != null)
            {
                return structureCache;
            }

            if (children.Count == 0)
            {
                structureCache = ConvexGeometry.ConvexPolygon.Empty();
                return ConvexGeometry.ConvexPolygon.Empty();
            }

            double num = double.MaxValue;
            double num2 = double.MaxValue;
            double maxValue = double.MinValue;
            double num3 = double.MinValue;
            bool flag = false;
            foreach (var item in children)
            {
                // Children that have resources but no font add nothing to the box.
                if (item.HasResources() && !item.AsDisplayable().HasFont())
                {
                    continue;
                }

                var structure = item.GetStructure();
                foreach (var vertex in structure.Vertices())
                {
                    flag = true;
                    if (vertex.X < num)
                    {
                        num = vertex.X;
                    }

                    if (vertex.X > maxValue)
                    {
                        maxValue = vertex.X;
                    }

                    if (vertex.Y < num2)
                    {
                        num2 = vertex.Y;
                    }

                    if (vertex.Y > num3)
                    {
                        num3 = vertex.Y;
                    }
                }
            }

            // Arguments are min X, min Y, max X, max Y. For example, vertices (1,2), (5,0) and
            // (3,7) give (1,0,5,7). If no vertex was seen, the result is the empty polygon.
            var result = (structureCache = (flag ? new ConvexGeometry.ConvexPolygon(num, num2, maxValue, num3) : ConvexGeometry.ConvexPolygon.Empty()));
            return result;
        }

        /// <summary>
        /// Unions the children's root rectangles, skipping children that return null. A null result
        /// is stored as null, so it is recomputed on every call.
        /// </summary>
        public override Rectangle2 GetRootInfo()
        {
            if (rootInfoCache != null)
            {
                return rootInfoCache;
            }

            if (children.Count == 0)
            {
                rootInfoCache = null;
                return null;
            }

            double left = double.MaxValue;
            double top = double.MaxValue;
            double maxValue = double.MinValue;
            double num = double.MinValue;
            bool flag = false;
            foreach (var item in children)
            {
                Rectangle2 rootInfo = item.GetRootInfo();
                if (rootInfo != null)
                {
                    flag = true;
                    if (rootInfo.GetLeft() < left)
                    {
                        left = rootInfo.GetLeft();
                    }

                    if (rootInfo.GetRight() > maxValue)
                    {
                        maxValue = rootInfo.GetRight();
                    }

                    if (rootInfo.GetTop() < top)
                    {
                        top = rootInfo.GetTop();
                    }

                    if (rootInfo.GetBottom() > num)
                    {
                        num = rootInfo.GetBottom();
                    }
                }
            }

            // Takes the smallest left and top and the largest right and bottom. For example,
            // (0,10,4,20) and (2,5,8,12) give (0,5,8,20).
            return rootInfoCache = (flag ? new Rectangle2(left, top, maxValue, num) : null);
        }

        public ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, SelectionMode mode, IFilterMatcher filter)
        {
            return GetSelectionByFrame(frame, mode, filter, false);
        }

        /// <summary>
        /// Starts with inOrder true, so this container itself is never tested; only its children
        /// and, if recursive, their descendants are matched against the frame.
        /// </summary>
        public ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, SelectionMode mode, IFilterMatcher filter, bool recursive)
        {
            ContentNodeCollection selection = new ContentNodeCollection(GetContext());
            BuildChildren(frame, selection, mode, filter, null, true, recursive);
            return selection;
        }

        public ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, SelectionMode mode, IFilterMatcher filter, IIntMatcher intMatcher)
        {
            return GetSelectionByFrame(frame, mode, filter, intMatcher, false);
        }

        public ContentNodeCollection GetSelectionByFrame(ConvexGeometry.ConvexPolygon frame, SelectionMode mode, IFilterMatcher filter, IIntMatcher intMatcher, bool recursive)
        {
            ContentNodeCollection selection = new ContentNodeCollection(GetContext());
            BuildChildren(frame, selection, mode, filter, intMatcher, true, recursive);
            return selection;
        }

        /// <summary>
        /// Unlike frame selection, this passes this container to BuildInto, which may add the
        /// container itself if the filter matches.
        /// </summary>
        public ContentNodeCollection GetSelection(IFilterMatcher filter)
        {
            ContentNodeCollection selection = new ContentNodeCollection(GetContext());
            BuildInto(selection, filter, null, true);
            return selection;
        }

        public ContentNodeCollection GetSelection(IFilterMatcher filter, IIntMatcher intMatcher)
        {
            ContentNodeCollection selection = new ContentNodeCollection(GetContext());
            BuildInto(selection, filter, intMatcher, true);
            return selection;
        }

        /// <summary>
        /// Passes no filter, so every direct child is taken, along with all of its descendants when
        /// recursive is set.
        /// </summary>
        public ContentNodeCollection SelectAll(bool recursive)
        {
            ContentNodeCollection selection = new ContentNodeCollection(GetContext());
            using (IEnumerator<ContentNode> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ContentNode current = enumerator.Current;
                    current.BuildInto(selection, null, null, recursive);
                }
            }

            return selection;
        }

        /// <summary>
        /// Adds this container when the filter is null or matches, then, if recursive, lets every
        /// child add itself and its descendants.
        /// </summary>
        internal override void BuildInto(ContentNodeCollection selection, IFilterMatcher filter, IIntMatcher intMatcher, bool recursive)
        {
            if (filter == null || filter.Matches(this))
            {
                selection.AddItem(new TextNode(this));
            }

            if (!recursive)
            {
                return;
            }

            using (IEnumerator<ContentNode> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ContentNode current = enumerator.Current;
                    current.BuildInto(selection, filter, intMatcher, true);
                }
            }
        }

        internal override void BuildChildren(ConvexGeometry.ConvexPolygon frame, ContentNodeCollection selection, SelectionMode mode, IFilterMatcher filter, IIntMatcher intMatcher, bool inOrder, bool recursive)
        {
            // This test runs when a parent descends into this container. Overlapping mode needs
            // significant overlap, Contained mode needs every structure vertex inside the frame,
            // and any other mode accepts any intersection.
            if (!inOrder)
            {
                bool flag = ((mode != SelectionMode.Overlapping) ? ((mode != SelectionMode.Contained) ? frame.Intersects(GetStructure()) : frame.ContainsAllVertices(GetStructure())) : frame.OverlapsSignificantly(GetStructure()));
                bool flag2 = ((filter != null) ? filter.Matches(this) : true);
                // Outside Contained mode the container is also kept only if at least one child's
                // own structure meets the frame, so a frame that only crosses empty space inside
                // the box selects nothing.
                if (flag && flag2 && (mode == SelectionMode.Contained || AnyChildIntersects(frame)))
                {
                    selection.AddItem(new TextNode(this));
                }

                if (!recursive)
                {
                    return;
                }
            }

            // Large child lists get a spatial index, so a query avoids testing every child one by
            // one.
            if (quadTree == null && children.Count > 50)
            {
                BuildQuadTree();
            }

            if (quadTree == null)
            {
                using (IEnumerator<ContentNode> enumerator = GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ContentNode current = enumerator.Current;
                        current.BuildChildren(frame, selection, mode, filter, intMatcher, false, recursive);
                    }
                }

                return;
            }

            // The dictionary acts as a set of candidate children returned by the quad tree. Each
            // candidate still runs its own exact test, and the order follows the dictionary's
            // enumeration rather than the child order.
            Dictionary<ContentNode, object> dictionary = new Dictionary<ContentNode, object>();
            quadTree.Render(frame, mode, dictionary);
            foreach (var key in dictionary.Keys)
            {
                key.BuildChildren(frame, selection, mode, filter, intMatcher, false, recursive);
            }
        }

        private bool AnyChildIntersects(ConvexGeometry.ConvexPolygon frame)
        {
            using (IEnumerator<ContentNode> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.GetStructure().Intersects(frame))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sized from the current bounding box at build time. Nodes added afterwards go into this
        /// same tree through Add and Insert.
        /// </summary>
        private void BuildQuadTree()
        {
            quadTree = new QuadTreeBranch(GetStructure().Bounds());
            quadTree.Subdivide(50.0);
            foreach (ContentNode item in children)
            {
                quadTree.Add(item);
            }
        }

        /// <summary>
        /// Joins the text of children that have resources and a path with the text of nested
        /// containers, ending each with a newline. Other children contribute nothing.
        /// </summary>
        public virtual string UnicodeText
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (var item in this)
                {
                    if (item.HasResources() && item.AsDisplayable().HasPath())
                    {
                        stringBuilder.AppendLine(item.AsDisplayable().GetColorState().UnicodeText);
                    }
                    else if (item.HasChildren())
                    {
                        stringBuilder.AppendLine(item.AsContainer().UnicodeText);
                    }
                }

                return stringBuilder.ToString();
            }
        }

        public override bool HasChildren()
        {
            return true;
        }

        /// <summary>
        /// Example: children [A, B, C] where A holds 3 nodes in total give A→0, B→4, C→5. Each
        /// child counts itself plus all descendants of earlier containers.
        /// </summary>
        public void CacheTotalNodeCountBefore()
        {
            if (nodeCountBeforeCache != null)
            {
                return;
            }

            Dictionary<ContentNode, int> dictionary = new Dictionary<ContentNode, int>();
            int num = 0;
            for (int i = 0; i < Count; i++)
            {
                dictionary.Add(children[i], num++);
                if (GetChildAt(i) is ContentContainer container)
                {
                    num += container.GetTotalNodeCount();
                }
            }

            nodeCountBeforeCache = dictionary;
        }

        /// <summary>
        /// Agrees with the cached map. Without the cache it adds a child's index to the totals of
        /// earlier containers, so B above is 1+3=4. With the cache, a node that is not a child
        /// throws KeyNotFoundException instead of returning -1.
        /// </summary>
        public int GetTotalNodeCountBefore(ContentNode node)
        {
            if (nodeCountBeforeCache != null)
            {
                return nodeCountBeforeCache[node];
            }

            int num = IndexOf(node);
            int num2 = num;
            if (num2 == -1)
            {
                return -1;
            }

            for (int i = 0; i < num2; i++)
            {
                if (GetChildAt(i) is ContentContainer container)
                {
                    num += container.GetTotalNodeCount();
                }
            }

            return num;
        }

        /// <summary>
        /// Counts direct children plus all of their descendants. For example, two children, one of
        /// which holds one node, give 3.
        /// </summary>
        public int GetTotalNodeCount()
        {
            if (totalNodeCountCache.HasValue)
            {
                return totalNodeCountCache.Value;
            }

            int num = Count;
            using (IEnumerator<ContentNode> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ContentNode current = enumerator.Current;
                    if (current.HasChildren())
                    {
                        num += current.AsContainer().GetTotalNodeCount();
                    }
                }
            }

            totalNodeCountCache = num;
            return num;
        }

        /// <summary>
        /// Dissolves this container: its children take its place in the parent, in the same order.
        /// Without a parent only the recursive part has any effect.
        /// </summary>
        public void Detach(bool recursive)
        {
            if (recursive)
            {
                // Iterates over a copy because detaching a nested container removes it from this
                // container's list.
                using (IEnumerator<ContentNode> enumerator = new List<ContentNode>(children).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ContentNode current = enumerator.Current;
                        if (current.HasChildren())
                        {
                            current.AsContainer().Detach(true);
                        }
                    }
                }
            }

            if (GetParent() != null)
            {
                ContentContainer parent = GetParent();
                int num = parent.IndexOf(this);
                parent.Remove(this);
                parent.Insert(num, children);
            }
        }

        /// <summary>
        /// Returns true as soon as any descendant leaf has resources and a font. Containers count
        /// only through their contents.
        /// </summary>
        public bool HasVisibleContent()
        {
            using (IEnumerator<ContentNode> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ContentNode current = enumerator.Current;
                    if (current.HasChildren())
                    {
                        if (current.AsContainer().HasVisibleContent())
                        {
                            return true;
                        }
                    }
                    else if (current.HasResources() && current.AsDisplayable().HasFont())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Called when the node itself changes. It resets all four derived caches, including the
        /// geometry caches that OnContentChanged leaves alone, before the base class continues.
        /// </summary>
        protected override void PropagateChange()
        {
            structureCache = null;
            nodeCountBeforeCache = null;
            totalNodeCountCache = null;
            rootInfoCache = null;
            base.PropagateChange();
        }

        public IEnumerator<ContentNode> GetEnumerator()
        {
            return (IEnumerator<ContentNode>)children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
