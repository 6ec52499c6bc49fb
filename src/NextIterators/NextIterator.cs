/*
 * Walks the Next chain, yielding the start node first and then each node reached by Next until
 * Next is null. TreeNode threads its nodes in preorder through Next, and that chain runs past the
 * end of a subtree. So starting from a non-root node also yields the nodes that follow its
 * subtree.
 */
using System;
using System.Collections.Generic;

namespace NextIterators
{
    internal class NextIterator<T>
:
IEnumerator<Trees.TreeNode<T>>
    {
        readonly Trees.TreeNode<T> start;

        Trees.TreeNode<T> current;

        NextIterator()
        {
            this.Current = null;
        }

        public NextIterator(
Trees.TreeNode<T> start) : this()
        {
            this.start = start;
        }

        public bool MoveNext()
        {
            if (this.Current == null)
            {
                // The first step yields start itself, unlike the ancestor walk, which begins one
                // level up.
                this.Current = start;
                return true;
            }
            else if (this.Current.Next == null)
            {
                return false;
            }
            else
            {
                this.Current = this.Current.Next;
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

        object System.Collections.IEnumerator.Current { get { return this.Current; } }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
