/*
 * Wraps a structure-tree root (a DocumentTree) in a StructureElement that is cached in the tree's
 * tag. It exposes the root's role map, class map, parent tree, next-key counter and ID tree as
 * typed properties. The parent tree maps integer keys either to lists of marked-content entries
 * (AddContent, RemoveContent, GetContentElement) or to single nodes (RegisterParent,
 * RemoveParent), and ParentTreeNextKey holds the next free key. Each DocumentInfo member forwards
 * to one public method. The second namespace's ObjectWrapper chooses a wrapper by the item's
 * runtime type and caches it the same way.
 */
using System;
using Accessibility;
using ByteTrees;
using Document.Holders;
using Document.Lists;
using Document.Roles;
using Document.Tables;
using DocumentAccess;
using DocumentFormatting;
using Documents;
using Editor.ListNumbering;
using Formatting;
using Html.Table;
using IntTrees;
using NodeModel;
using Objects.Holders;
using PdfIntegerNumbers;
using PdfPageTree;
using SortedIntTrees;
using StructureTree;
using SymbolNames;
using Tagging;
using Tree.Core;
using Pdf.Attributes;
using StructureTrees;
using IdTrees;
using StructureKids;

namespace Pdf.StructureTree
{
    internal class StructureElement : DocumentHolder, DocumentInfo, IDocumentHolder, IDisposable
    {
        /// <summary>
        /// Lazily built wrapper over the root's parent-tree node. The ParentTree getter fills it
        /// and the setter replaces it.
        /// </summary>
        private SortedIntNode parentTree;
        private readonly DocumentTree root;
        private readonly StructureKidCollections.IKidCollection kids;

		/// <summary>
		/// The wrapper lives in the tree's tag, so repeated calls for the same tree return the same
		/// instance instead of building a new one each time.
		/// </summary>
		public static DocumentInfo Wrap(DocumentTree tree, IDocumentAccess document)
		{
			if (tree.GetTag() == null) {
				tree.SetTag(new StructureElement(tree, document));
			}
			return (StructureElement)tree.GetTag();
		}

        /// <summary>
        /// Creates a fresh empty root and stores this instance in its tag, so a later Wrap on that
        /// root returns this object.
        /// </summary>
        public StructureElement(IDocumentAccess document)
            : base(document)
        {
            Runtime.StartupController.Initialize();
            root = DocumentTree.CreateEmpty();
            GetWrappedElement().SetTag(this);
            kids = new StructureKidList(this, GetWrappedElement());
        }

        public DocumentTree GetWrappedElement()
		{
            return root;
		}

		/// <summary>
		/// Used only by Wrap, which has already checked that the tree's tag is empty.
		/// </summary>
		private StructureElement(DocumentTree tree, IDocumentAccess document)
			: base(document)
		{
            Runtime.StartupController.Initialize();
			root = tree;
            kids = new StructureKidList(this, GetWrappedElement());
		}

        /// <summary>
        /// Each get builds a new SymbolFilter over the stored map, so two reads are separate
        /// objects. Assigning null clears the map.
        /// </summary>
        public SymbolFilter RoleMap
        {
            get
            {
                if (GetWrappedElement().RoleMap != null)
                {
                    return new SymbolFilter(GetWrappedElement().RoleMap);
                }
                return null;
            }
            set
            {
                GetWrappedElement().RoleMap = value?.GetHost();
            }
        }

        public ObjectHolder ClassMap
        {
            get
            {
                if (GetWrappedElement().ClassMap != null)
                {
                    return new ObjectHolder(GetWrappedElement().ClassMap);
                }
                return null;
            }
            set
            {
                GetWrappedElement().ClassMap = value?.HeldValue();
            }
        }

        public static string DefaultTag()
        {
            return null;
        }

        /// <summary>
        /// Returns null if the page has no StructParents, there is no parent tree, the key is
        /// missing or not a list, the index is out of range, or the slot is null or a leaf. For
        /// example, StructParents 3 and index 1 read slot 1 of the list stored under key 3.
        /// </summary>
        public TaggedElement GetContentElement(PdfPage page, int index)
        {
            if (!page.StructParents.HasValue)
            {
                return null;
            }

            TreeNode entry = ParentTree?.Lookup(page.StructParents.Value);
            if (entry == null || !entry.IsList())
            {
                return null;
            }
            if (index < 0 || index >= entry.AsList().Count || entry.AsList().GetChild(index) == null || entry.AsList().GetChild(index).IsLeafNode())
            {
                return null;
            }
            return TaggedElement.GetOrCreate(PdfStructure.StructureElement.CreateFromPOS(entry.AsList().GetChild(index).AsGroup()), Document);
        }

