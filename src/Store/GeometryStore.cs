namespace Store
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ByteTrees;
    using IdTrees;
    using Asn1Holders;
    using PageTrees;
    using DestinationTargets;
    using ExplicitDestinations;
    using ElementDictionaries;

    /// <summary>
    /// Looks up named targets in a tree keyed by byte strings.
    /// </summary>
    [DefaultMember("Item")]
    internal class GeometryStore
    {
        private readonly IdTreeNode tree;

        /// <summary>
        /// Reuses a tree already cached on the node's tag when there is one; otherwise a new one is
        /// built from the node.
        /// </summary>
        public static GeometryStore FromSource(PageTreeNode a)
        {
            IdTreeNode item;
            if (a.GetTag() == null)
            {
                item = IdTreeNode.FromNode(a);
            }
            else
            {
                item = (IdTreeNode) a.GetTag();
            }
            return new GeometryStore(item);
        }

        public static GeometryStore CreateEmpty()
        {
            return new GeometryStore(new IdTreeNode());
        }

        private GeometryStore(IdTreeNode a)
        {
            this.tree = a;
        }

        [SpecialName]
        public PageTreeNode Key()
            => ((ByteTreeNode) this.tree.GetRoot()).Node;

        /// <summary>
        /// Only the inner dictionary of the holder is stored under the key.
        /// </summary>
        public void Put(byte[] a, Asn1ObjectHolder b)
        {
            this.tree.Add(a, b.GetInner().GetDictionary());
        }

        public List<byte[]> Names
        {
            get => this.tree.GetKeys();
        }

        [SpecialName]
        public object GetItem(byte[] a)
        {
            Tree.Core.TreeNode IndirectR = this.tree.Find(a);
            if (IndirectR == null)
            {
                return null;
            }
            if (IndirectR.IsList())
            {
                return ExplicitTarget.Read(ExplicitDestination.CreateFromPOS(IndirectR.AsList()));
            }
            if (IndirectR.IsGroup())
            {
                return Asn1ObjectHolder.GetInstance(ElementDictionary.CreateFromPOS(IndirectR.AsGroup()));
            }
            throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(51186));
        }
    }
}
