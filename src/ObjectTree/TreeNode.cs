/*
 * Keeps a thread-safe map from keys to child nodes and raises Changed when an entry is set or
 * removed. SetChild decides what is stored: a null or leaf value removes the key, an unparented
 * value is stored and adopted, and a value whose parent is a context is stored as that parent.
 * GetChild resolves entries through GetSelf and hides leaf results, and the typed getters cast
 * what it returns. Write emits the entries between doubled bytes 60 and 62. Freeze,
 * HasNestedContainer and the copy methods walk children recursively but treat context children
 * apart.
 */
using App.Caching2;
using ByteSinks;
using DictionaryHandlers;
using Payloads;
using PdfIntegers;
using PdfNames;
using PdfStrings;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Tree.Numerics;
using Visitors;

namespace ObjectTree
{
    internal class TreeNode : Tree.Core.TreeNode
    {
        private readonly ConcurrentDictionary<CacheKey, Tree.Core.TreeNode> children = new ConcurrentDictionary<CacheKey, Tree.Core.TreeNode>();

        public event DictionaryHandler Changed;

        public void AddChild(CacheKey key, Tree.Core.TreeNode value)
        {
            this.SetChild(key, value);
            this.OnChanged(key);
        }

        public Tree.Core.TreeNode GetChild(CacheKey k)
        {
            // A missing key leaves child null, so null is returned; a stored entry is resolved
            // through GetSelf before the leaf check.
            if (this.children.TryGetValue(k, out Tree.Core.TreeNode child))
                child = child.GetSelf();
            return child == null || child.IsLeafNode() == true ? (Tree.Core.TreeNode) null : child;
        }

        public void SetChild(CacheKey k, Tree.Core.TreeNode v)
        {
            // A null or leaf value removes the key rather than being stored.
            if (v == null || v.IsLeafNode() == true)
                this.RemoveChild(k);
            else if (v.Parent == null)
            {
                this.children[k] = v;
                if (v.IsContext() == false)
                    v.Parent = this;
                this.OnChanged(k);
            }
            else if (v.Parent.IsContext() == true)
            {
                this.children[k] = v.Parent;
                this.OnChanged(k);
            }
            else
                throw new Exception("Parent of object isn't an indirect reference");
        }

        public bool RemoveChild(CacheKey k)
        {
            // Returns false, and raises no event, when the key is absent or maps to null.
            if (this.children.ContainsKey(k) != true)
                return false;
            Tree.Core.TreeNode child = this.children[k];
            if (child == null)
                return false;
            this.children.TryRemove(k, out Tree.Core.TreeNode _);
            // Context children keep their Parent; other children are detached.
            if (child.IsContext() == false)
                child.Parent = null;
            this.OnChanged(k);
            return true;
        }

        /// <summary>
        /// Unlike GetChild this skips GetSelf and the leaf check, and the indexer throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        public Tree.Core.TreeNode GetRequiredChild(CacheKey key) => this.children[key];

        public ICollection<CacheKey> GetKeys() => this.children.Keys;

        /// <summary>
        /// Loads the objects the entries refer to now, so they are read with the reader's present
        /// settings rather than later ones.
        /// </summary>
        public void Resolve()
        {
            foreach (Tree.Core.TreeNode child in this.children.Values)
                child.GetSelf();
        }

        public CacheKey FindKey(Tree.Core.TreeNode node)
        {
            foreach (CacheKey key in this.GetKeys())
            {
                // Reference comparison against the stored entry; null is returned when no entry is
                // that node.
                if ((object) node == (object) this.children[key])
                    return key;
            }
            return (CacheKey) null;
        }

        /// <summary>
        /// Each typed getter casts the GetChild result, so a missing or leaf entry gives null and
        /// an entry of another type fails the cast.
        /// </summary>
        public NumericNode GetNumber(CacheKey k) => (NumericNode)this.GetChild(k);

