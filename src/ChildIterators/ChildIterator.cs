/*
 * Enumerates a node's direct children in order. The first MoveNext goes to FirstChild, and each
 * later one goes to the NextSibling of Current, stopping when either returns null. TreeNode works
 * out both from its links on every call, so each step sees the tree as it is at that moment.
 * Current starts null, and Reset returns it there to restart.
 */
using System;
using System.Collections.Generic;

namespace ChildIterators
{
    internal class ChildIterator<T>
:
IEnumerator<Trees.TreeNode<T>>
    {
        readonly Trees.TreeNode<T> parent;

        Trees.TreeNode<T> current;

        ChildIterator()
        {
            this.Current = null;
        }

        public ChildIterator(
Trees.TreeNode<T> parent) : this()
        {
            this.parent = parent;
        }

        public bool MoveNext()
        {
            if (this.Current == null)
            {
                if (parent.FirstChild() == null)
                {
                    return false;
                }

                this.Current = parent.FirstChild();
                return true;
            }
            else
            {
                // Past the last child, Current stays on that child and every later call returns
                // false.
                if (this.Current.NextSibling() == null)
                {
                    return false;
                }

                this.Current = this.Current.NextSibling();
                return true;
            }
        }

        public void Reset()
        {
            this.Current = null;
        }

        public Trees.TreeNode<T> Current
        {
            get
            {
                return current;
            }

            private set
            {
                current = value;
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
