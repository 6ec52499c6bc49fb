/*
 * Wraps an IdTreeNode keyed by byte strings so that destinations can be stored and looked up by
 * name. A store is opened over an existing page tree node, reusing any tree already cached on that
 * node's tag, or is created empty. Put writes a dictionary object, and GetItem turns the object it
 * finds back into an explicit or dictionary target.
 */
namespace DestinationStores
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ByteTrees;
    using IdTrees;
    using DestinationTargets;
    using PageTrees;
    using ExplicitDestinations;
    using DestinationDictionaries;

    /// <summary>
    /// The /Dests name tree: looks up destinations by name in a tree keyed by byte strings.
    /// </summary>
    [DefaultMember("Item")]
    internal class DestinationStore
    {
        private readonly IdTreeNode tree;

        public static DestinationStore FromSource(PageTreeNode a)
        {
            IdTreeNode item;
            // A non-null tag is taken to be the tree built earlier for this node; the cast throws
            // if the tag holds another type.
            if (a.GetTag() == null)
            {
                item = IdTreeNode.FromNode(a);
            }
            else
            {
                item = (IdTreeNode) a.GetTag();
            }
            return new DestinationStore(item);
        }

        public static DestinationStore CreateEmpty()
        {
            return new DestinationStore(new IdTreeNode());
        }

        private DestinationStore(IdTreeNode a)
        {
            this.tree = a;
        }

        [SpecialName]
        public PageTreeNode Key()
            => ((ByteTreeNode) this.tree.GetRoot()).Node;

        /// <summary>
        /// Only the destination dictionary of the target is stored under the key.
        /// </summary>
        public void Put(byte[] a, DictionaryTarget b)
        {
            this.tree.Add(a, b.GetDestinationDictionary().GetDictionary());
        }

        public List<byte[]> Names
        {
            get => this.tree.GetKeys();
        }

        [SpecialName]
        public object GetItem(byte[] a)
        {
            // Null means the name is absent. A list becomes an explicit target and a group becomes
            // a dictionary target; any other object kind throws.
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
                return DictionaryTarget.GetInstance(DestinationDictionary.CreateFromPOS(IndirectR.AsGroup()));
            }
            throw new App.Errors.PageException(ResourceKeyProvider.StringLookup.GetMessage(51186));
        }
    }
}
