/*
 * Opens a document from a file or stream through an ArchiveReader and takes the Id array and the
 * Root and Info nodes from the reader's root node; Create instead builds an empty document holding
 * only a new Root. Dispose releases the reader and, for file-opened documents, the in-memory copy
 * of the file.
 */
using App.Caching2;
using Buffers;
using Crypto.Cipher;
using Crypto.Core;
using ObjectTree;
using Readers;
using System;
using System.IO;
using VersionNumbers;

namespace TreeStorage
{
    internal class TreeDocument : IDisposable
    {
        private ArchiveReader reader;
        private readonly ByteBuffer buffer;
        private TreeNode root;
        private TreeNode info;
        private NodeModel.SequenceNode id;

        private TreeDocument(Stream stream)
        {
            this.Load(stream);
        }

        private TreeDocument(string filename)
        {
            // The whole file is copied into a ChunkedByteArray through a 1 MiB read buffer, so the
            // reader works on memory and the file is closed once loading ends.
            using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read, 1048576, false))
            {
                ChunkedByteArray data = new ChunkedByteArray(fileStream.Length);
                data.ReadFrom((Stream) fileStream, 0L, fileStream.Length);
                this.buffer = new ByteBuffer(data);
                this.Load((Stream) this.buffer);
            }
        }

        private TreeDocument() => this.Root = new TreeNode();

        public static TreeDocument OpenFile(string s) => new TreeDocument(s);

        public static TreeDocument OpenStream(Stream s) => new TreeDocument(s);

        /// <summary>
        /// Needs a loaded document: after Create the reader is null, as it is for GetCrossRef and
        /// Version.
        /// </summary>
        public TreeNode GetTrailer() => this.reader.GetRootNode();

        public static TreeDocument Create() => new TreeDocument();

        public CipherTransform GetCrossRef() => this.reader.GetCurrentView();

        public TreeNode Root
        {
            get => this.root;
            set => this.root = value;
        }

        public TreeNode Info
        {
            get => this.info;
            set => this.info = value;
        }

        public PdfVersion Version => this.reader.Version;

        public NodeModel.SequenceNode Id
        {
            get => this.id;
            set => this.id = value;
        }

        private void Load(Stream stream)
        {
            this.reader = new ArchiveReader(stream);
            // Each of these is null when the entry is absent or resolves to a leaf node.
            this.Id = this.reader.GetRootNode().GetArray(CacheKey.Id);
            this.Root = this.reader.GetRootNode().GetNode(CacheKey.Root);
            this.Info = this.reader.GetRootNode().GetNode(CacheKey.Info);
        }

        public void Dispose()
        {
            this.reader?.Dispose();
            this.buffer?.Dispose();
            GC.SuppressFinalize((object) this);
        }
    }
}
