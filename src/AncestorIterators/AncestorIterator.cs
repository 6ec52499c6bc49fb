/*
 * Enumerates a node's ancestors by following Parent links upward, from its parent to the root. The
 * node itself is never yielded, so a root yields nothing. Current starts null, and MoveNext uses
 * that null to tell the first step from later ones; Reset puts it back so the walk can restart.
 */
using System;
using System.Collections.Generic;

namespace AncestorIterators
{
    internal class AncestorIterator<T>
:
IEnumerator<Trees.TreeNode<T>>
    {
        readonly Trees.TreeNode<T> node;

        Trees.TreeNode<T> current;

        AncestorIterator()
        {
            this.Current = null;
        }

        public AncestorIterator(
Trees.TreeNode<T> node) : this()
        {
            this.node = node;
        }

        public bool MoveNext()
        {
            // A null Current means no step has been taken yet, so this move starts from the given
            // node instead of from Current.
            if (this.Current == null)
            {
                if (node.Parent == null)
                {
                    return false;
                }

                this.Current = node.Parent;
                return true;
            }
            else
            {
                // Once the root is reached, Current stays on it and every later call returns
                // false.
                if (this.Current.Parent == null)
                {
                    return false;
                }

                this.Current = this.Current.Parent;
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