        /// <summary>
        /// The getter returns null whenever the root has no parent-tree node, even if the cached
        /// field is set.
        /// </summary>
        public SortedIntNode ParentTree
        {
            get
            {
                if (GetWrappedElement().ParentTree == null)
                {
                    return null;
                }
                return parentTree ?? (parentTree = SortedIntNode.Wrap(GetWrappedElement().ParentTree));
            }
            set
            {
                parentTree = value;
                if (parentTree != null) {
                    GetWrappedElement().ParentTree = ((IntTreeNode)parentTree.Root).Node;
                    // The next key is one past the largest key, or 1 for an empty tree. For
                    // example, Max 4 gives 5. RegisterParent starts an empty tree at 0 instead.
                    GetWrappedElement().ParentTreeNextKey = PdfIntegerNumber.FromInt((parentTree.Max + 1) ?? 1);
                } else {
                    GetWrappedElement().ParentTree = null;
                    GetWrappedElement().ParentTreeNextKey = null;
                }
            }
        }

        public int? ParentTreeNextKey
        {
            get
            {
                return GetWrappedElement().ParentTreeNextKey?.GetInteger().GetIntValue();
            }
            set
            {
                GetWrappedElement().ParentTreeNextKey = value == null ? null : PdfIntegerNumber.FromInt(value.Value);
            }
        }

        /// <summary>
        /// Creates the parent tree and the per-key list on demand. A key that already holds a
        /// non-list node, such as one added by RegisterParent, throws.
        /// </summary>
        public void AddContent(int key, int index, TaggedElement element)
        {
            if (index < 0) {
                throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879875179));
            }

            if (ParentTree == null) {
                ParentTree = new SortedIntNode();
            }

            SequenceNode entries;
            if (ParentTree.ContainsKey(key) == false) {
                entries = new SequenceNode();
                ParentTree.Insert(key, entries);
            } else {
                TreeNode existing = ParentTree.Lookup(key);
                if (!existing.IsList()) {
                    throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453552674));
                }
                entries = existing.AsList();
            }

            // The list stores the element's metadata dictionary, not the TaggedElement.
            // GetContentElement rebuilds a TaggedElement from that entry.
            entries.Insert(index, element.GetMetadata().GetDictionary());
        }

        /// <summary>
        /// Does nothing when there is no parent tree or the key is absent.
        /// </summary>
        public void RemoveContent(int key, int index)
        {
            if(ParentTree != null && ParentTree.ContainsKey(key))
            {
                TreeNode existing = ParentTree.Lookup(key);
                if (!existing.IsList())
                {
                    throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121146037));
                }
                SequenceNode entries = existing.AsList();
                // Nulls the slot instead of removing it, so the other indices keep their
                // positions.
                entries.SetChild(index, null);
                // Trims trailing empty slots only. Example: [a,b,c] after removing index 2 becomes
                // [a,b]. [a,null,c] after removing index 2 becomes [a].
                for (int i = entries.Count - 1; i >= 0; --i) {
                    if (entries.GetChild(i) != null) {
                        break;
                    }
                    entries.RemoveAt(i);
                }
                if (entries.Count == 0) {
                    ParentTree.Remove(key);
                }
                // Setting ParentTree to null also clears ParentTreeNextKey through the setter.
                if (ParentTree.Keys.Count == 0) {
                    ParentTree = null;
                }
            }
        }

        /// <summary>
        /// Hands out keys sequentially from ParentTreeNextKey and returns the key it used.
        /// </summary>
        public int RegisterParent(TreeNode node)
        {
            int key;
            if (ParentTree == null) {
                // The setter sets the counter to 1 here, and the next line overrides it to 0. So
                // the first key in a new tree is 0.
                ParentTree = new SortedIntNode();
                GetWrappedElement().ParentTreeNextKey = PdfIntegerNumber.FromInt(0);
            } else if (GetWrappedElement().ParentTreeNextKey == null) {
                // The counter can be missing while the tree exists. In that case it resumes after
                // the current maximum, for example Max 7 gives 8.
                GetWrappedElement().ParentTreeNextKey = PdfIntegerNumber.FromInt((ParentTree.Max + 1) ?? 0);
            }
            key = GetWrappedElement().ParentTreeNextKey.GetInteger().GetIntValue();
            ParentTree.Insert(key, node);
            // Increments the stored integer object in place, so the next call gets key + 1.
            GetWrappedElement().ParentTreeNextKey.GetInteger().SetIntValue(key + 1);
            return key;
        }

        /// <summary>
        /// Returns whether a key was removed. Unlike RemoveContent, it leaves an emptied tree in
        /// place.
        /// </summary>
        public bool RemoveParent(int key)
        {
            if (ParentTree == null) {
                return false;
            }
            return ParentTree.Remove(key);
        }

        /// <summary>
        /// Each get wraps the stored node anew. The ID tree's state lives in the root's node, not
        /// in a cached field.
        /// </summary>
        public IdTreeNode IDTree
        {
            get
            {
                if (GetWrappedElement().IDTree != null)
                {
                    return IdTreeNode.Wrap(GetWrappedElement().IDTree);
                }
                return null;
            }
            set
            {
                // Stores the node behind the wrapper's root. Assigning null clears the ID tree.
                GetWrappedElement().IDTree = ((ByteTreeNode)(value?.Root))?.Node;
            }
        }

        public TaggedElement FindById(byte[] id)
        {
            TreeNode node = IDTree?.Lookup(id);
            if(node != null)
            {
                return TaggedElement.GetOrCreate(PdfStructure.StructureElement.CreateFromPOS(node.AsGroup()), Document);
            }
            return null;
        }

        public StructureKidCollections.IKidCollection Kids
        {
            get
            {
                return kids;
            }
        }

        /// <summary>
        /// Returns false whatever Kids contains.
        /// </summary>
        public bool HasChildren()
        {
            return false;
        }

        /// <summary>
        /// Clears the ID tree and refills it depth-first from the kids. If no element has an ID,
        /// IDTree stays null and the null-conditional skips rebalancing.
        /// </summary>
        public void RebuildIdTree()
        {
            IDTree = null;
            CollectIds(Kids);
            IDTree?.Rebalance();
        }

        /// <summary>
        /// Only grouping kids are treated as TaggedElement. Their children are visited even when
        /// they carry no ID.
        /// </summary>
        private void CollectIds(StructureKidCollections.IKidCollection children)
        {
            foreach (StructureKid kid in children)
            {
                if (kid.IsGrouping())
                {
                    TaggedElement element = (TaggedElement)kid;
                    if (element.ID != null)
                    {
                        if (IDTree == null)
                        {
                            // The ID tree is created on the first ID found, so a structure without
                            // IDs never gets one.
                            IDTree = new IdTreeNode();
                        }
                        IDTree.Insert(element.ID, element.GetMetadata().GetRootRecord());
                    }
                    CollectIds(element.Kids);
                }
            }
        }

        /// <summary>
        /// Disposes the wrapped tree itself, which is the same tree passed to Wrap when built that
        /// way.
        /// </summary>
        public void Dispose()
        {
            GetWrappedElement()?.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each explicit DocumentInfo member forwards to one public method. GetElementIndex
        /// registers a parent, HasElementAt removes one, and Reset rebuilds the ID tree.
        /// </summary>
        DocumentTree DocumentInfo.GetAttributeMap()
        {
            return GetWrappedElement();
        }

        TaggedElement DocumentInfo.GetElement(PdfPage page, int mcid)
        {
            return GetContentElement(page, mcid);
        }

        void DocumentInfo.InsertElement(int key, int mcid, TaggedElement element)
        {
            AddContent(key, mcid, element);
        }

        void DocumentInfo.RemoveElementAt(int key, int mcid)
        {
            RemoveContent(key, mcid);
        }

        int DocumentInfo.GetElementIndex(TreeNode node)
        {
            return RegisterParent(node);
        }

        bool DocumentInfo.HasElementAt(int key)
        {
            return RemoveParent(key);
        }

        TaggedElement DocumentInfo.ReadElement(byte[] id)
        {
            return FindById(id);
        }

        void DocumentInfo.Reset()
        {
            RebuildIdTree();
        }
    }
}