        public PdfInteger GetInteger(CacheKey k) => (PdfInteger)this.GetChild(k);

        public PdfNumeric.PdfReal GetReal(CacheKey k) => (PdfNumeric.PdfReal)this.GetChild(k);

        public NodeModel.SequenceNode GetArray(CacheKey k) => (NodeModel.SequenceNode)this.GetChild(k);

        public TreeNode GetNode(CacheKey k) => (TreeNode)this.GetChild(k);

        public PdfName GetName(CacheKey k) => (PdfName)this.GetChild(k);

        public BooleanNodes.BooleanNode GetBoolean(CacheKey k) => (BooleanNodes.BooleanNode)this.GetChild(k);

        public PdfString GetLiteralString(CacheKey k) => (PdfString)this.GetChild(k);

        public BlobNode GetString(CacheKey k) => (BlobNode)this.GetChild(k);

        public PdfEncodedStreams.PdfEncodedStream GetStream(CacheKey k) => (PdfEncodedStreams.PdfEncodedStream)this.GetChild(k);

        public override bool IsGroup() => true;

        public override bool IsRaw() => true;

        public override bool IsEmpty() => true;

        protected internal override void Freeze()
        {
            this.SetFrozen(true);
            foreach (KeyValuePair<CacheKey, Tree.Core.TreeNode> keyValuePair in this.children)
            {
                // Only non-context children are frozen, recursively through their own Freeze.
                if (!keyValuePair.Value.IsContext())
                    keyValuePair.Value.Freeze();
            }
        }

        public override Tree.Core.TreeNode Clone()
        {
            TreeNode dictionary = new TreeNode();
            foreach (CacheKey key in this.GetKeys())
                dictionary.AddChild(key, this.children[key].Clone());
            return dictionary;
        }

        public override Tree.Core.TreeNode DeepCopy()
        {
            TreeNode dictionary = new TreeNode();
            foreach (CacheKey key in this.GetKeys())
            {
                Tree.Core.TreeNode child = this.children[key];
                // Context children are shared with the copy as the same object; every other child
                // is cloned.
                dictionary.AddChild(key, child.IsContext() ? child : child.Clone());
            }
            return dictionary;
        }

        public override void Write(IByteSink writer)
        {
            writer.WriteByte((byte) 60);
            writer.WriteByte((byte) 60);
            // Entries come out in ConcurrentDictionary enumeration order, which is not insertion
            // order; a space byte separates key and value only when the value is not raw.
            foreach (CacheKey key in this.children.Keys)
            {
                key.WriteTo(writer);
                if (!this.children[key].IsRaw())
                    writer.WriteByte((byte) 32);
                this.children[key].Write(writer);
            }
            writer.WriteByte((byte) 62);
            writer.WriteByte((byte) 62);
        }

        public override void Accept(IPdfVisitor visitor) => visitor.Visit(this);

        public void ClearChildren()
        {
            // Keys are copied first so removal does not run while the key collection is being
            // enumerated.
            List<CacheKey> keys = new List<CacheKey>();
            foreach (CacheKey key in this.GetKeys())
                keys.Add(key);
            foreach (CacheKey key in keys)
            {
                this.RemoveChild(key);
                this.OnChanged(key);
            }
        }

        public int Count => this.children.Count;

        public bool HasNestedContainer()
        {
            foreach (KeyValuePair<CacheKey, Tree.Core.TreeNode> keyValuePair in this.children)
            {
                Tree.Core.TreeNode child = keyValuePair.Value;
                // Any context child counts; group and list children are searched recursively.
                if (child.IsContext())
                    return true;
                if (child.IsGroup() && child.AsGroup().HasNestedContainer())
                    return true;
                if (child.IsList() && child.AsList().HasNestedContainer())
                    return true;
            }
            return false;
        }

        private void OnChanged(CacheKey key) => this.Changed?.Invoke(this, key);
    }
}
