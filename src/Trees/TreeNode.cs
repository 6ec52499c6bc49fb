/*
 * Stores a tree as one preorder list threaded through Next, plus three links per node. These are
 * Parent, lastDescendant (the last node of its subtree in preorder, or the node itself for a leaf)
 * and previousLink (the previous sibling, or for a first child the last sibling). Children,
 * siblings, predecessor and size are all worked out from these links. InsertBefore, RemoveChild
 * and SetLastDescendant rewrite the links and must keep all four consistent. Format prints the
 * subtree in preorder or level order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Enumerators;

namespace Trees
{
    internal class TreeNode<T> : IEnumerable<TreeNode<T>>
    {
        TreeNode<T> previousLink;

        TreeNode<T> lastDescendant;

        T value;

        TreeNode<T> parent;

        TreeNode<T> userData;

        TreeNode<T> next;

        TreeNode()
        {
            this.Parent = null;
            this.Next = null;
            this.previousLink = this;
            this.lastDescendant = this;
        }

        public TreeNode(T value) : this()
        {
            this.Value = value;
        }

        public T Value
        {
            get
            {
                return value;
            }

            protected set
            {
                this.value = value;
            }
        }

        public TreeNode<T> Parent
        {
            get
            {
                return parent;
            }

            private set
            {
                parent = value;
            }
        }

        public TreeNode<T> NextSibling()
        {
            // The node after this subtree in preorder is a sibling only if it shares this node's
            // parent; otherwise this node was the last child.
            TreeNode<T> result = this.lastDescendant.Next;

            if (result != null && result.Parent != this.Parent)
            {
                result = null;
            }

            return result;
        }

        public TreeNode<T> PreviousSibling()
        {
            TreeNode<T> result = null;

            // A first child is its parent's Next, and its previousLink holds the last sibling, so
            // it gets null here.
            if (this.Parent != null && this.Parent.Next != this)
            {
                result = previousLink;
            }

            return result;
        }

        public TreeNode<T> FirstChild()
        {
            TreeNode<T> result = null;

            // A first child comes straight after its parent in preorder, so Next is a child
            // exactly when its Parent is this node.
            if (this.Next != null && this.Next.Parent == this)
            {
                result = this.Next;
            }

            return result;
        }

        public TreeNode<T> LastChild()
        {
            TreeNode<T> result = this.FirstChild();

            if (result != null)
            {
                result = result.previousLink;
            }

            return result;
        }

        public TreeNode<T> GetUserData()
        {
            return userData;
        }

        protected void SetUserData(TreeNode<T> data)
        {
            userData = data;
        }

        public bool IsRoot()
        {
            return this.Parent == null;
        }

        public bool IsLastChild()
        {
            // True when the subtree holds only this node, that is, when it has no children.
            return this.lastDescendant == this;
        }

        public int Size
        {
            get
            {
                int count = 1;

                // Walks Next to the end of the subtree; for A with children B and C it visits A, B
                // and C and returns 3.
                for (TreeNode<T> node = this; node != this.lastDescendant; node = node.Next)
                {
                    count++;
                }

                return count;
            }
        }

        public int CountChildren()
        {
            int count = 0;

            for (TreeNode<T> node = this.FirstChild(); node != null; node = node.NextSibling())
            {
                count++;
            }

            return count;
        }

        public int GetDepth()
        {
            int count = 0;

            for (TreeNode<T> node = Parent; node != null; node = node.Parent)
            {
                count++;
            }

            return count;
        }

        public TreeNode<T> Next
        {
            get
            {
                return next;
            }

            private set
            {
                next = value;
            }
        }

        public TreeNode<T> Prev
        {
            get
            {
                TreeNode<T> result = null;

                // A first child is preceded in preorder by its parent, and any other node by the
                // last node of its previous sibling's subtree; a root gets null.
                if (this.Parent != null)
                {
                    result = this.Parent.Next == this
                                 ? this.Parent
                                 : this.previousLink.lastDescendant;
                }

                return result;
            }
        }

        public bool IsUnder(TreeNode<T> ancestor)
        {
            var node = this;
            // The walk starts at this node, so a node counts as under itself.
            for (; node != null; node = node.Parent)
            {
                if (node == ancestor)
                {
                    break;
                }
            }

            return node != null;
        }

        public void AddFirstChild(TreeNode<T> child)
        {
            InsertBefore(child, this.FirstChild());
        }

        public void AddChild(TreeNode<T> child)
        {
            InsertBefore(child, null);
        }

        /// <summary>
        /// Detaches child from its own parent, not from this node; a child that is a root is
        /// rejected.
        /// </summary>
        public void Remove(TreeNode<T> child)
        {
            if (child == null)
            {
                throw new NullReferenceException();
            }

            var parentNode = child.Parent;
            if (parentNode == null)
            {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(95708));
            }

            parentNode.RemoveChild(child);
        }

        public void InsertBefore(
TreeNode<T> child,
TreeNode<T> before)
        {
            if (before == null)
            {
                child.Parent = this;
                // Splices child's subtree into the preorder list after this subtree's last node,
                // so child's subtree takes over whatever followed it.
                child.lastDescendant.Next = this.lastDescendant.Next;
                this.lastDescendant.Next = child;
                // LastChild is read before the first child's previousLink changes below, so it
                // still gives the old last child. If this node was a leaf, child is already the
                // first child and keeps its own link.
                child.previousLink = this.LastChild();

                if (this.IsLastChild())
                {
                    this.Next = child;
                }

                this.FirstChild().previousLink = child;
                // This node, and each ancestor whose subtree ended at the same node, now ends at
                // child's last descendant.
                this.SetLastDescendant(child.lastDescendant);
                return;
            }

            // Inserting before an existing child uses before's parent, not this node. No
            // lastDescendant needs updating, because the end of the subtree does not change.
            var newParent = before.Parent; // newParent is new parent
            child.Parent = newParent;
            // Child takes before's back link: the previous sibling, or the last child when before
            // was first, which keeps the ring closed.
            child.previousLink = before.previousLink;

            child.lastDescendant.Next = before;

            if (newParent.Next == before)
            {
                newParent.Next = child;
            }
            else
            {
                before.previousLink.lastDescendant.Next = child;
            }

            before.previousLink = child;
        }

        private void RemoveChild(TreeNode<T> child)
        {
            var sibling = child.NextSibling();
            if (sibling != null)
            {
                // The next sibling inherits child's back link; if child was last, the first
                // child's link moves to child's previous sibling instead.
                sibling.previousLink = child.previousLink;
            }
            else
            {
                this.FirstChild().previousLink = child.previousLink;
            }

            // If child's subtree ended this one, the new end is child's preorder predecessor,
            // which Prev reads before the Next links change below.
            if (lastDescendant == child.lastDescendant)
            {
                this.SetLastDescendant(child.Prev);
            }

            // Unlinks child's whole subtree by joining its predecessor to whatever followed the
            // subtree.
            if (Next == child)
            {
                Next = child.lastDescendant.Next;
            }
            else
            {
                child.previousLink.lastDescendant.Next = child.lastDescendant.Next;
            }
        }

        private void SetLastDescendant(TreeNode<T> last)
        {
            // Climbs while each ancestor's subtree ended at the same old node. For example, with
            // root R whose last child A is a leaf, giving A a child B sets A and then R to end at
            // B.
            var oldLast = this.lastDescendant;
            TreeNode<T> n =
this;
            do
            {
                n.lastDescendant = last;
                n = n.Parent;
            }
            while (n != null && n.lastDescendant == oldLast);
        }

        public IEnumerator<TreeNode<T>> GetEnumerator()
        {
            return new NextIterators.NextIterator<T>(this);
        }

        public IEnumerator<TreeNode<T>> GetChildren()
        {
            return new ChildIterators.ChildIterator<T>(this);
        }

        public IEnumerator<TreeNode<T>> GetAncestors()
        {
            return new AncestorIterators.AncestorIterator<T>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public string Format()
        {
            return this.Format(
Traversal.TraversalOrder.PreOrder,
null);
        }

        public string Format(
Traversal.TraversalOrder order)
        {
            return this.Format(order, null);
        }

        public string Format(
System.Func<TreeNode<T>, string> format)
        {
            return this.Format(
Traversal.TraversalOrder.PreOrder,
format);
        }

        public string Format(
Traversal.TraversalOrder order,
System.Func<TreeNode<T>, string> format)
        {
            var formatter = format;

            if (formatter == null)
            {
                formatter =
node => node.Value is null ? null : node.Value.ToString();
            }

            var stringBuilder = new StringBuilder();

            switch (order)
            {
                case
Traversal.TraversalOrder.PreOrder:
                    this.AppendPreOrder(
stringBuilder,
order,
formatter);
                    break;

                case
Traversal.TraversalOrder.LevelOrder:
                    var queue = new Queue<TreeNode<T>>();
                    // Breadth-first: nodes are written in order of depth, one per line.
                    queue.Enqueue(this);
                    while (queue.Count > 0)
                    {
                        var current = queue.Dequeue();
                        stringBuilder.Append(formatter(current)).Append(Environment.NewLine);
                        for (var child = current.FirstChild(); child != null; child = child.NextSibling())
                        {
                            queue.Enqueue(child);
                        }
                    }
                    break;
            }

            return
stringBuilder.ToString();
        }

        private void AppendPreOrder(
StringBuilder builder,
Traversal.TraversalOrder order,
System.Func<TreeNode<T>, string> format)
        {
            var formatter = format;

            builder
.Append(formatter(this))
.Append(Environment.NewLine);
            // Each child gets a formatter that wraps this node's output in the looked-up template.
            // The wrapping therefore nests once per level, so a grandchild's text passes through
            // the template twice.
            foreach (var child in this.GetChildren().ForEach())
            {
                child.AppendPreOrder(
builder,
order,
node =>
string.Format(
ResourceKeyProvider.StringLookup.GetMessage(96706),
formatter(node)));
            }
        }
    }
}
