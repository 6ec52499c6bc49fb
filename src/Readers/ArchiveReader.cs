/*
 * Opens a document from a stream and serves its objects by number. The constructor creates the
 * xref reader, the reference map and a memory cache, then runs Load. Load reads the header version
 * and the cross-reference section. When the root record has an Encrypt entry, Load builds a cipher
 * and hands it to the xref reader. GetEntry splits a 64-bit object number into two 32-bit halves
 * to find an entry in the section. GetReference hands out one shared ObjectReference per number.
 * Dispose passes the memory cache on to a proxy call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Caching.Memory;
using Version = VersionNumbers.PdfVersion;

namespace Readers
{
    internal class ArchiveReader : CacheProviding.ICacheProvider, System.IDisposable
    {
        [System.Runtime.CompilerServices.SpecialName]
        public ObjectTree.TreeNode GetRootNode()
        {
            return xrefSection.GetRecord();
        }

        private readonly PdfXrefReading.XrefTableReader xrefReader;

        private XrefSections.XrefSection xrefSection;

        /// <summary>
        /// Filled lazily by GetReference and never added to elsewhere in this class, so a given
        /// number always maps to the same ObjectReference instance.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<System.UInt64, PdfReferences.ObjectReference> references;

        private Crypto.Cipher.CipherTransform currentView;

        private string title;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetTitle()
        {
            return title;
        }

        private VersionNumbers.PdfVersion version;

        [System.Runtime.CompilerServices.SpecialName]
        public VersionNumbers.PdfVersion Version
        {
            get
            {
                return version;
            }
            private set
            {
                version = value;
            }
        }

        public Tree.Core.TreeNode GetEntry(PdfReferences.ObjectReference a)
        {
            // High 32 bits give the first lookup number and low 32 bits the second. For example,
            // 0x0000000700000000 gives 7 and 0.
            uint num = (uint)(a.GetObjectNumber() >> 32);
            uint num2 = (uint)a.GetObjectNumber();
            Tree.Core.TreeNode node = xrefSection.FindEntry(num, num2);
            // A missing entry yields a fresh BinaryLeaf instead of null, so callers of GetEntry
            // need no null check.
            if (node == null)
            {
                return new Tree.Leaves.BinaryLeaf();
            }
            // Nodes that are not contexts record the reference they were reached through as their
            // Parent. SetupEncryption later reads this link to find the DocMDP object number.
            if (!node.IsContext())
            {
                node.Parent = a;
            }
            return node;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Crypto.Cipher.CipherTransform GetCurrentView()
        {
            return currentView;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetCurrentView(Crypto.Cipher.CipherTransform a)
        {
            currentView = a;
            // The xref reader holds its own crypto context, so it is updated together with the
            // field here.
            xrefReader.CryptoContext = a;
        }

        public PdfReferences.ObjectReference GetReference(UInt64 a)
        {
            if (!references.ContainsKey(a))
            {
                // The reference is created with this reader as its owner, and its object number is
                // set before it is cached.
                PdfReferences.ObjectReference reference = new PdfReferences.ObjectReference(this, null);
                reference.SetObjectNumber(a);
                PdfReferences.ObjectReference newReference = reference;
                references.Add(a, newReference);
            }
            return references[a];
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Microsoft.Extensions.Caching.Memory.MemoryCache GetMemoryCache()
        {
            return memoryCache;
        }
        #region Constructor and Implementation

        private readonly Microsoft.Extensions.Caching.Memory.MemoryCache memoryCache;

        public ArchiveReader(System.IO.Stream a) {
            Runtime.StartupController.Initialize();
            xrefReader = new PdfXrefReading.XrefTableReader(this, a);
            references = new System.Collections.Generic.Dictionary<System.UInt64, PdfReferences.ObjectReference>();
            memoryCache = new Microsoft.Extensions.Caching.Memory.MemoryCache(new Microsoft.Extensions.Caching.Memory.MemoryCacheOptions());
            // Load runs inside the constructor, so a malformed header, table or encryption entry
            // throws before the reader exists.
            Load();
        }

        private void Load()
        {
            ValueTuple<int, int> item = xrefReader.ReadObjectHeaderNumbers();
            int major = item.Item1;
            int minor = item.Item2;
            SetTitle(HeaderHolder.Invoke(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311419030), major, minor,
         HeaderHolder.Secondary));
            // The version comes from the same header numbers that were just used to build the
            // title.
            Version = new Version(major, minor);
            xrefSection = xrefReader.ReadCrossReferenceTable();
            // Must follow ReadCrossReferenceTable, because GetRootNode reads its record from
            // xrefSection.
            SetupEncryption(GetRootNode());
            // Without an Encrypt entry, SetupEncryption returns early and currentView is still
            // null, so the reader receives null here.
            xrefReader.CryptoContext = GetCurrentView();
        }

        private void SetupEncryption(ObjectTree.TreeNode a)
        {
            ObjectTree.TreeNode encryptNode = a.GetNode(App.Caching2.CacheKey.Encrypt);
            if (encryptNode == null)
            {
                return;
            }
            // The Encrypt node is resolved before its contents are turned into a key dictionary
            // below.
            encryptNode.Resolve();
            // An encrypted document must have an ID entry that is a list. A missing entry or one
            // of any other type throws.
            Tree.Core.TreeNode idNode = a.GetRequiredChild(App.Caching2.CacheKey.Id);
            if (idNode == null)
            {
                throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947629843));
            }
            if (!idNode.IsList())
            {
                throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8227781));
            }
            NodeModel.SequenceNode idList = idNode.AsList();
            // Only the first ID element is used, and it must be a slot; its data is the second
            // input to cipher creation.
            Tree.Core.TreeNode firstId = idList.GetChildNode(0);
            if (!firstId.IsSlot())
            {
                throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(-1426193205 ^ -1426117327));
            }
            Crypto.Cipher.CipherTransform cipher = Crypto.Cipher.CipherTransform.Create(Crypto.Keys.StreamDictionary.CreateFromPOS(encryptNode),
       firstId.AsSlot().GetData());
            ObjectTree.TreeNode rootNode = a.GetNode(App.Caching2.CacheKey.Root);
            ObjectTree.TreeNode sectionNode = rootNode.GetNode(App.Caching2.CacheKey.Perms);
            if (sectionNode != null)
            {
                ObjectTree.TreeNode entryNode = sectionNode.GetNode(App.Caching2.CacheKey.DocMDP);
                if (entryNode != null)
                {
                    // The indices are set only when DocMDP was reached through an object
                    // reference. They hold the two halves of its number, split the same way as in
                    // GetEntry.
                    PdfReferences.ObjectReference reference = entryNode.Parent as PdfReferences.ObjectReference;
                    if (reference != null)
                    {
                        cipher.PrimaryIndex = (uint)(reference.GetObjectNumber() >> 32);
                        cipher.SecondaryIndex = (uint)reference.GetObjectNumber();
                    }
                }
            }
            // Goes through SetCurrentView so that the xref reader also receives the new cipher.
            SetCurrentView(cipher);
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetTitle(string a)
        {
            title = a;
        }

        public void Dispose()
        {
            var cache = GetMemoryCache();
            if (cache != null)
            {
                // Only the memory cache is passed on; the reference map and the cipher are left as
                // they are.
                CallProxy.Invoke(cache, CallProxy.Slot17);
            }
        }

        #endregion
    }
}