namespace Pdf.ObjectWrappers
{
    /// <summary>
    /// Base wrapper around a NodeItem. Wrap hands back a specialised subclass instance for the node
    /// types it checks.
    /// </summary>
    internal class ObjectWrapper
    {
        protected readonly NodeItem wrappedObject;

		/// <summary>
		/// The type checks run in order and the first match wins. The result is cached in the
		/// item's tag, and the final cast needs the tag to hold an ObjectWrapper.
		/// </summary>
		public static ObjectWrapper Wrap(NodeItem item)
		{
		    if (item.GetTag() == null) {
		        if (item is TextStyle) {
		            item.SetTag(TextBlockFormat.GetOrCreate((TextStyle)item));
		        } else if (item is ListSettings) {
		            item.SetTag(ListFormat.Wrap((ListSettings)item));
		        } else if (item is TableCellAttributes) {
		            item.SetTag(TableCell.Wrap((TableCellAttributes)item));
		        } else if (item is AriaAttributes) {
		            item.SetTag(RoleDescriptor.Wrap((AriaAttributes)item));
		        } else {
		            item.SetTag(new ObjectWrapper(item));
		        }
		    }
		    return (ObjectWrapper)item.GetTag();
		}

        /// <summary>
        /// Protected, so instances come from Wrap or from subclasses.
        /// </summary>
        protected ObjectWrapper(NodeItem item)
        {
		    Runtime.StartupController.Initialize();
        	wrappedObject = item;
        }

        public NodeItem GetWrappedObject()
        {
            return wrappedObject;
        }
    }
}
